/*
 * When a collider tagged "Plane" enters, turns the plane's PlaneMove and Animator on or off to
 * match value and sets its AudioSource volume to 1 or 0. Start caches PlaneMove from Plane, so
 * Plane must be assigned.
 */
using UnityEngine;

public class ToggleScript : MonoBehaviour {

    PlaneMove pm;


    
    public GameObject Plane;
    public bool value;

    // Use this for initialization
    void Start () {

        pm = Plane.GetComponent<PlaneMove>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D abc)
    {
        // Only the entering collider's tag is checked; the changes always go to the Plane field's
        // object.
        if(abc.tag == "Plane")
        {
            

            pm.enabled = value;
            Plane.GetComponent<Animator>().enabled = value;

            if(value)
            {
                Plane.GetComponent<AudioSource>().volume = 1;
            }
            else
            {
                Plane.GetComponent<AudioSource>().volume = 0;
            }
        }
    }
}
