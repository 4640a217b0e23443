/*
 * Drives a punching fist along x while a switch is held: it moves until a short ray hits the
 * detect layers, pauses, retracts to its start and repeats. The smash flag and myTime deadline
 * carry that cycle across frames; releasing the switch retracts it and stops the treadmill
 * animation.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class FistScript_nel : MonoBehaviour {

	public Switch_state refSwitchState;
	public Transform rayOrigin;
	public LayerMask detectLayer;
	bool startMech;
	bool smash = true;
	public float speed = -3f;
	public Animator tradeMillAnim;
	public RotateElement refRotateElem;
	Vector3 ogFistPosition;
	float myTime;
	public GameObject springs;
	// Use this for initialization
	void Start () {
		ogFistPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame, so releasing the switch mid-punch sends the fist straight into the
		// retract branch.
		startMech = refSwitchState.isSwitchPressed;
		if( startMech )
		{
			if(tradeMillAnim)
			{
				tradeMillAnim.enabled = true;
				refRotateElem.enabled = true;
			}
			if( smash )
			{
				RaycastHit2D rH = Physics2D.Raycast(rayOrigin.position,transform.up,0.5f,detectLayer);
				float smashSpeed = speed;
				// A hit within 0.5 units stops the fist and starts a 0.3 second hold before it may
				// retract.
				if( rH.collider )
				{
					smashSpeed = 0;
					myTime = Time.timeSinceLevelLoad + 0.3f;
					smash = false;
					//sound start
					if(!GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Play();
					}
				}
				GetComponent<Rigidbody2D>().velocity = Vector2.right * smashSpeed;
			}
			else if( myTime < Time.timeSinceLevelLoad )
			{
				// Retracts at 1.2 times the punch speed the other way; with the default -3 that is
				// 3.6 units per second to the right.
				if( Vector3.Distance(transform.position,ogFistPosition) > 0.5f )
				{
					GetComponent<Rigidbody2D>().velocity = Vector2.right * (-speed) * 1.2f;
				}
				else
				{
					smash = true;
					GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				}
			}
		}
		else
		{
			if( Vector3.Distance(transform.position,ogFistPosition) > 0.5f )
			{
				GetComponent<Rigidbody2D>().velocity = Vector2.right * (-speed) * 1.2f;
			}
			else
			{
				smash = false;
				if(tradeMillAnim)
				{
					tradeMillAnim.enabled = false;
					refRotateElem.enabled = false;
				}
				GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			}
		}
		// Spring height follows the fist's x: at x = 0 the y scale is 0.517, at x = 2 about 0.307.
		float springScaleY = ((-0.1051f) * transform.position.x ) + 0.517f;
		springs.transform.localScale = new Vector3(1, springScaleY,1);
	}
}
