/*
 * Reverses two treadmills and four gears from the lever state each frame, and makes the wagon
 * dynamic on WagonDetectScript's event.
 */
using UnityEngine;

public class level50ControlScript : MonoBehaviour {

	public RotateElement Gear1;
	public RotateElement Gear2;
	public RotateElement Gear3;
	public RotateElement Gear4;
	public TreadMillVelocity[] tradMil = new TreadMillVelocity[2];
	public Switch_state refLeverScript;

	public Rigidbody2D weagonRigidBody;
	void OnEnable () {
		// The handler is attached only while enabled and ignores isFirst, so either trigger
		// releases the wagon.
		WagonDetectScript.eventHappend += HandleeventHappend;
	}

	void OnDisable () {
		WagonDetectScript.eventHappend -= HandleeventHappend;
	}

	void HandleeventHappend (bool isFirst)
	{
		weagonRigidBody.isKinematic = false;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( refLeverScript.isSwitchPressed )
		{
			// The treadmills always run opposite each other, as do gears 1–2 versus 3–4; the lever
			// flips every sign.
			tradMil[0].speed = 0.1f;
			tradMil[1].speed = -0.1f;
			Gear1.rotateBy = 100f;
			Gear2.rotateBy = 100f;
			Gear3.rotateBy = -100f;
			Gear4.rotateBy = -100f;
		}
		else
		{
			tradMil[0].speed = -0.1f;
			tradMil[1].speed = 0.1f;
			Gear1.rotateBy = -100f;
			Gear2.rotateBy = -100f;
			Gear3.rotateBy = 100f;
			Gear4.rotateBy = 100f;
		}
	}
}
