/*
 * Turns a nut in 30 degree steps with a spanner while a switch is held, rocking two platforms
 * oppositely at half the nut's rate. Each press swaps the hinge to its forward motor and arms one
 * step; releasing mid-step spins the nut back. myPnter and angleToChk carry progress across
 * presses, at most two steps from 300 to 240, and the camera's reset flag restores everything.
 */
using UnityEngine;

public class fekdeKachareKeDabbeMaiScript : MonoBehaviour {

	private Vector3 leftMakeAngle = new Vector3(0, 0, 270);
	private Vector3 rightMakeAngle = new Vector3(0, 0, 90);
	public Switch_state switchStateRef;
	public Transform leftPlatform;
	public Transform rightPlatform;
	public Transform nutTransform;
	public Transform spannerT;
	public Rigidbody2D spannerRigidBody2D;
	public HingeJoint2D spannerHingJoint;
	Vector3 leftOgAngle;
	Vector3 rightOgAngle;
	bool canMoveNut = false;
	public float nutRotateAngle = -10;
	int myPnter = 1; // because original 3 teeth gear
	float startTime;
	public AudioClip wrenchSound;

	JointMotor2D negMotoSpeed = new JointMotor2D();
	JointMotor2D posiMotoSpeed = new JointMotor2D();
	// Use this for initialization
	void Start () {
		// The return motor is fast and strong (speed -5000 × mass), the forward one gentle (5 ×
		// mass), so the spanner snaps back on release but swings slowly when pressed.
		negMotoSpeed.motorSpeed = ( -5000 * spannerRigidBody2D.mass );
		negMotoSpeed.maxMotorTorque = ( 5000 * spannerRigidBody2D.mass );
		leftOgAngle = leftPlatform.eulerAngles;
		rightOgAngle = rightPlatform.eulerAngles;
		posiMotoSpeed.motorSpeed = ( 5 * spannerRigidBody2D.mass );
		posiMotoSpeed.maxMotorTorque = ( 50 * spannerRigidBody2D.mass );
		ogNutRotationZ = 300;
		if( Mathf.Abs( ogNutRotationZ - 300 ) > 0.00001f )
		{
			Debug.LogError( "currently only works with 300" );
			ogNutRotationZ = 300;
		}
		nutTransform.localEulerAngles = new Vector3( 0, 0, ogNutRotationZ );
		angleToChk = ogNutRotationZ - 30;
	}
	
	// Update is called once per frame

	float ogNutRotationZ;
	float angleToChk = 270;
	void Update () {
		if ( switchStateRef.isSwitchPressed )
		{
			// A negative motor means the last frame was unpressed, so this runs once per press,
			// arming a step only if the nut is still above the next stop.
			if( spannerHingJoint.motor.motorSpeed < 0 )
			{
				spannerHingJoint.motor = posiMotoSpeed;
				if( nutTransform.localEulerAngles.z > angleToChk + 0.5f )
				{
					canMoveNut = true;
				}

			}
			if( canMoveNut && myPnter < 3 )
			{
				// Example: from 300 with nutRotateAngle -10 the nut turns 10 degrees per second
				// and passes 270.5 after about 3 seconds; it is snapped to 270, the next stop
				// becomes 240 and myPnter 2.
				if( nutTransform.localEulerAngles.z < angleToChk + 0.5f )
				{
					nutTransform.localEulerAngles = new Vector3(0,0,angleToChk);
					angleToChk -= 30;
					myPnter++;
					canMoveNut = false;
				}
				else
				{
					if(PlayerPrefs.GetInt("SoundSfx") == 1 && !isStartPlaying())
					{
						GetComponent<AudioSource>().PlayOneShot(wrenchSound);
						startTime = Time.time;
					}
					nutTransform.Rotate(new Vector3(0,0,Time.deltaTime * nutRotateAngle));
					rightPlatform.Rotate(new Vector3(0,0,Time.deltaTime * nutRotateAngle * 0.5f));
					leftPlatform.Rotate(new Vector3(0,0,Time.deltaTime * (-1) * (nutRotateAngle * 0.5f)));
				}
			}
		}
		else
		{
			spannerHingJoint.motor = negMotoSpeed;
			if( canMoveNut && myPnter < 3 )
			{
				// Released mid-step, the nut spins back five times faster until above the step's
				// start, e.g. 300 when angleToChk is 270; it is set to 299 and the platforms
				// follow, right to (299 - 240) × 0.5 = 29.5, left to 300 + (360 - 299) × 0.5 =
				// 330.5.
				if( nutTransform.localEulerAngles.z > angleToChk + 30f )
				{
					nutTransform.localEulerAngles = new Vector3(0,0,angleToChk + 29f);
					rightPlatform.localEulerAngles = new Vector3(0,0, (nutTransform.localEulerAngles.z - (ogNutRotationZ - 60)) * 0.5f);
					leftPlatform.localEulerAngles = new Vector3(0,0, ogNutRotationZ + (ogNutRotationZ + 60 - nutTransform.localEulerAngles.z) * 0.5f);
					canMoveNut = false;
				}
				else
				{
					nutTransform.Rotate(new Vector3(0,0,Time.deltaTime * (-1) * nutRotateAngle * 5 ));
					rightPlatform.Rotate(new Vector3(0,0,Time.deltaTime * (-1) * nutRotateAngle * 2.5f));
					leftPlatform.Rotate(new Vector3(0,0,Time.deltaTime * 1 * nutRotateAngle * 2.5f));
				}
			}
		}

		// move is set from outside; while true the platforms swing toward 270 and 90 degrees at
		// 300 degrees per second.
		if( move )
		{
			leftPlatform.eulerAngles = Vector3.MoveTowards(leftPlatform.eulerAngles,leftMakeAngle,300 * Time.deltaTime);
			rightPlatform.eulerAngles = Vector3.MoveTowards(rightPlatform.eulerAngles,rightMakeAngle,300 * Time.deltaTime);
		}

		if( Camera.main.GetComponent<ResetScript>().reset )
		{
			move = false;
			ogNutRotationZ = 300;
			leftPlatform.GetComponent<BoxCollider2D>().enabled = true;
			rightPlatform.GetComponent<BoxCollider2D>().enabled = true;
			nutTransform.localEulerAngles = new Vector3( 0, 0, ogNutRotationZ );
			angleToChk = ogNutRotationZ - 30;
			leftPlatform.eulerAngles = leftOgAngle;
			rightPlatform.eulerAngles = rightOgAngle;
			myPnter = 1; //resetting it because gear is fixed permanenetly
		}
	}

	public bool move{
		set;get;
	}

	public bool isStartPlaying() {
		// A 1.2 second clip at pitch 2 blocks a replay for 0.6 seconds.
		if (Time.time - startTime >= (wrenchSound.length / GetComponent<AudioSource>().pitch))
		{
			return false;
		}
		return true;
	}
}
