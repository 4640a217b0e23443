/*
 * Switches which of two objects is active every timeAfterSwitch seconds, starting with first shown
 * and second hidden. myTime holds the next switch moment in level time. Each switch flips both
 * objects and plays flipSound when "SoundSfx" is 1.
 */
using UnityEngine;

public class UpDownActDecScript : MonoBehaviour {

    public GameObject first;
    public GameObject second;

    public float timeAfterSwitch;
    float myTime;
    public AudioClip flipSound;

    // Use this for initialization
    void Start () {
        first.SetActive(true);
        second.SetActive(false);
        myTime = Time.timeSinceLevelLoad + timeAfterSwitch;
    }
	
	// Update is called once per frame
	void Update () {
        if(myTime < Time.timeSinceLevelLoad)
        {
            // Flips each object's current state, so the pair keeps alternating: with
            // timeAfterSwitch 2 the switches fall just after 2 s, 4 s and so on.
            first.SetActive(!first.activeInHierarchy);
            second.SetActive(!second.activeInHierarchy);

            // Counted from the frame of the switch, so any late frame pushes later switches back.
            myTime = Time.timeSinceLevelLoad + timeAfterSwitch;
            if (PlayerPrefs.GetInt("SoundSfx") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(flipSound);
            }
        }
	}
}
