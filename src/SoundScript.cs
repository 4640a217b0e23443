using UnityEngine;

public class SoundScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(PlayerPrefs.GetInt("SoundSfx") == 1 && Time.timeScale == 1)
            GetComponent<AudioSource>().enabled = true;
        else
            GetComponent<AudioSource>().enabled = false;
    }
}
