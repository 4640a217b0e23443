/*
 * Turns a rigidbody in 60-degree steps by adding torque, stopping for one second at each step,
 * while Update pins its position to the start point so only rotation changes. FixedUpdate adds
 * torque until the local z angle is within 1 degree of the next stop, then zeroes both velocities,
 * snaps the angle and schedules the next stop.
 */
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class nutRotateNewScript : MonoBehaviour {

    public float toAddTorque = 10f;
    public float angleAtWhichToStop = 60f;
    private float myTime = 0f;
    private bool waitNow = false;
    private float nxtStopAngle = 60f;
    private Vector3 ogPosition;
	// Use this for initialization
	void Start () {
        ogPosition = transform.position;
        GetComponent<Rigidbody2D>().AddTorque(toAddTorque);
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.position = ogPosition;
	}

    void FixedUpdate()
    {
        if (waitNow)
        {
            // The pause ends on the first physics step after myTime.
            if (myTime < Time.timeSinceLevelLoad)
            {
                waitNow = false;
            }
            else
                return;
        }
        if (transform.localEulerAngles.z < nxtStopAngle-1f)
        {
            Debug.Log("adding torque");
            GetComponent<Rigidbody2D>().AddTorque(toAddTorque);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Rigidbody2D>().angularVelocity = 0;
            waitNow = true;
            myTime = Time.timeSinceLevelLoad + 1f;
            transform.localEulerAngles = new Vector3(0, 0, nxtStopAngle);
            // Stops go 60, 120, ..., 300; then 360 is turned into 355. At the 355 stop the next
            // value 415 exceeds 360, so the angle is reset to 0 and the cycle restarts at 60.
            nxtStopAngle += 60f;
            if (nxtStopAngle > 359f && nxtStopAngle < 361f)
                nxtStopAngle = 355f;
            if (nxtStopAngle > 360f) {
				transform.localEulerAngles = Vector3.zero;
				nxtStopAngle = 60f;
			}
        }
    }
}
