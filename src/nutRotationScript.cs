/*
 * Every timeAfterToRotate seconds, turns the object from 0 toward 60 degrees about z at speed
 * degrees per second, then snaps it back to 0 and waits again. A sound plays at the start of each
 * turn when SoundSfx is 1. Gears skip all of this.
 */
using UnityEngine;

public class nutRotationScript : MonoBehaviour {
	//Speed
	public float timeAfterToRotate = 1f;
	public float speed = 20f;


	float moveToAngle{ get; set; }
	float myTime{ get; set; }
	bool startRotating{ get; set; }

    public bool isGear = false;

	// Use this for initialization
	void Start () {
        
		//Initial settings of rotation
		transform.localEulerAngles = Vector3.zero;
		//Angle to move to
		moveToAngle = 60f;
		// The first turn starts one delay after Start.
		myTime = Time.timeSinceLevelLoad + timeAfterToRotate;
	}

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
	{
        if (!isGear) {
            // A delay under 0.1 seconds disables the turning entirely.
            if (timeAfterToRotate < 0.1f)
                return;
            //Starting the rotation if after time
            if (myTime < Time.timeSinceLevelLoad && startRotating == false) {
                startRotating = true;
                if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
                    GetComponent<AudioSource> ().PlayOneShot (nutSound);
                }
            }

            if (startRotating) {

                // The floored angle is compared, so the turn stops once the angle reaches 60 and
                // is then reset to zero.
                if (Mathf.Floor (transform.localEulerAngles.z) < moveToAngle) {
                    transform.Rotate (new Vector3 (0f, 0f, Time.deltaTime * speed));
				} else {
					startRotating = false;
					myTime = Time.timeSinceLevelLoad + timeAfterToRotate;
					transform.localEulerAngles = Vector3.zero;
				}
			}
		}
	}
    public AudioClip nutSound;
}
