/*
 * While the player stays in this trigger and the referenced mechanism is not moving, checks
 * whether its right platform is tilted. If so, turns off both platform colliders and sets the
 * mechanism's move flag.
 */
using UnityEngine;

public class Level55LastMechScript : MonoBehaviour
{
    public fekdeKachareKeDabbeMaiScript refFekDe;
    bool move;
    Vector3 threeSixtyAngle = new Vector3(0, 0, 360);
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag.CompareTo("Player") == 0)
        {
            if (refFekDe.move == false)
            {
                // Euler angles wrap around, so an untilted platform can read near 0 or near 360 on
                // z. Both cases are excluded with a 0.5 margin.
                if (Vector3.Distance(refFekDe.rightPlatform.eulerAngles, Vector3.zero) > 0.5f && Vector3.Distance(refFekDe.rightPlatform.eulerAngles, threeSixtyAngle) > 0.5f)
                {
                    Debug.Log("hey kai faltuGiri");
                    refFekDe.leftPlatform.GetComponent<BoxCollider2D>().enabled = false;
                    refFekDe.rightPlatform.GetComponent<BoxCollider2D>().enabled = false;
                    refFekDe.move = true;

                }
            }

        }
    }
}
