using UnityEngine;

public class FlameDestroyer : MonoBehaviour {
	public LayerMask layer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionStay2D(Collision2D abc){
		if ((layer.value & (1<<abc.gameObject.layer)) > 0){
			
			DestroyObject(gameObject);
		}
	}

}
