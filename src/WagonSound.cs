/*
 * Ties the wagon's audio pitch to its speed and starts the sound when it moves, if the SoundSfx
 * preference is 1.
 */
using UnityEngine;

public class WagonSound : MonoBehaviour {

	float customPitch;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Below 0.1 the last pitch is kept and above 5 it is capped, so speed 7 plays at pitch 5
		// and speed 2 at pitch 2.
		if (gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 0.1f) {
			customPitch = gameObject.GetComponent<Rigidbody2D>().velocity.magnitude;
	
		}
		if (gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 5f) {
			customPitch = 5f;
		}
		gameObject.GetComponent<AudioSource>().pitch = customPitch;
		if (!gameObject.GetComponent<AudioSource>().isPlaying) 
		{
			if (gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude > 0.1f && PlayerPrefs.GetInt ("SoundSfx") == 1) {
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}
}
