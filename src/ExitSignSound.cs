/*
 * Plays one of four clips chosen by index when the SoundSfx preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitSignSound : MonoBehaviour {

	public AudioClip Sound1;
	public AudioClip Sound2;
	public AudioClip Sound3;
	public AudioClip Sound4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Indexes 0 to 3 map to Sound1 to Sound4; 4 and any other value play nothing.
	/// </summary>
	public void PLayExitSound(int soundNo)
	{
		if(PlayerPrefs.GetInt("SoundSfx")==1){
			switch(soundNo)
			{
			case 0:
				GetComponent<AudioSource> ().PlayOneShot(Sound1);
				break;
			case 1:
				GetComponent<AudioSource> ().PlayOneShot(Sound2);
				break;
			case 2:
				GetComponent<AudioSource> ().PlayOneShot(Sound3);
				break;
			case 3:
				GetComponent<AudioSource> ().PlayOneShot(Sound4);
				break;
			case 4:
				break;
			}
		}
	}
}
