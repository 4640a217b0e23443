/*
 * Keeps this object placed at a tracked body's position and copies that body's rotation only while
 * rotationEnabled is set.
 */
using UnityEngine;

public class EyesAntiRotate : MonoBehaviour {

	public Vector3 ballBody;
	public Transform ballBodyChar;
	playerScript pS;

	public bool rotationEnabled = false;
	// Use this for initialization
	void Start () {
		pS = gameObject.GetComponent<playerScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		ballBody = new Vector3(ballBodyChar.position.x, ballBodyChar.position.y, ballBodyChar.position.z) ;
		// The body's local position is written as this object's world position.
		gameObject.transform.position = ballBodyChar.transform.localPosition;
		if(rotationEnabled){
			gameObject.transform.rotation = ballBodyChar.transform.rotation;
		}
	}

}
