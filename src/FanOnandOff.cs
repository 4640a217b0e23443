/*
 * Cycles a fan's particles between playing for 2.5 seconds and paused for 0.9 seconds, pushing
 * bodies upward only while they play.
 */
using UnityEngine;

public class FanOnandOff : MonoBehaviour {
	public GameObject part;
	float totalTime;
	float fanTime = 10;
	/// <summary>
	/// When false the particles are playing and the trigger lifts bodies; when true the particles
	/// are paused.
	/// </summary>
	bool fan = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// totalTime starts at 0, so the first frame enters the else branch and begins with a 0.9
		// second pause.
		if(Time.timeSinceLevelLoad>= totalTime)
		{
			if(fan)
			{
				Debug.Log("Fan Working");
				fan = false;
				totalTime = Time.timeSinceLevelLoad + 2.5f ;
				part.GetComponent<ParticleSystem>().Play ();
			}
			else
			{
				Debug.Log("Fan not Working");
				fan = true;
				totalTime = Time.timeSinceLevelLoad + 0.9f;
				part.GetComponent<ParticleSystem>().Pause ();
			}
			// Hides the particle renderer while paused so frozen particles are not left on screen.
			if(part.GetComponent<ParticleSystem>().isPaused)
				{
					part.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
				}
				
				else
				{
					part.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
				}


		}
	}
	void OnTriggerStay2D(Collider2D abc)
	{
		if(fan == false)
		{
			// Keeps horizontal velocity and sets vertical velocity to 10 each physics step while
			// the fan is blowing.
			abc.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (abc.gameObject.GetComponent<Rigidbody2D>().velocity.x ,10f);
		}
		else
		{
		}
	}
}
