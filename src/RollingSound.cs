using UnityEngine;

public class RollingSound : MonoBehaviour {
    public AudioClip rollSound;
    private float startTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Mathf.Abs(GetComponent<Rigidbody2D>().angularVelocity) > 50f)
        {
            Debug.Log("Angular velocity : " + GetComponent<Rigidbody2D>().angularVelocity);
            if (PlayerPrefs.GetInt("SoundSfx") == 1)
            {
                if (!isStartPlaying())
                {
                    GetComponent<AudioSource>().PlayOneShot(rollSound);
                    startTime = Time.time;
                }
            }
        }
	}

    public bool isStartPlaying()
    {
        if (Time.time - startTime >= rollSound.length / GetComponent<AudioSource>().pitch)
        {
            return false;
        }
        return true;
    }
}
