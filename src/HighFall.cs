/*
 * A fall zone for the player: entering plays highFallSound, staying sets Transition to 2 each
 * physics step, and leaving stops the player's audio and plays highFallEndSound. The sounds play
 * only when SoundSfx is 1.
 */
using UnityEngine;

public class HighFall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnTriggerStay2D ( Collider2D abc) {
		if (abc.tag == "Player") {
			
			abc.GetComponent<Animator> ().SetInteger ("Transition", 2);
			
		} 
		
	}

	void  OnTriggerEnter2D ( Collider2D abc) {
		if (abc.tag == "Player" && PlayerPrefs.GetInt("SoundSfx")==1) {
			
			abc.GetComponent<AudioSource> ().PlayOneShot(abc.GetComponent<playerScript> ().highFallSound);
			
		} 
		
	}

	/// <summary>
	/// Transition is not reset here, so the player's own animation logic has to leave state 2.
	/// </summary>
	void OnTriggerExit2D( Collider2D abc){
		if (abc.tag == "Player" && PlayerPrefs.GetInt("SoundSfx")==1) {
			
			abc.GetComponent<AudioSource> ().Stop();
			abc.GetComponent<AudioSource> ().PlayOneShot(abc.GetComponent<playerScript> ().highFallEndSound);
			
		}
	}
}
