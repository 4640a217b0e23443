/*
 * Moves a platform in a loop from its start position to Pt2, then Pt3, then back, at speed,
 * pausing timeAfterWhichPlatfromShouldMove seconds at each stop. It carries the player along.
 * FixedUpdate moves the platform and uses index to choose the target. Update casts short rays up
 * from the collider's top edge to find the player, then shifts the player by however far the
 * platform moved since LateUpdate last stored oldPosition.
 */
using UnityEngine;

public class ThreePlatform : MonoBehaviour {



    /// <summary>
    /// Start position, captured in Start, where each loop ends.
    /// </summary>
    Vector3 P1;
    public GameObject Pt2;
    Vector3 P2;
    public GameObject Pt3;
    Vector3 P3;

    public GameObject player;

    Vector3 targetPosition;

    Vector3 oldPosition;

    /// <summary>
    /// 0 heads to P2, 1 to P3, 2 back to P1.
    /// </summary>
    int index = 0;

    Vector2 sizeOfCollider;
    Vector2 centerOfCollider;

    public int numberOfRays = 6;
    //provides a time delay between platform movements
    public float timeAfterWhichPlatfromShouldMove = 1.0f;
    //after this time platform shold be moving
    float totalTime = 0.0f;

    

    playerScript pS;

    bool playerOnPlatform;

    public float speed = 1.0f;


    // Use this for initialization
    void Start () {

        P1 = this.transform.position;
        P2 = Pt2.transform.position;
        P3 = Pt3.transform.position;
        oldPosition = this.transform.position;


        BoxCollider2D bcol2 = GetComponent<BoxCollider2D>();

        // Replaces any player set in the inspector with the object tagged "Player".
        player = GameObject.FindWithTag("Player");


        pS = player.GetComponent<playerScript>();

        // Width is scaled by localScale.x here, while the y scale is applied later in rayY; the
        // offset stays unscaled.
        sizeOfCollider = new Vector2(bcol2.size.x * transform.localScale.x, bcol2.size.y);
        centerOfCollider = bcol2.offset;

    }
	
	// Update is called once per frame
	void Update () {

           
        //first we need to check whether the player is on the eleavator
        bool playerIsOn = false;
         
        // Rays run evenly from the left edge to the right edge: width 3 with 6 rays gives steps of
        // 3 / 5 = 0.6. numberOfRays must be at least 2 to avoid dividing by zero.
        for(int i = 0; i<numberOfRays; i++)
        {
            //take starting position of ray (x axis)
            float rayX = (transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f) + (sizeOfCollider.x / (numberOfRays-1)) * i ;

            //take starting position of ray (TOP position of eleavator)
            float rayY = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y  ;


            Debug.DrawRay(new Vector3(rayX, rayY, transform.localPosition.z), Vector3.up);

            // Each ray is 0.5 units long and tests only the "Player" layer.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(rayX, rayY), Vector2.up, 0.5f, 1 <<  LayerMask.NameToLayer("Player"));

            if(hit)
            {
                if(hit.collider.gameObject.tag == "Player")
                {
                    playerIsOn = true;

                    playerOnPlatform = true;

                    // Setting i ends the loop at the first hit.
                    i = numberOfRays;

                 
                }
            }

        }

        if (playerIsOn == false)
            playerOnPlatform = false;


        if (playerOnPlatform == true)
        {

            // dist is old minus new, so subtracting it adds the platform's motion: a move of +0.02
            // in x moves the player +0.02.
            Vector3 dist = oldPosition - transform.position;
            player.transform.position = new Vector3(player.transform.position.x - dist.x, player.transform.position.y - dist.y, player.transform.position.z);
        }
    }



    void FixedUpdate()
    {
        
        Vector3 fromPos = transform.position;
       
        if(index == 0)
        {
            targetPosition = P2;
        
            // Waits out the pause set on arrival before moving again.
            if(Time.timeSinceLevelLoad > totalTime )
            {
                // Steps speed * Time.deltaTime per physics step and snaps onto the target once
                // within 0.1.
                if (Vector3.Distance(fromPos, targetPosition) > 0.1f)
                {
                    Vector3 dir = targetPosition - fromPos;
                    dir.Normalize();
                    transform.Translate(dir.x * speed * Time.deltaTime, dir.y * speed * Time.deltaTime, dir.z * speed * Time.deltaTime, Space.World);
                }
                else
                {
                    transform.position = P2;
                    // Arriving at 12.0 s with a 1 s pause holds the platform until 13.0 s.
                    totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
                    index = 1;
                }
            }
        }
        else if (index == 1)
        {
            targetPosition = P3;
        
            if (Time.timeSinceLevelLoad > totalTime)
            {
                if (Vector3.Distance(fromPos, targetPosition) > 0.1f)
                {
                    Vector3 dir = targetPosition - fromPos;
                    dir.Normalize();
                    transform.Translate(dir.x * speed * Time.deltaTime, dir.y * speed * Time.deltaTime, dir.z * speed * Time.deltaTime, Space.World);
                }
                else
                {
                    transform.position = P3;
                    totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
                    index = 2;
                }
            }
        }
        else if (index == 2)
        {
            targetPosition = P1;
        
            if (Time.timeSinceLevelLoad > totalTime)
            {
                if (Vector3.Distance(fromPos, targetPosition) > 0.1f)
                {
                    Vector3 dir = targetPosition - fromPos;
                    dir.Normalize();

                    transform.Translate(dir.x * speed * Time.deltaTime, dir.y * speed * Time.deltaTime, dir.z * speed * Time.deltaTime, Space.World);
                }
                else
                {
                    transform.position = P1;
                    totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
                    index = 0;
                }
            }
        }
    }

    void LateUpdate()
    {
        // Runs after Update, so the next frame's shift covers only the movement made in between.
        oldPosition = this.transform.position;
    }
}
