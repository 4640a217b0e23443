/*
 * Raises the static eventHappend with false when a collider named Tyre enters, also stopping the
 * tyre's parent and flagging a wagon-death reset on the main camera, or with true when the Player
 * enters while detectPlayer is set.
 */
using UnityEngine;

public class WagonDetectScript : MonoBehaviour {

    public delegate void nelChking(bool isFirst);

    public static event nelChking eventHappend;

    public bool detectPlayer;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.CompareTo("Tyre") == 0)
        {
            Debug.Log("WagonDetect on trigger");
            eventHappend(false);
            other.transform.parent.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            Camera.main.GetComponent<ResetScript>().reset = true;
            Camera.main.GetComponent<ResetScript>().isDeathByWagon = true;
        }

        if (other.CompareTag("Player") && detectPlayer)
        {
            eventHappend(true);
        }
       
    }


    void OnCollisionStay2D(Collision2D other)
    {

        // Lowers gravity to 1 while resting on the object named TreadMill Real 3, only if it was
        // above 1.
        if (other.gameObject.name.CompareTo("TreadMill Real 3") == 0 && (gameObject.GetComponent<Rigidbody2D>().gravityScale > 1))
        {
            Debug.Log("tradmill real " + other.gameObject.name.CompareTo("TreadMill Real 3"));
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
