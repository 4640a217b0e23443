/*
 * Toggles this object's sprite and collider every laserTime seconds. totalTime starts at 0, so the
 * first frame hides it; with 2 s it is hidden from 0 to 2 s and shown from 2 to 4 s.
 */
using UnityEngine;

public class LaserAppear : MonoBehaviour {
	float totalTime;
	public float laserTime=2f;
	bool laser;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.timeSinceLevelLoad>=totalTime){
			if(!laser){
				GetComponent<SpriteRenderer>().enabled=false;
				GetComponent<BoxCollider2D>().enabled=false;
				laser=true;
			}
			else{
				GetComponent<SpriteRenderer>().enabled=true;
				GetComponent<BoxCollider2D>().enabled=true;
				laser=false;
			}
			totalTime= Time.timeSinceLevelLoad+laserTime;
		}
	
	}



}
