/*
 * Moves a Rigidbody2D around a loop of waypoints: its start position, each entry of points in
 * turn, then the start again. Each leg's velocity is the offset to the target times speed. On
 * arriving within errorValue, the body stops for waitTime seconds before starting the next leg.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveWithVeloScript : MonoBehaviour
{
    public Transform[] points;
    private List<Vector2> allPositions
    {
        get;
        set;
    }
    public float waitTime = 1.0f;
    public float speed = 1.0f;
    public float errorValue = 0.2f;
    private int nxtPnter = 1;

    public bool isXDirMov; //if dir is x
    public bool isYDirMov; //if dir is y

    private float myTime = 0;
    private Rigidbody2D myRigidBody;
    private Vector2 speedDir;
    // Use this for initialization

    void Start()
    {
        allPositions = new List<Vector2>(points.Length + 1);
        allPositions.Add(transform.position);
        for (int i = 0; i < points.Length; i++)
        {
            allPositions.Add(points[i].position);
        }
        myRigidBody = GetComponent<Rigidbody2D>();

        float speedDrX = transform.position.x - allPositions[nxtPnter].x;
        float speedDrY = transform.position.y - allPositions[nxtPnter].y;
        // Velocity scales with leg length: a target 4 units away at speed 1 gives 4 units per
        // second, so it is reached in about one second.
        speedDir = new Vector2(-speedDrX * speed, -speedDrY * speed);
    }

    // Update is called once per frame
    void Update()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            // A leg's velocity is recomputed only when its x part is near zero, as after a wait.
            // On a purely vertical leg x stays zero, so it is recomputed every frame and slows as
            // the gap shrinks.
            if (Mathf.Abs(speedDir.x) < 0.01f)
            {
                float speedDrX = transform.position.x - allPositions[nxtPnter].x;
                float speedDrY = transform.position.y - allPositions[nxtPnter].y;
                speedDir = new Vector2(-speedDrX * speed, -speedDrY * speed);
            }
            if (Vector2.Distance(transform.position, allPositions[nxtPnter]) < errorValue)
            {
                speedDir = Vector2.zero;
                myTime = Time.timeSinceLevelLoad + waitTime;

                nxtPnter++;
                // Past the last point, the index wraps to 0, which is the start position.
                if (nxtPnter > (allPositions.Count - 1))
                {
                    nxtPnter = 0;
                }
            }
        }
        // The axis flags leave the other velocity component to physics, such as gravity on y.
        if (isXDirMov)
        {
            myRigidBody.velocity = new Vector2(speedDir.x, myRigidBody.velocity.y);
        }
        else if (isYDirMov)
        {
            myRigidBody.velocity = new Vector2(myRigidBody.velocity.x, speedDir.y);
        }
        else
        {
            myRigidBody.velocity = speedDir;
        }
    }
}
