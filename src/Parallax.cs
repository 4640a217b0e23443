using UnityEngine;

// Background parallaz effect.
public class Parallax : MonoBehaviour
{
	public float xScale = 10;	//xScale = Xbackground speed / xPlayer speed

	private Transform playerPosition;	// PlayerPosition
	private GameObject bound;	//CameraBound
	
	private Vector2 sizeCol;	//CameraBound collider size
	private Vector2 cenCol;	//CameraBound collider centre
	
	private float limit_l,limit_r,limit_u,limit_d;	//Limits of the camerabound
	
	// Use this for initialization
	void Start ()
	{
		playerPosition = GameObject.FindGameObjectWithTag ("Player").transform;
	
		bound = GameObject.FindGameObjectWithTag ("CameraBound");
		sizeCol = bound.GetComponent <BoxCollider2D> ().size;
		cenCol = bound.GetComponent <BoxCollider2D> ().offset;
		
		limit_l = cenCol.x - (sizeCol.x * 0.5f);
		limit_r = cenCol.x + (sizeCol.x * 0.5f);
		limit_u = cenCol.y + (sizeCol.y * 0.5f);
		limit_d = cenCol.y - (sizeCol.y * 0.5f);
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (playerPosition)	//Confirm player existance so that it doesnt break after losing the game
		{
			this.transform.position = new Vector3 (
				playerPosition.position.x * xScale / (limit_r - limit_l) + (limit_l + limit_r),
				playerPosition.position.y,				// y-axis move same as the player.
				transform.position.z);	
		}
	}
}
