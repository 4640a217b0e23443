using UnityEngine;

public class PlaneMove : MonoBehaviour
{
	public GameObject[] pathPoint;

	Vector2 sizeOfCollider;
	Vector2 centerOfCollider;
	
	GameObject player;
	int pointer = 0;
	bool playerOnPlatform = false;

	Vector3 oldPosition;
	Vector3 startPosition;
	
	public Switch_state switchState;
	public float speed = 10f;
	public int numberOfRays = 6;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindWithTag ("Player");
		oldPosition = transform.position;
		startPosition = transform.position;
		
		BoxCollider2D myCollider = GetComponent <BoxCollider2D> ();
		sizeOfCollider = new Vector2 (myCollider.size.x * transform.localScale.x, myCollider.size.y);
		centerOfCollider = myCollider.offset;
	}

	// Update is called once per frame
	void Update ()
	{
		if (switchState.isSwitchPressed) 					/// Traversing between 2 point on switch pressed
		{		
			if (Vector3.Distance (transform.position, pathPoint [pointer].transform.position) > 0.5f) 
			{
				transform.position = Vector3.MoveTowards (transform.position, pathPoint [pointer].transform.position, speed * Time.deltaTime);
			}
			else
			{
				pointer++;
				if (pointer >= pathPoint.Length) 
				{
					pointer = 0;
				}
			}

			bool playerIsOn = false;
			for (int iter = 0; iter < numberOfRays; iter++)					// Creating rays to check collision with Player's lower part
			{																// of the body
				float x = transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f + (sizeOfCollider.x/(numberOfRays - 1)) * iter;
				float y = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y;
				Debug.DrawRay (new Vector3 (x, y, transform.localPosition.z), Vector3.up);
				RaycastHit2D hit = Physics2D.Raycast (new Vector2 (x, y), Vector2.up, 0.5f,1<<LayerMask.NameToLayer("Player"));
				if (hit && hit.collider.gameObject.tag == "Player") 
				{
					playerOnPlatform = true;
					playerIsOn = true;
					iter = numberOfRays;
				}
			}

			// Moving the player manually by copying the same motion as this platform.
			if (playerOnPlatform) 
			{
				Vector3 changeInPositionPlatform = oldPosition - transform.position;
				player.transform.position = new Vector3 (player.transform.position.x - changeInPositionPlatform.x, player.transform.position.y - changeInPositionPlatform.y, player.transform.position.z);
			}
			if(!playerIsOn)
			{
				playerOnPlatform = false;
			}
		} 
		else                                        // If switch is off then return on start position
		{
			transform.position = startPosition;
			pointer = 0;
		}
	}

	void LateUpdate () 
	{
		oldPosition = transform.position;
	}
}
