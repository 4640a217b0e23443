/*
 * Cycles a hinge motor. It waits waitTimeAtUp, then runs the negative motor until the angle is
 * near 359, flags hammMechRef, waits waitTimeAtBottom, and runs the positive motor until the local
 * angle is within 5° of endAngle. canGoDown can hold the descent.
 */
using UnityEngine;

[RequireComponent(typeof(HingeJoint2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class HammerNewScript : MonoBehaviour {
	public float waitTimeAtBottom;
	public float waitTimeAtUp;
	public bool canGoDown{get;set;}
	private float myTime;
	public float startAngle;
	public float endAngle;

	// Use this for initialization
	void Start () {
	
		canGoDown = true;
		myTime = Time.timeSinceLevelLoad + waitTimeAtUp;
		myHingJoint = GetComponent<HingeJoint2D> ();

		// The motors are built once from positiveSpeed and negativeSpeed, so changing those fields
		// after Start has no effect.
		myPluseMotor = new JointMotor2D ();
		myPluseMotor.motorSpeed = positiveSpeed;
		myPluseMotor.maxMotorTorque = 1000f;

		myNegativeMotor = new JointMotor2D ();
		myNegativeMotor.motorSpeed = negativeSpeed;
		myNegativeMotor.maxMotorTorque = 1000f;
	}

	private HingeJoint2D myHingJoint;
	private JointMotor2D myPluseMotor;
	private JointMotor2D myNegativeMotor;

	private bool goDown=true;
	public float positiveSpeed =100f;
	public float negativeSpeed =-500f;
	public ControlHammerAndPlatformMechanimScript hammMechRef;

	private Vector3 threeFiftyNineAngle =new Vector3 (0,0,359);
	// Update is called once per frame
	void Update () {
		if(goDown){

			// The motor is switched to negative only once the wait is over and canGoDown is true.
			if(myTime<Time.timeSinceLevelLoad && canGoDown){

				myHingJoint.motor=myNegativeMotor;

				Vector3 hammerAngle= transform.eulerAngles;
				// An angle just past zero is treated as 359 so the distance test below catches a
				// wrap; for example, z 2 counts as 359 and is at the bottom.
				if(transform.eulerAngles.z<10f){

					Debug.Log("dekha aage gaya");

					hammerAngle = threeFiftyNineAngle;
				}
					// Within 3° of 359 counts as the bottom, e.g. z 357.
					if(Vector3.Distance(hammerAngle,threeFiftyNineAngle)<3f){
						Debug.Log("start pe aaya");
						myTime=Time.timeSinceLevelLoad+waitTimeAtBottom;
						if(hammMechRef){
							hammMechRef.letsMoveHomi =true;
						}
						goDown=false;
					}
			}


		}else{
			if(myTime< Time.timeSinceLevelLoad){

				myHingJoint.motor=myPluseMotor;
				// The hammer counts as up within 5° of endAngle on the local z, and the wait at
				// the top starts there.
				if(Mathf.Abs(transform.localEulerAngles.z-endAngle)<5){
					myTime=Time.timeSinceLevelLoad+waitTimeAtUp;

				goDown=true;
				}

			}



		}
	

	}

	void FixedUpdate(){

	}
}
