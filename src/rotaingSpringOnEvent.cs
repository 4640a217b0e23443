/*
 * While the referenced switch is pressed, turns the object toward z = 180 at 100 degrees per
 * second, looping rotateSound. Once within 0.5 of the target it snaps there and disables the
 * springScript on its first child.
 */
using UnityEngine;

public class rotaingSpringOnEvent : MonoBehaviour {

    Vector3 moveAngle = new Vector3(0f, 0f, 180f);
    public Switch_state refSwitchState;
    public AudioClip rotateSound;
    private float startTime;
	// Use this for initialization
	void Start () {

    }

    public bool isStartPlaying()
    {
        if (Time.time - startTime >= rotateSound.length)
            return false;
        return true;
    }

    // Update is called once per frame
    void Update () {
        if (refSwitchState.isSwitchPressed)
        {
            // The distance covers the whole Euler vector, so x and y also count toward the 0.5
            // threshold.
            if (Vector3.Distance(transform.eulerAngles, moveAngle) < 0.5f)
            {
                transform.eulerAngles = moveAngle;
                transform.GetChild(0).GetComponent<springScript>().enabled = false;
            }
            else
            {
                // Euler values move linearly toward the target, capped at 100 * deltaTime per
                // frame.
                transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, moveAngle, 100 * Time.deltaTime);
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    // Restarts the clip only after the previous one has played its full length.
                    if (!isStartPlaying())
                    {
                        GetComponent<AudioSource>().PlayOneShot(rotateSound);
                        startTime = Time.time;
                    }
                }
            }
        }
	}
}
