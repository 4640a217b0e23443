/*
 * Pushes overlapping bodies upward by setting their vertical velocity to fanSpeed, and keeps the
 * fan's sound on only while sound is allowed and the game runs at normal speed. The player also
 * gets an animator transition while inside, which is cleared on exit.
 */
using UnityEngine;

public class FanScript : MonoBehaviour {
	Transform player;
	public GameObject LightPlat;
	public float fanSpeed=7.5f;
	public bool playSound = true;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The AudioSource is on only when playSound is set, the SoundSfx pref is 1 and time runs
		// at full speed, so a pause (timeScale 0) silences it.
		if(playSound && PlayerPrefs.GetInt("SoundSfx")==1 && Time.timeScale==1f)
			GetComponent<AudioSource> ().enabled = true;
		else
			GetComponent<AudioSource> ().enabled = false;
	}

	void  OnTriggerStay2D ( Collider2D abc) {

		if (abc.tag == "Light Platform") {

			// A light platform is lifted only while the LightPlat object's LightPlatform reports
			// no stone on it.
			if (LightPlat != null && !LightPlat.GetComponent<LightPlatform>().stoneOnPlatform) {

				abc.gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (abc.gameObject.GetComponent<Rigidbody2D> ().velocity.x, fanSpeed);
			}

		}

		if (abc.tag == "Player" ) {

			abc.gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (abc.gameObject.GetComponent<Rigidbody2D> ().velocity.x, fanSpeed);
			abc.GetComponent<Animator> ().SetInteger ("Transition", 9);

		} else if (abc.tag == "FlyBox") {

			// FlyBox objects rise at half speed, e.g. 7.5 gives 3.75.
			abc.gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (abc.gameObject.GetComponent<Rigidbody2D> ().velocity.x, fanSpeed*0.5f);

		}

		if (abc.tag == "SwingingPlatform") {

			abc.gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (abc.gameObject.GetComponent<Rigidbody2D> ().velocity.x, fanSpeed);
		
		}
		
	}

	/// <summary>
	/// Only the player's Transition is reset to 0 here; the other bodies just keep their last
	/// velocity.
	/// </summary>
	void OnTriggerExit2D( Collider2D abc){
		if (abc.tag == "Player" ) {
		
			abc.GetComponent<Animator> ().SetInteger ("Transition", 0);	
		
		}
	}
}
