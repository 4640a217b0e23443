using UnityEngine;

// Keeps the main camera on the player in x and y; disabled, the camera stays where it is.
public class CameraFollow : MonoBehaviour {

	private Transform player;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void LateUpdate () {
		transform.position = new Vector3 (player.position.x, player.position.y, transform.position.z);
	}
}
