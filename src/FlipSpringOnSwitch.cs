/*
 * While the linked switch is pressed, turns this object clockwise, snaps angles in the 180–350
 * band to 180, and plays rotateSound without overlapping it; when released it snaps back to zero.
 */
using UnityEngine;

public class FlipSpringOnSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {

		swtch = Switch.GetComponent<Switch_state> ();
	
	}


	private float startTime;
	public GameObject Switch;
	private Switch_state swtch;
	public float rotateBy = 5f;

	public AudioClip rotateSound;

	// Update is called once per frame
	void Update () {
		if(swtch.isSwitchPressed){
			
			transform.Rotate(Vector3.forward*-rotateBy*Time.deltaTime);
			// From zero, z wraps to about 359.9 and counts down; once it reaches 350 or below it
			// is set to 180.
			if(transform.eulerAngles.z>=180 && transform.eulerAngles.z<=350)
				transform.eulerAngles = new Vector3(0,0,180);
			// In the 0–180 band the rotation is applied a second time, doubling the turn speed.
			if(transform.eulerAngles.z>=0 && transform.eulerAngles.z<=180){
				transform.Rotate(Vector3.forward*-rotateBy*Time.deltaTime);
				if(PlayerPrefs.GetInt("SoundSfx")==1 && !isStartPlaying()){
					GetComponent<AudioSource>().PlayOneShot(rotateSound);
					startTime = Time.time;
				}
			}
		}
		else{
			transform.eulerAngles = Vector3.zero;
		}
	
	}

	public bool isStartPlaying(){
		
		// The clip counts as playing until its length has passed since startTime.
		if(Time.time-startTime >= rotateSound.length)
			return false;
		return true;
	}
}
