/*
 * Links a switch to a spanner hinge and the nut. Pressing the switch starts the nut's clockwise
 * step and a slow positive hinge motor. Releasing it asks the nut to reverse an unfinished step
 * and drives the hinge back with a strong negative motor.
 */
using UnityEngine;

public class SpannerScript_nel : MonoBehaviour
{
	public Switch_state refSwitchState;
	public NutRotationScript_nel refNutRotat;
	public PlatformMoveScript_nel refPlatRotat;
	
	public Transform spannerT;
	public Rigidbody2D spannerRigidBody2D;
	public HingeJoint2D spannerHingJoint;
	bool goingDown = false;
	
	JointMotor2D negMotoSpeed;
	JointMotor2D posiMotoSpeed;
	
	Vector3 endAngle;
	Vector3 ogAngle;
	
	// Use this for initialization
	void Start ()
	{
		negMotoSpeed.motorSpeed = -5000 * spannerRigidBody2D.mass;
		negMotoSpeed.maxMotorTorque = 5000 * spannerRigidBody2D.mass;
		posiMotoSpeed.motorSpeed = 5 * spannerRigidBody2D.mass;
		posiMotoSpeed.maxMotorTorque = 50 * spannerRigidBody2D.mass;
		endAngle = new Vector3 (0, 0, 359 - spannerHingJoint.limits.max);
		ogAngle = new Vector3 (0, 0, 359f); //359 cos and atan both dont have 360 as same as 0
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (refSwitchState.isSwitchPressed)
		{
			// goingDown makes each press and each release act once rather than every frame.
			if(goingDown == false)
			{
				refNutRotat.canMoveClockWise = true;
				spannerHingJoint.motor = posiMotoSpeed;
				goingDown = true;
			}
			
		}
		else if (goingDown == true)
		{
			refNutRotat.doSomeChking();
			spannerHingJoint.motor = negMotoSpeed;
			goingDown = false;
		}
	}
}
