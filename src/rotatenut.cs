using UnityEngine;

public class rotatenut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.rotation = Quaternion.AngleAxis(30f,Vector3.forward);
	}
}
