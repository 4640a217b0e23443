/*
 * Puts a wagon back to its start pose and physics settings on a level reset, and lets it fall once
 * the player stands in its trigger.
 */
using UnityEngine;

public class DropWagon : MonoBehaviour {

	// Use this for initialization
	Vector3 initPos;
	Vector3 initEular;
	void Start () 
	{
		initPos = transform.position;
		initEular = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Camera.main.GetComponent<ResetScript> ().reset) 
		{
			Debug.Log("Jordan");
			transform.position = initPos;
			transform.eulerAngles = initEular;
			GetComponent<Rigidbody2D>().fixedAngle = false;
			GetComponent<Rigidbody2D>().gravityScale = 5f;
			GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<Rigidbody2D>().isKinematic = true;
		}
		// Runs every frame: once the z angle is 180 or below, the wagon is pinned at 177.66
		// degrees with rotation frozen and gravity reduced to 1.
		if(transform.eulerAngles.z <= 180f)
		{
			transform.eulerAngles= new Vector3(0,0,177.66f);
			GetComponent<Rigidbody2D>().fixedAngle = true;
			GetComponent<Rigidbody2D>().gravityScale = 1f;
		}
	}
	void OnTriggerStay2D(Collider2D abc)
	{
		if(abc.tag == "Player")
		{
			// Turning the body dynamic and disabling the solid collider lets the wagon drop away
			// from under the player.
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<BoxCollider2D>().enabled = false;
		}

	}
}
