/*
 * Plays leftSound as the z angle passes 340–345 degrees and rightSound as it passes 15–20 degrees,
 * only while "SoundSfx" is 1. soundPlayed allows one clip per swing and is cleared when the angle
 * comes back near upright.
 */
using UnityEngine;

public class SwingingPlatformSound : MonoBehaviour {
  	public AudioClip leftSound;
	public AudioClip rightSound;
	private float startTime;
	private bool soundPlayed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// eulerAngles reports 0 to 360, so a tilt of -17 degrees reads as 343 here.
		if(transform.eulerAngles.z > 340)
		{
			if(transform.eulerAngles.z < 345)
			{
				if(PlayerPrefs.GetInt("SoundSfx") == 1 && !soundPlayed)
                {
                    soundPlayed = true;
                    GetComponent<AudioSource>().PlayOneShot(leftSound);
                }
			}
		}
		if(transform.eulerAngles.z > 15)
		{
			if(transform.eulerAngles.z < 20)
			{
				if(PlayerPrefs.GetInt("SoundSfx") == 1 && !soundPlayed)
                {
                    soundPlayed = true;
                    GetComponent<AudioSource>().PlayOneShot(rightSound);
                }
			}
		}

        // Re-arms the sound only in the 0–5 or 355–359 band near upright.
        if((transform.eulerAngles.z > 0 && transform.eulerAngles.z < 5) || (transform.eulerAngles.z > 355 && transform.eulerAngles.z < 359))
        {
            soundPlayed = false;
        }
	}
}
