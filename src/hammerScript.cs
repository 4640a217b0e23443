/*
 * Runs a hammer or fist in a timed loop around the shared myTime deadline, first offset by
 * initTime. A hammer is lifted kinematically back to its start, waits waitTime, then drops at
 * gravity 10 for waitTime plus 0.5 seconds; a fist alternates an upward push at zero gravity with
 * gravity 10 every waitTime.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
public class hammerScript : MonoBehaviour {

	public float waitTime = 1f;
	public float speed = 10f;
	public float initTime;
	private float myTime;
	Vector3 ogPosition;
	public bool isFist;

	public LayerMask layers;
	Vector2 sizeOfCollider;
	Vector2 centerOfCollider;
	// Use this for initialization
	void Start () {
		centerOfCollider = GetComponent<BoxCollider2D>().offset;
		sizeOfCollider = new Vector2(GetComponent<BoxCollider2D>().size.x * transform.localScale.x,GetComponent<BoxCollider2D>().size.y);
		myTime = Time.timeSinceLevelLoad + waitTime + initTime;
		GetComponent<Rigidbody2D>().isKinematic = true;
		ogPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		BoxCollider2D[] bC2D = gameObject.GetComponents<BoxCollider2D>();
		if( !isFist )
		{
			if( GetComponent<Rigidbody2D>().isKinematic )
			{
				// time to go up
				GetComponent<Rigidbody2D>().gravityScale = 1f;
				// bC2D[0] is the first BoxCollider2D on the object: off while lifting, on while
				// falling.
				bC2D[0].enabled = false;
				if( Vector3.Distance(transform.position, ogPosition) > 0.3f )
				{
					transform.position = Vector3.MoveTowards(transform.position,ogPosition,speed * Time.deltaTime);
					// The wait starts only on the frame it comes within 0.3 of its start; the else
					// branch then releases it after the deadline.
					if( Vector3.Distance(transform.position, ogPosition) < 0.3f )
					{
						myTime = Time.timeSinceLevelLoad + waitTime;
					}
				}
				else if( myTime < Time.timeSinceLevelLoad )
				{
					GetComponent<Rigidbody2D>().isKinematic = false;
					myTime = Time.timeSinceLevelLoad + waitTime + 0.5f;
				}
			}
			else
			{
				bC2D[0].enabled = true;
				GetComponent<Rigidbody2D>().gravityScale = 10f;
				if( myTime < Time.timeSinceLevelLoad )
				{
					GetComponent<Rigidbody2D>().isKinematic = true;
				}
			}
		}
	}

	void FixedUpdate()
	{
		if( isFist && myTime < Time.timeSinceLevelLoad )
		{
			// Gravity above 0 marks rest: push up with speed × mass at zero gravity; the next
			// deadline finds gravity 0 and sets 10 so it falls.
			if( GetComponent<Rigidbody2D>().gravityScale > 0 )
			{
				GetComponent<Rigidbody2D>().isKinematic = false;
				GetComponent<Rigidbody2D>().gravityScale = 0f;
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0,speed*GetComponent<Rigidbody2D>().mass));
				myTime = Time.timeSinceLevelLoad + waitTime;
				//wait time after hit the opponent
			}
			else if( GetComponent<Rigidbody2D>().gravityScale < 1 )
			{
				GetComponent<Rigidbody2D>().gravityScale = 10;
				myTime = Time.timeSinceLevelLoad + waitTime;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D abc)
	{
		// Turns the hit layer into its mask bit, e.g. layer 8 becomes 256, to test against layers.
		int layerHitted = 1 << abc.gameObject.layer;
		if ((layers.value & layerHitted) > 0) 
		{
			if(PlayerPrefs.GetInt("SoundSfx") == 1 && !GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().PlayDelayed(0f);
			}
		}
	}
}
