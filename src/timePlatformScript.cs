/*
 * Makes a platform fall once the player has stood on it for timeAfterPlatformFall seconds, then
 * puts it back after timeAfterplatformShouldAppear more seconds. Each frame, rays cast up from the
 * collider's top edge look for the player. myTimerValue first holds when standing began and later
 * when the fall began; zero means no timer is running.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class timePlatformScript : MonoBehaviour {

	public float timeAfterPlatformFall = 1f,timeAfterplatformShouldAppear = 2f;
	private Vector2 centerOfCollider;
	private Vector2 sizeOfCollider;
	private float myTimerValue;
	private bool startFalling;
	private Vector3 orignalPosition;
	private playerScript pS;
	private bool isPlayerOnPlatform;
	private int numberOfRays = 5;

	void Start () {
		centerOfCollider = GetComponent<BoxCollider2D>().offset;
		sizeOfCollider = GetComponent<BoxCollider2D>().size;
		GetComponent<Rigidbody2D>().isKinematic = true;
		orignalPosition = transform.position;
		pS = GameObject.FindWithTag("Player").GetComponent<playerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!startFalling){
			for(int i = 0; i < numberOfRays ; i++){

			// Spreads numberOfRays points evenly across the scaled top edge; for example, width 2
			// at scale 1 gives x offsets -1, -0.5, 0, 0.5 and 1 from the collider centre.
			float xPt = transform.position.x+(centerOfCollider.x*transform.localScale.x)-(sizeOfCollider.x*0.5f*transform.localScale.x)+(((sizeOfCollider.x*transform.localScale.x)/(numberOfRays-1))*i);
			
			float yPt = transform.position.y+(centerOfCollider.y*transform.localScale.y)+(sizeOfCollider.y*0.5f*transform.localScale.y);
			Debug.DrawRay(new Vector3(xPt,yPt,transform.localPosition.z),Vector3.up);
			RaycastHit2D hit = Physics2D.Raycast(new Vector2(xPt,yPt),Vector2.up,1f,1<<LayerMask.NameToLayer("Player"));
			if(hit && hit.collider.gameObject.tag == "Player"){
				// This stays true until the platform resets, so stepping off after detection does
				// not cancel the fall.
				isPlayerOnPlatform = true;
				break;
			}
			}
		}
		if(isPlayerOnPlatform && !startFalling){
			// Zero marks an unstarted timer, so the first frame with the player aboard records the
			// start time.
			if(compare_float(myTimerValue,0)){
				myTimerValue = Time.timeSinceLevelLoad;
			}
			if((Time.timeSinceLevelLoad-myTimerValue) > timeAfterPlatformFall){
				startFalling = true;
				GetComponent<Rigidbody2D>().isKinematic = false;
				myTimerValue = Time.timeSinceLevelLoad;
			}
		}
		else if(!startFalling){
				myTimerValue = 0;
		}
		if(startFalling){
			if((Time.timeSinceLevelLoad-myTimerValue) > timeAfterplatformShouldAppear){
				isPlayerOnPlatform = false;
			 	startFalling = false;
				GetComponent<Rigidbody2D>().isKinematic = true;
				transform.position = orignalPosition;
				myTimerValue = 0;
			}
		}

	}
	bool compare_float(float f1, float f2){
		float precision = 0.00001f;
		if (((f1 - precision) < f2) &&
			((f1 + precision) > f2))
		{return true;}
		else
		{return false;}
	}
}
