using UnityEngine;

public class RotateElement : MonoBehaviour {
    public float rotateBy = 25f;
	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () {        
		transform.Rotate(Vector3.back, rotateBy * Time.deltaTime);
	}
}
