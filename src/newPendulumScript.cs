/*
 * Swings an object by turning it about z in FixedUpdate between two Euler angles, pausing at each
 * limit. With index 0 it turns positively at upSpeed until near upperLimit, then with index 1
 * turns back at downSpeed until near lowerLimit.
 */
using UnityEngine;

public class newPendulumScript : MonoBehaviour
{
    public float upSpeed = 6f, downSpeed = 6f;
    Vector3 lastPost;
    Vector3 ogPost;
    public float upperLimit, lowerLimit;
    float index, totalTime;
    public float timeAfterWhichPlatfromShouldMove;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (index == 0) {
            // eulerAngles.z is reported in 0 to 360, so the limits must be given in that range to
            // match.
            if (Mathf.Abs (transform.eulerAngles.z - upperLimit) < 0.1f) {
                // Starts a pause of timeAfterWhichPlatfromShouldMove seconds before the return
                // swing.
                totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
                index = 1;
            }
        } else if(index == 1) {
            if (Mathf.Abs (transform.eulerAngles.z - lowerLimit) < 0.1f) {
                index = 0;
                totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
            }
        }

        //Moving the platfrom
        if (Time.timeSinceLevelLoad > totalTime)
        {
            if (index == 0)
            {
                transform.Rotate(Vector3.forward, Time.deltaTime * upSpeed);
            }
            else if (index == 1)
            {
                transform.Rotate(Vector3.forward, Time.deltaTime * -downSpeed);
            }
        }
    }
}
