/*
 * Tilts this object about its z axis toward upperLimit while the linked switch's Switch_state
 * reports pressed, and back toward lowerLimit otherwise. Both sounds share one startTime, so a
 * clip repeats only after the last one's length has passed.
 */
using UnityEngine;


public class RotatePlatformOnSwitch : MonoBehaviour 
{

    public GameObject Switch;
    

    public float upperLimit;
    public float lowerLimit;
    public float speed = 5f;

	Switch_state plsw;

    public AudioClip openingSound;
    public AudioClip closingSound;
    private float startTime = 0;

    void Start()
    {
		plsw = Switch.GetComponent<Switch_state> ();
    }

    public bool isStartPlaying()
    {
        if ((Time.time - startTime) >= openingSound.length)
            return false;

        return true;
    }
    public bool isEndPlaying()
    {
        if ((Time.time - startTime) >= closingSound.length)
            return false;

        return true;
    }
    // Update is called once per frame
    void Update()
    {
		if (plsw.isSwitchPressed) { //up
			// Rotation stops once z reaches upperLimit minus one; with upperLimit 30 it halts at
			// the first frame reading 29 or more.
			if (gameObject.transform.eulerAngles.z <= upperLimit - 1) {
				gameObject.transform.Rotate (0f, 0f, this.speed * Time.deltaTime);
                
                if (PlayerPrefs.GetInt("SoundSfx") == 1 && !isStartPlaying())
                {
                    GetComponent<AudioSource>().PlayOneShot(openingSound);
                    // Restarting the timer here keeps the clip from replaying until its full
                    // length elapses.
                    startTime = Time.time;
                }
            }
		} else { //down

			if (gameObject.transform.eulerAngles.z >= lowerLimit + 1) {
				gameObject.transform.Rotate (0f, 0f, -this.speed * Time.deltaTime);

                if (PlayerPrefs.GetInt("SoundSfx") == 1 && !isEndPlaying())
                {
                    GetComponent<AudioSource>().PlayOneShot(closingSound);
                    startTime = Time.time;
                }
            }
            // eulerAngles.z wraps below zero to near 360 (for example -2 reads 358), so readings
            // from 350 up snap the whole rotation back to zero.
            if (gameObject.transform.eulerAngles.z >= 350)
                gameObject.transform.eulerAngles = Vector3.zero;
		}
    }
}
