/*
 * Swings a rigidbody between about 271° and 354° of z with torque. Past 355 it freezes kinematic
 * at 354 for 0.5 s, then lifts with torque -1 until 270 or below, freezes at 271 for delay
 * seconds, then drives down with torque 9.
 */
using UnityEngine;

public class HammerHinge : MonoBehaviour {
	public bool goingDown=true;
	public float speed=2f;
	public float delay=1f;
	private float myTime;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// myTime starts at 0, so torque applies from the first frame.
		if (myTime < Time.timeSinceLevelLoad) {

			GetComponent<Rigidbody2D>().isKinematic=false;

			if (goingDown){
				GetComponent<Rigidbody2D>().AddTorque(9f);
			}else
				GetComponent<Rigidbody2D>().AddTorque(-1f);
		}


		if (transform.eulerAngles.z >= 355  ){
			goingDown=false;
			transform.eulerAngles =new Vector3(0, 0, 354);
			GetComponent<Rigidbody2D>().isKinematic=true;
			myTime=Time.timeSinceLevelLoad+0.5f;
			
		}
		
		if(transform.eulerAngles.z <= 270 ){
			goingDown=true;
			GetComponent<Rigidbody2D>().isKinematic=true;
			transform.eulerAngles =new Vector3(0, 0, 271);
			myTime=Time.timeSinceLevelLoad+delay;
		}



	}

}
