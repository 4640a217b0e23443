/*
 * Each frame, moves this object to the laser's hit point from LaserScript, and enables its
 * AudioSource only when SoundSfx is 1 and time scale is exactly 1.
 */
using UnityEngine;
public class LaserHit : MonoBehaviour {
    public GameObject LaserBeam;
    LaserScript ls;
	void Start () {
        ls = LaserBeam.GetComponent<LaserScript>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = ls.hitPos;
        if(PlayerPrefs.GetInt("SoundSfx") == 1 && Time.timeScale == 1)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }
	}
}
