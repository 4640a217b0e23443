using UnityEngine;

// object behind camera are destroyed
public class RemoveBlock : MonoBehaviour {
	public Transform marker;	// Reference of camera

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (this.transform.position.x > marker.position.x)	// if the block position is behind camera position then destroy it.
		{
			Destroy (this.gameObject);
		}
	
	}
}
