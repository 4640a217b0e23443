/*
 * Tilts the object about z each frame: positive at four times speed while the linked Switch_state
 * reports pressed, negative at plain speed otherwise, within ranges set by upperLimit and
 * lowerLimit. When the SoundSfx pref is 1, the matching clip plays as a one-shot, and it is not
 * replayed until the last clip's length has passed.
 */
using UnityEngine;

public class LiftPlatform : MonoBehaviour {
	
	private Switch_state plsw;
	public float upperLimit;
	public float lowerLimit;
	public GameObject Switch;
	public float speed = 5f;
	/// <summary>
	/// Shared by both sound checks, so either clip's timer blocks the other clip too.
	/// </summary>
	private float startTime;

	public AudioClip openingSound;
	public AudioClip closingSound;

	// Use this for initialization
	void Start () {
		plsw = Switch.GetComponent<Switch_state>();
			
	}

	public bool isStartPlaying()
	{
		// For example, with a 2-second clip started at 10s, this stays true until 12s.
		if(Time.time - startTime >= openingSound.length)
		{
			return false;
		}
		return true;

	}

	public bool isEndPlaying()
	{
		if(Time.time - startTime >= closingSound.length)
		{
			return false;
		}
		return true;
	}

	
	// Update is called once per frame
	void Update () {
		if(plsw.isSwitchPressed == true)
		{
			if(transform.eulerAngles.z >= upperLimit - 1f|| transform.eulerAngles.z <= lowerLimit)
			{
				transform.Rotate(new Vector3(0,0,speed * 4 * Time.deltaTime));

				if(PlayerPrefs.GetInt("SoundSfx") == 1)
				{
					if(!isStartPlaying())
					{
						GetComponent<AudioSource>().PlayOneShot(openingSound);
						// Restarting the timer stops the clip from retriggering every frame while
						// the platform moves.
						startTime = Time.time;
					}
				}
					
			}
		}
		else
		{
			if(transform.eulerAngles.z <= lowerLimit + 1f || transform.eulerAngles.z >= upperLimit)
			{
				transform.Rotate(new Vector3(0,0,-speed * Time.deltaTime));
				
				if(PlayerPrefs.GetInt("SoundSfx") == 1)
				{
					if(!isEndPlaying())
					{
						GetComponent<AudioSource>().PlayOneShot(closingSound);
						startTime = Time.time;
					}
				}
			}
		}
		
	}
}
