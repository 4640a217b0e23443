/*
 * Moves a flame at a fixed velocity and removes it after 8 seconds or when it touches a layer in
 * toDetectLayer, flagging a reset on the main camera if that was the player.
 */
using UnityEngine;

public class FlameMovingScript : MonoBehaviour {

	public LayerMask toDetectLayer{get;set;}
	public Vector3 throwerAngle{get;set;}
	public float speed{get;set;}
	private Rigidbody2D myRigidBody;
	private Vector2 speedDir;

	// Use this for initialization
	void Start () {

		myRigidBody=GetComponent<Rigidbody2D> ();
		// speed and throwerAngle must be set before Start, because speedDir is computed from them
		// only once here.
		speedDir=new Vector2(speed*throwerAngle.x,speed*throwerAngle.y);

		Destroy (gameObject, 8f);

	}
	
	// Update is called once per frame
	void Update () {

		myRigidBody.velocity=speedDir;
	
	}

	void OnTriggerStay2D(Collider2D abc){

		if ((toDetectLayer.value & (1<<abc.gameObject.layer)) > 0){


			if(abc.CompareTag("Player")){
				Camera.main.GetComponent<ResetScript>().reset=true;
			}
			Destroy(gameObject);
		}
	}



}
