/*
 * Reveals hidden child sprites when the player collides while this object is low. Update hides
 * every child SpriteRenderer whenever the main camera's ResetScript reports reset, and sets isLow
 * below y = 3.7. A Player collision while low shows all children.
 */
using UnityEngine;

public class Transparent : MonoBehaviour {


    /// <summary>
    /// Set in Update, so a collision reads the height from the latest frame.
    /// </summary>
    bool isLow = false;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Camera.main.GetComponent<ResetScript>().reset == true)
        {
           // Every child must carry a SpriteRenderer.
           for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        
      
        if (transform.position.y < 3.7f)
            isLow = true;
        else
            isLow = false;

    }

    void OnCollisionEnter2D(Collision2D abc)
    {
        if(isLow == true && abc.gameObject.tag == "Player")
        {
            // The first child stands in for all of them, so the sound plays only on the first
            // reveal after a hide.
            if (transform.GetChild(0).GetComponent<SpriteRenderer>().enabled== false)
            {
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                    GetComponent<AudioSource>().Play();

            }
            
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<SpriteRenderer>().enabled =true;
            }

        }
           
    }
}
