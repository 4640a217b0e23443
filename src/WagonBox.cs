/*
 * When an object tagged "Box" collides with this one, hides the sprite found under each child of
 * wagonplat and turns off a BoxCollider2D found under wagonplat.
 */
using UnityEngine;

public class WagonBox : MonoBehaviour {
    public Transform wagonplat;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        
	}

    void OnCollisionEnter2D(Collision2D colb)
    {
        if (colb.gameObject.tag == "Box")
        {
            foreach (Transform child in wagonplat)
            {
                child.GetComponentInChildren<SpriteRenderer>().enabled = false;
                // The loop runs once per child but always targets the first BoxCollider2D found
                // under wagonplat, which can be wagonplat's own.
                wagonplat.GetComponentInChildren<BoxCollider2D>().enabled = false;
            }


        }
    }
}
