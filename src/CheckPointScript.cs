using UnityEngine;

// Sets where ResetScript respawns the player, the first time the player reaches it.
public class CheckPointScript : MonoBehaviour {

	public int sector;
	private bool reached;

	void OnTriggerEnter2D (Collider2D abc) {
		if (!reached && abc.CompareTag ("Player")) {
			reached = true;
			ResetScript resetRef = Camera.main.GetComponent<ResetScript> ();
			resetRef.checkPointReached = true;
			resetRef.checkPointPos = transform.position;
			resetRef.sector = sector;
			if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
				abc.GetComponent<AudioSource> ().PlayOneShot (abc.GetComponent<playerScript> ().checkPointSound);
			}
		}
	}
}
