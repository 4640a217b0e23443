using UnityEngine;

public class Place_R_Transparent : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < 3.4f)//the platform is trying too fling outside the wall, so we find a range to put him back
        {
			transform.position = new Vector3(12.47f, transform.position.y, transform.position.z);
		}
	}
}
