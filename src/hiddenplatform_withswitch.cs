/*
 * Slides a platform toward endPoint with its Rigidbody2D while a switch is held and back to
 * startPoint when released, on one axis chosen in Start. It snaps to the target within 0.2 units
 * and plays opening or closing sounds, each gated by its own timer so a clip is not restarted
 * before it ends. When refTheQuaretia is set, it is disabled while a ray over the platform finds
 * anything on the Obtacles layer.
 */
using UnityEngine;

public class hiddenplatform_withswitch : MonoBehaviour {

	public float speed = 1f;
	public float revSpeed = 1f;
	public GameObject Switch;
	public Transform startPoint;
	public Transform endPoint;
	Switch_state swtch;
	public Drop_SpikeBall_n_IronBall refTheQuaretia;
	bool isYPosMoving = false;

	float startTime;
    float endTime;
	public AudioClip openingSound,closingSound;

	// Use this for initialization
	void Start () {
		swtch = Switch.GetComponent<Switch_state>();
		// Start and end with x within 0.1 of each other mean a vertical path; otherwise it moves
		// on x only.
		if( Mathf.Abs(startPoint.position.x - endPoint.position.x) < 0.1f )
		{
			isYPosMoving = true;
		}
	}
	public bool isStartPlaying() {
		// True while fewer seconds than the opening clip lasts have passed since it was played;
		// the closing check below works the same way.
		if (Time.time - startTime >= (openingSound.length))
		{
			return false;
		}
		return true;
	}
	public bool isEndPlaying() {
		if (Time.time - endTime >= (closingSound.length))
		{
			return false;
		}
		return true;
	}
	// Update is called once per frame
	void Update () {
		if(refTheQuaretia)
		{
			Debug.DrawRay( new Vector2(GetComponent<BoxCollider2D>().offset.x + transform.position.x, GetComponent<BoxCollider2D>().offset.y + 0.5f + transform.position.y), Vector2.right * 8 );
			// The ray starts 0.5 units above the collider's offset and runs 8 units to the right.
			RaycastHit2D rH2dInfo = Physics2D.Raycast( new Vector2(GetComponent<BoxCollider2D>().offset.x + transform.position.x, GetComponent<BoxCollider2D>().offset.y + 0.5f + transform.position.y), Vector2.right, 8,(1<<LayerMask.NameToLayer("Obtacles")));
			if( rH2dInfo )
			{
				refTheQuaretia.enabled = false;
			}
			else
			{
				refTheQuaretia.enabled = true;
			}
		}
		if( swtch.isSwitchPressed )
		{
			if( isYPosMoving )
			{
				
				// Example: at y = 2 with the end at y = 5 it moves up at speed; within 0.2, say at
				// 4.85, it stops and jumps to the end point's full position.
				if( Mathf.Abs( transform.position.y - endPoint.position.y ) < 0.2f)
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					transform.position = endPoint.position;
				}
				else
				{
					if( transform.position.y > endPoint.position.y )
					{
						GetComponent<Rigidbody2D>().velocity = -Vector2.up * speed;
					}
					else{
					// The opening sound plays only while moving up here, or right on the
					// horizontal path.
					if(PlayerPrefs.GetInt("SoundSfx") == 1 && !isStartPlaying())
					{
						Debug.Log("A");
						GetComponent<AudioSource>().PlayOneShot(openingSound);
						startTime = Time.time;
					}
					GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
					}
				}
			}
			else
			{
				if( Mathf.Abs( transform.position.x - endPoint.position.x ) < 0.2f)
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					transform.position = endPoint.position;
				}
				else
				{
					if( transform.position.x > endPoint.position.x )
					{
						GetComponent<Rigidbody2D>().velocity = -Vector2.right * speed;
					}
					else{
						GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
						if(PlayerPrefs.GetInt("SoundSfx") == 1 && !isStartPlaying())
						{
							GetComponent<AudioSource>().PlayOneShot(openingSound);
							startTime = Time.time;
						}
					}
				}
			}
		}
		else
		{
			if( isYPosMoving )
			{
				
				if( Mathf.Abs( transform.position.y - startPoint.position.y ) < 0.2f )
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					transform.position = startPoint.position;
				}
				else
				{
					if( transform.position.y > startPoint.position.y )
					{
						GetComponent<Rigidbody2D>().velocity = -Vector2.up * revSpeed;
						// The closing sound plays only while moving down, or left on the
						// horizontal path.
						if(PlayerPrefs.GetInt("SoundSfx") == 1 && !isEndPlaying())
						{
							GetComponent<AudioSource>().PlayOneShot(closingSound);
							endTime = Time.time;
						}
					}
					else{
						GetComponent<Rigidbody2D>().velocity = Vector2.up * revSpeed;
					}
				}
			}
			else
			{
				if( Mathf.Abs( transform.position.x - startPoint.position.x ) < 0.2f)
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					transform.position = startPoint.position;
				}
				else
				{
					if( transform.position.x > startPoint.position.x )
					{
						GetComponent<Rigidbody2D>().velocity = -Vector2.right * revSpeed;
						if(PlayerPrefs.GetInt("SoundSfx") == 1 && !isEndPlaying())
						{
							GetComponent<AudioSource>().PlayOneShot(closingSound);
							endTime = Time.time;
						}
					}
					else{
						GetComponent<Rigidbody2D>().velocity = Vector2.right * revSpeed;
					}
				}
			}
		}
	}
}
