/*
 * Holds a body once it rotates to a target z angle. The body is freed again when it comes back
 * near its starting rotation, or while ResetScript's reset flag is set.
 */
using UnityEngine;

public class Level_28_script : MonoBehaviour {

    public float angleToChk;
    Rigidbody2D myRigidBody;
    Vector3 angleOfChking;
    Vector3 ogAngle;
	// Use this for initialization
	void Start () {
        myRigidBody = GetComponent<Rigidbody2D>();
        angleOfChking = new Vector3(0, 0, angleToChk);
        ogAngle = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update () {

        if(Camera.main.GetComponent<ResetScript>().reset)
        {
            myRigidBody.isKinematic = false;
        }

        // Within 2 units of the target angles, the rotation snaps exactly onto the target and the
        // body becomes kinematic, so it holds there.
        if(Vector3.Distance(transform.eulerAngles , angleOfChking) < 2f )
        {
            transform.eulerAngles = angleOfChking;
            myRigidBody.isKinematic = true; 
        }

        if(Vector3.Distance(transform.eulerAngles , ogAngle) < 1f )
        {
            myRigidBody.isKinematic = false;
        }

	}
}
