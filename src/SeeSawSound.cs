using UnityEngine;

public class SeeSawSound : MonoBehaviour {
    private bool soundPlayed;
    public AudioClip leftSound;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if ((transform.eulerAngles.z > 355f && transform.eulerAngles.z < 360f) || (transform.eulerAngles.z > 0f && transform.eulerAngles.z < 5f))
        {
            if (PlayerPrefs.GetInt("SoundSfx") == 1 && !soundPlayed)
            {
                Debug.Log("SeeSaw Sound is playing");
                soundPlayed = true;
                GetComponent<AudioSource>().PlayOneShot(leftSound);
            }
        }
        else
        {
            soundPlayed=false;
        }
    }
}
