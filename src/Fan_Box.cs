/*
 * Turns off this fan's first box collider and its spray emission while Box sits strictly between
 * the left and right markers on x, and turns both back on otherwise.
 */
using UnityEngine;

public class Fan_Box : MonoBehaviour {
	BoxCollider2D[] myColliders;
	public GameObject Box;
	public Transform left;
	public Transform right;

	public GameObject spray;

	// Use this for initialization
	void Start () {
		myColliders=transform.gameObject.GetComponents<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Box.transform.position.x>left.position.x && Box.transform.position.x<right.position.x){
			
			// Index 0 is the first BoxCollider2D returned by GetComponents, so the order of
			// components matters.
			myColliders[0].enabled=false;



			spray.GetComponent<ParticleSystem>().enableEmission=false;
		}else{
			myColliders[0].enabled=true;

			spray.GetComponent<ParticleSystem>().enableEmission=true;

		}
	
	}
}
