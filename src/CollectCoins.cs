using UnityEngine;

// On each orb (tag "Star") and main star (tag "MainStar"); ResetScript puts them back.
public class CollectCoins : MonoBehaviour {

	private GameManagerScript gmRef;

	void Start () {
		gmRef = Camera.main.GetComponent<GameManagerScript> ();
	}

	void OnTriggerEnter2D (Collider2D abc) {
		if (!abc.CompareTag ("Player")) {
			return;
		}
		if (gameObject.tag == "Star") {
			gmRef.setScore (false);
			GetComponent<SpriteRenderer> ().color = new Vector4 (1f, 1f, 1f, 0f);
			GetComponent<CircleCollider2D> ().enabled = false;
			gameObject.tag = "CollectedStar";
		} else if (gameObject.tag == "MainStar") {
			gmRef.setScore (true);
			gmRef.startCollected (gameObject);
			gmRef.setTransformActive (gmRef.getStarsLocation ());
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<CircleCollider2D> ().enabled = false;
			gameObject.tag = "CollectedMainStar";
		}
	}
}
