/*
 * Pushes the player or a FlyBox sideways while they stay in the trigger, and keeps the fan's audio
 * tied to the SoundSfx pref and an unpaused game.
 */
using UnityEngine;

public class FanScriptHorizontal : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// force is read once from the Player-tagged object's playerScript, so that object must
		// exist when Start runs.
		force = GameObject.FindGameObjectWithTag ("Player").GetComponent<playerScript> ().custParameters.speedMultiPlyer;
	
	}
	public float speed =50f;
	public float AnimSpeed=1f;
	public float Force_Factor=10f;
	public enum Direction {Left,Right}
	private float force;
	public Direction pushDirection;
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetInt("SoundSfx")==1 && Time.timeScale==1f)
			GetComponent<AudioSource> ().enabled = true;
		else
			GetComponent<AudioSource> ().enabled = false;
	}
	void  OnTriggerStay2D ( Collider2D abc) {
		GetComponent<Animator> ().speed = AnimSpeed;
		// The force per physics step is force × 0.1 × Force_Factor, negated for Left; for example,
		// force 1 with factor 10 gives 1 unit.
		if (abc.tag == "Player" ||abc.tag=="FlyBox") {

			if(pushDirection == Direction.Left)
				abc.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (force * -0.1f * Force_Factor, 0));
			else if(pushDirection == Direction.Right)
				abc.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (force * 0.1f  * Force_Factor , 0));

		} 

	}
}
