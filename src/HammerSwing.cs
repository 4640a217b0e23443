/*
 * Rotates the transform directly each frame: speed×6 degrees downward with the collider on, and
 * speed degrees back up once z reaches 355, when it is clamped to 354 and the collider turned off.
 * At 270 or below it is clamped to 271 and waits delay seconds. The per-frame steps depend on
 * frame rate; speed 2 gives 12° down and 2° up.
 */
using UnityEngine;

public class HammerSwing : MonoBehaviour {


	public bool goingDown=true;
	public float speed=2f;
	public float delay=1f;
	private float myTime;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (myTime < Time.timeSinceLevelLoad) {
			if (goingDown){
				transform.Rotate (0, 0, speed * 6);
				GetComponent<BoxCollider2D>().enabled=true;
			}
			else
				transform.Rotate (0, 0, -speed);
		}


		if (transform.eulerAngles.z >= 355  ){
			GetComponent<BoxCollider2D>().enabled=false;
			goingDown=false;
			transform.eulerAngles =new Vector3(0, 0, 354);
			
		}
		
		if(transform.eulerAngles.z <= 270 ){
			goingDown=true;
			transform.eulerAngles =new Vector3(0, 0, 271);
			myTime=Time.timeSinceLevelLoad+delay;
		}



	}

}
