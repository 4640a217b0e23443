using UnityEngine;

public class FistBlockPush : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnTriggerStay2D ( Collider2D abc) {

		if (abc.gameObject.tag == "FlyBox") { 


			abc.gameObject.GetComponent<Rigidbody2D> ().velocity =new Vector2(25f,abc.gameObject.GetComponent<Rigidbody2D>().velocity.y);
			Debug.Log ("Block punched");
		} 

	}
}
