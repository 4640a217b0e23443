/*
 * Shuttles a platform horizontally at 5 units per second between its start position and
 * endPointMarker, pausing timeAfterWhichPlatfromShouldMove seconds at each end. Index 0 means
 * heading to the end point and 1 means heading back. Coming within 0.1 of the target stops the
 * body and sets totalTime to the next departure time.
 */
using UnityEngine;

public class MovePlatformByVelocity : MonoBehaviour {

public Transform endPointMarker;
private Vector3 initPoint;
private Vector3 endPoint;
public float totalTime;
	int index =0;
public float timeAfterWhichPlatfromShouldMove  = 1.0f;
	void Start () {
	initPoint = transform.position;
	endPoint = endPointMarker.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(index == 0){
		// Velocity is purely horizontal, so the end point must share the start's height for the
		// platform to get within 0.1 of it.
		if(Vector3.Distance(transform.position,endPoint )< 0.1f){
				totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;

					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					index = 1;

			}
		}else if(index == 1){
			if(Vector3.Distance(transform.position,initPoint )< 0.1f) {
				index = 0;
				totalTime = Time.timeSinceLevelLoad + timeAfterWhichPlatfromShouldMove;
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				}
		}
		if(Time.timeSinceLevelLoad > totalTime ){
			if(index == 0){
				

					GetComponent<Rigidbody2D>().velocity = new Vector2(5.0f,0.0f);
				
		}else if(index ==1){
				
					GetComponent<Rigidbody2D>().velocity = new Vector2(-5.0f,0.0f);
				
			}
		}

	}
}
