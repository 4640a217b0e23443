using UnityEngine;

public class NoRoll : MonoBehaviour {

	public GameObject MainCharacter;

	// Update is called once per frame
	void Update () {
		transform.position = MainCharacter.transform.position;
	}
}
