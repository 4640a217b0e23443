using UnityEngine;

public class ToppleBox : MonoBehaviour {
    //detect a collider and remove its rigidbody property

    public GameObject box;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



    }

    void OnTriggerStay2D(Collider2D bcol)
    {
        

        box.GetComponent<Rigidbody2D>().fixedAngle = false;
    }

    void OnTriggerExit2D(Collider2D xcol)
    {
        box.GetComponent<Rigidbody2D>().fixedAngle = true;
    }

}
