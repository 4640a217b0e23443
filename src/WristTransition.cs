/*
 * Once the object passes transitionPt on x it turns on camera shake and swaps its polygon collider
 * for its box collider; within 0.1 units of endPt it is destroyed.
 */
using UnityEngine;

public class WristTransition : MonoBehaviour {

	// Use this for initialization
	public Transform transitionPt;
	public Transform endPt;
	GameObject cam;
	CameraShake cs;
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		cs = cam.GetComponent<CameraShake>();
	}
	
	// Update is called once per frame
	void Update () {
		if( transform.position.x > transitionPt.position.x )
		{
			// Only ever set to true here; this class never turns the shake off.
			cs.shakeCamera = true;
			GetComponent<PolygonCollider2D>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = true;
		}
		else{
			GetComponent<PolygonCollider2D>().enabled = true;
			GetComponent<BoxCollider2D>().enabled = false;
		}
		if( Vector3.Distance(transform.position,endPt.position) <= 0.1f )
		{
			Destroy(gameObject);
		}
	}
}
