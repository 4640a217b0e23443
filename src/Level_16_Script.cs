/*
 * Drives a hinge motor from a switch. While the switch is pressed, the motor turns at +100 with a
 * max torque of 1000; otherwise it turns at -100 with a max torque of 10000, ten times the torque
 * of the pressed state.
 */
using UnityEngine;

public class Level_16_Script : MonoBehaviour
{

    public Switch_state switchRef;
    public HingeJoint2D hingJointrRef;
    JointMotor2D positiveMotorSpeed;
    JointMotor2D negativeMotorSpeed;
    // Use this for initialization
    void Start()
    {
        positiveMotorSpeed.motorSpeed = 100;
        positiveMotorSpeed.maxMotorTorque = 1000;
        negativeMotorSpeed.motorSpeed = -100;
        negativeMotorSpeed.maxMotorTorque = 10000;
    }

    // Update is called once per frame
    void Update()
    {
        if (switchRef.isSwitchPressed)
        {
            hingJointrRef.motor = positiveMotorSpeed;
        }
        else
        {
            hingJointrRef.motor = negativeMotorSpeed;
        }

    }
}
