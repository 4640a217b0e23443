using UnityEngine;

public class Transparent_R : MonoBehaviour {
    public Transform R;
    bool colli;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (R.position.y < 4.0f)
        {
            GetComponent<BoxCollider2D>().isTrigger = false;
            GetComponent<EdgeCollider2D>().enabled = false;
        }
        else {
            GetComponent<BoxCollider2D>().isTrigger = true;
            GetComponent<EdgeCollider2D>().enabled = true;
        }
    }
}
