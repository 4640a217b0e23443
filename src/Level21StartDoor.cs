/*
 * Plays the door sound once each time its z rotation drops below 55 degrees. The one-shot latch
 * rearms only while the angle is between 58 and 60 degrees.
 */
using UnityEngine;

public class Level21StartDoor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	private bool playSound;
	private bool playOnce;
	// Update is called once per frame
	void Update () {

		if (transform.localEulerAngles.z < 60)
		{
			if (transform.localEulerAngles.z > 58)
			{
				playSound = false;
				playOnce = false;
			}
		}

		if (transform.localEulerAngles.z < 55)
		{
			playSound = true;
		}
		if (playSound && playOnce == false)
		{
			playOnce = true;
			if (PlayerPrefs.GetInt("SoundSfx") == 1)
			{
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
