using UnityEngine;

public class MovePlatformVelocity : MonoBehaviour
{
	// Use this for initialization

	Vector3 initPos;
	Vector3 finalPos;
	public float speed = 5.0f;
	bool right = true;
	public Transform endPoint;
	public int numberOfRays = 6; // where to place rays on collider
	GameObject player;

	bool playerOnPlatform= false; //if player on platform we need to move it with the platform
	Vector2 sizeOfCollider;
	Vector2 centerOfCollider;
	Vector3 oldPosition; // if player is on platform then move the player along with it with the delta distance of the platform

	void Start ()
	{
		initPos = transform.position;
		oldPosition = transform.position;

		finalPos = endPoint.position;
		player = GameObject.FindWithTag ("Player");
		BoxCollider2D b = GetComponent<BoxCollider2D> ();
		sizeOfCollider = new Vector2 (b.size.x * transform.localScale.x, b.size.y);
		centerOfCollider = b.offset;

	}
	
	// Update is called once per frame
	void Update ()
	{
		bool found = false;
		for (int i = 0; i < numberOfRays; i++) {
			float posX = transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f + ((sizeOfCollider.x) / (numberOfRays - 1)) * i;
			float posY = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y;

			Debug.DrawRay (new Vector3 (posX, posY, transform.localPosition.z), Vector3.up);
			RaycastHit2D rh = Physics2D.Raycast (new Vector2 (posX, posY), Vector2.up, 0.5f, 1 << LayerMask.NameToLayer ("Player"));
			if (rh && rh.collider.gameObject.tag == "Player") {
				found= true;
				playerOnPlatform= true;
			}
		}
		if (!found) {
			playerOnPlatform= false;
		}

		if (right) { 
			if (Vector3.Distance (transform.position, finalPos) > speed * 0.02f) {

				Vector3 dir = (finalPos - transform.position);
				dir.Normalize ();
				GetComponent<Rigidbody2D>().velocity = dir * speed;

			} else {
				transform.position = finalPos;
				right = false;
			}
		} else {
			if (Vector3.Distance (transform.position, initPos) > speed * 0.02f) {
				
				Vector3 dir = (initPos - transform.position);
				dir.Normalize ();
				GetComponent<Rigidbody2D>().velocity = dir * speed;

			} else {
				transform.position = initPos;
				right = true;
			}
		}

		if (playerOnPlatform)
		{
			// if player on platform then move it with the platform while it's moving
			Vector3 delta =oldPosition - transform.position;
			player.transform.position = new Vector3(player.transform.position.x - delta.x, player.transform.position.y - delta.y, player.transform.position.z);
		}
	}

	void LateUpdate(){
		oldPosition = transform.position;
	}
}
