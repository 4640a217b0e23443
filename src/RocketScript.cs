using UnityEngine;

public class RocketScript : MonoBehaviour {

    public float forceAdded = 5000f;

	// Use this for initialization
	void Start () {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Mathf.Cos(Mathf.Deg2Rad * 15), Mathf.Sin(Mathf.Deg2Rad * 15)) * forceAdded);
	}
	
	// Update is called once per frame
	void Update () {
        Vector2 v = GetComponent<Rigidbody2D>().velocity;
        float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
