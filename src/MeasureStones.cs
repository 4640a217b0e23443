using UnityEngine;

public class MeasureStones : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.eulerAngles = new Vector3(0, 0, 150);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
