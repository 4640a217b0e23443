using UnityEngine;

public class DropPlatform : MonoBehaviour {

	public GameObject Switch;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Switch.GetComponent<Switch_state>().isSwitchPressed)
		{
			gameObject.GetComponent<Rigidbody2D>().fixedAngle = false;
		}
	}
}
