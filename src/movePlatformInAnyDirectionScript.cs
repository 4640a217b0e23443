/*
 * Moves a platform back and forth between where it starts and an end point's position, pausing at
 * each end, and carries a player or a tagged box standing on it. Each Update casts a row of short
 * upward rays from the collider's top edge to find riders, flips the direction index near a
 * target, moves with MoveTowards once the pause has passed, then shifts riders by the platform's
 * displacement since last frame. LateUpdate stores that reference position and clears the
 * per-frame "still on" flags, so riders must be found again every frame. Sounds play only when the
 * SoundSfx preference is 1.
 */
using UnityEngine;

public class movePlatformInAnyDirectionScript : MonoBehaviour
{
    //For checking if the player is still on the platform
    bool playerisStillOnPlatform = false,boxisStillOnPlatform = false;
    //the end point
    public Transform endPoint;

    //serialized parameters
    public float speed = 10f;
    /// <summary>
    /// Must be at least 2, because the ray spacing in Update divides by numberOfRays - 1.
    /// </summary>
    public int numberOfRays = 6;
	public float timeAfterWhichPlatfromShouldMove = 1f;

    //platform parameters
    GameObject player, box;
    /// <summary>
    /// The platform counts as arrived at a target once it is closer than this, and the direction
    /// flips.
    /// </summary>
    float minimumDistanceBeforeTurning = 0.5f;
    Vector3 oldPosition;
    Vector2 sizeOfCollider, centerOfCollider;
    bool playerOnPlatform = false, boxOnPlatform = false;

    //for stopping for 1 second
    float totalTime;
    /// <summary>
    /// 0 means heading to positions[1] (the end point); 1 means heading back to positions[0] (the
    /// start).
    /// </summary>
    int index;
    /// <summary>
    /// positions[0] is captured once in Start; positions[1] is refreshed from endPoint every
    /// Update, so the end point may move.
    /// </summary>
    Vector3[] positions = new Vector3[2];
    public bool isSaw = false;

	playerScript pS;

    //sound
    public bool playSound = false;
    public AudioClip openingSound,closingSound;
    /// <summary>
    /// Shared by isStartPlaying and isEndPlaying as the time the last looping clip began.
    /// </summary>
    float startTime;
    public bool waitSound;
    bool soundPlayed = false;

    /// <summary>
    /// Resets rider flags and the pause timer each time the component is enabled, so the platform
    /// resumes with index 0 and no pause.
    /// </summary>
    void OnEnable()
    {
        //init during enable so that whenever we load the level it sets the stuff as it can be
        //Initialise//
        playerOnPlatform = false;
        boxOnPlatform = false;
        playerisStillOnPlatform = false;
        boxisStillOnPlatform = false;
        totalTime = 0;
        index = 0;
        oldPosition = transform.position;
	}
	void Start()
    {
        player = GameObject.FindWithTag("Player");
        pS = player.GetComponent<playerScript>();
		//Initialise the positions
		positions[0] = transform.position;
		// The start position is taken before anything moves the platform.
		positions[1] = endPoint.position;
        transform.position = positions[0];
        oldPosition = transform.position;
        
        // Saws skip collider measurement here and rider detection in Update.
        if (!isSaw)
        {
            BoxCollider2D unscaledCollider = this.GetComponent<BoxCollider2D>();
            // Only the width is scaled by localScale.x here; height scaling is applied in Update's
            // y, and the offset is left unscaled.
            sizeOfCollider = new Vector2(unscaledCollider.size.x * transform.localScale.x, unscaledCollider.size.y);
            centerOfCollider = unscaledCollider.offset;
        }
    }
	void Update()
    {
        // When the camera's ResetScript reports a finished reset, riders are dropped so they are
        // not carried this frame.
        if (Camera.main.GetComponent<ResetScript>().resetComplete == true)
        {
            Debug.Log("Quaretia");
            playerOnPlatform = false;
            boxOnPlatform = false;
        }

        // since we are repeatedly using the position of end point, we need to update value that
        // could have been changed //
        positions[1] = endPoint.position;

        //for checking for player//
        if (!isSaw)
        {
            for (int i = 0; i < numberOfRays; i++)
            {
                // Rays are spaced evenly from the left edge to the right edge; e.g. width 4, 5
                // rays, platform x 10, offset 0 gives x = 8, 9, 10, 11, 12.
                float x = transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f + sizeOfCollider.x / (numberOfRays - 1) * i;
                float y = transform.position.y + centerOfCollider.y + (sizeOfCollider.y * 0.5f) * transform.localScale.y;

                Debug.DrawRay(new Vector3(x, y, transform.localPosition.z), Vector3.up);
                // Each ray is 0.5 long and only hits the Player and Obtacles layers; only its
                // first hit is checked.
                RaycastHit2D r = Physics2D.Raycast(new Vector2(x, y), Vector2.up, 0.5f, 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Obtacles"));
                if (r)
                {
                    if (r.collider.gameObject.tag == "Player")
                    {
                        playerisStillOnPlatform = true;
                        playerOnPlatform = true;
                    }

                    //if the tag is FlyBox we need to move the box manually , because its rotation is affecting it in the physics engine
                    if (r.collider.gameObject.tag == "FlyBox")
                    {
                        boxisStillOnPlatform = true;
                        boxOnPlatform = true;
                        // If several rays hit different FlyBox objects, the last one checked is
                        // the one carried.
                        box = r.collider.gameObject;
                    }
                }
            }

            // The flag was cleared in LateUpdate, so it is true only if a ray hit the player this
            // frame.
            if (!playerisStillOnPlatform)
            {
                playerOnPlatform = false;
            }
            if (!boxisStillOnPlatform)
            {
                boxOnPlatform = false;
                box = null;
            }
        }

        // changing indices and resetting timer
        if (index == 0)
        {
            if (Vector3.Distance(transform.position, positions[1]) < minimumDistanceBeforeTurning)
            {
                soundPlayed = false;
                // Example: arriving at 5.0 s with a 1 s pause keeps the platform still until after
                // 6.0 s.
                totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
                index = 1;
            }
        }
        else if (index == 1)
        {
            if (Vector3.Distance(transform.position, positions[0]) < minimumDistanceBeforeTurning)
            {
                soundPlayed = false;
                index = 0;
                totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
            }
        }

        //Moving the platfrom
        if (Time.timeSinceLevelLoad > totalTime)
        {
            if (index == 0)
            {
                // MoveTowards limits the step to speed * deltaTime and never passes the target.
                this.GetComponent<Rigidbody2D>().transform.position = Vector3.MoveTowards(transform.position, positions[1], speed * Time.deltaTime);
                if (PlayerPrefs.GetInt("SoundSfx") == 1 && playSound)
                {
                    // The opening clip restarts only after its full length has passed, so it loops
                    // while the platform moves.
                    if (!isStartPlaying())
                    {
                        this.GetComponent<AudioSource>().PlayOneShot(openingSound);
                        startTime = Time.time;
                    }
                }
            }
            else if (index == 1)
            {
                this.GetComponent<Rigidbody2D>().transform.position = Vector3.MoveTowards(transform.position, positions[0], speed * Time.deltaTime);
                if (PlayerPrefs.GetInt("SoundSfx") == 1 && playSound)
                {
                    if (!isEndPlaying())
                    {
                        this.GetComponent<AudioSource>().PlayOneShot(closingSound);
                        startTime = Time.time;
                    }
                }
            }


        }
        else
        {
            // During a pause, closingSound plays once per stop; soundPlayed is cleared at each
            // arrival.
            if (PlayerPrefs.GetInt("SoundSfx") == 1 && waitSound && !soundPlayed)
            {
                soundPlayed = true;
                this.GetComponent<AudioSource>().PlayOneShot(closingSound);
            }
        }//playing sound otherwise
			

		// Moving the player //
		if (playerOnPlatform && !isSaw) {
            // oldPosition is from the previous LateUpdate, so this is minus this frame's movement;
            // subtracting it moves the player by the same amount, z unchanged.
            Vector3 player_platformDifferenceVelocity = oldPosition - transform.position;    
			player.transform.position = new Vector3 (player.transform.position.x - player_platformDifferenceVelocity.x, player.transform.position.y - player_platformDifferenceVelocity.y, player.transform.position.z);
		}
        //For keylock
        if (boxOnPlatform && !isSaw)
        {
            Vector3 player_platformDifferenceVelocity = oldPosition - transform.position;
			// The box is moved by hand like the player, keeping its z.
			box.transform.position = new Vector3 (box.transform.position.x - player_platformDifferenceVelocity.x, box.transform.position.y - player_platformDifferenceVelocity.y, box.transform.position.z);
		}
	}

    public bool isStartPlaying()
    {
        if (Time.time - startTime >= openingSound.length)
            return false;
        return true;
    }
    public bool isEndPlaying()
    {
        if (Time.time - startTime >= closingSound.length)
            return false;
        return true;
    }
    //for one frame old position coordinates be maintained
	void LateUpdate()
    {
        // LateUpdate runs after every Update, so next frame's displacement is measured from where
        // the platform ended this frame.
        oldPosition = transform.position;
        // Cleared so the next Update's rays must confirm the riders again.
        playerisStillOnPlatform = false;
        boxisStillOnPlatform = false;
	}
}
