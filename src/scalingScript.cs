/*
 * Stretches the object along local x while a switch is pressed and shrinks it back at half speed
 * otherwise, probing ahead with a short rightward ray. Hits are told apart by object name. The
 * pass-through object has its rotation stopped. A spike forces a retreat with a buzz. The lever
 * forces a retreat, marks itself touched, plays its sound and makes the gate's rigidbody
 * non-kinematic. While shrinking and no longer touching, the previously stopped object may rotate
 * again.
 */
using UnityEngine;

public class scalingScript : MonoBehaviour {

    public Transform rayOrigin;
    //For the part to be removed only
    public LayerMask collideWith;

    public Switch_state swStateRef;
    public float moveSpeed = 5f;
    public Rigidbody2D gateRigidBody;
    public string toPassThroughName;
    public string spikeColliderName;
    public string switchName;
    public GameObject Lever;

    Vector3 ogScale;
    /// <summary>
    /// goBackToOg forces shrinking, ignoring the switch, until the scale is within 0.1 of the
    /// original.
    /// </summary>
    bool atOgPlace = true, goBackToOg = false;
    Transform prevObjCollision, currentObjCollision;
    Vector3 prevLocalScale;

    public AudioClip buzzSound;

    // Use this for initialization
    void Start () {
        ogScale = this.transform.localScale;
    }
	
	// Update is called once per frame
	void Update () {

        if (goBackToOg)
        {
            if (Vector3.Distance(transform.localScale, ogScale) < 0.1f)
            {
                goBackToOg = false;
                atOgPlace = true;
            }
            else
            {
                atOgPlace = false;
                // Shrinking uses half the growth rate; e.g. moveSpeed 5 at 60 fps grows about
                // 0.083 per frame and shrinks about 0.042.
                transform.localScale = new Vector3(transform.localScale.x - moveSpeed * Time.deltaTime * 0.5f, transform.localScale.y, transform.localScale.z);
            }
        }
        else if (swStateRef.isSwitchPressed)
        {
            atOgPlace = false;
            transform.localScale = new Vector3(transform.localScale.x + moveSpeed * Time.deltaTime, transform.localScale.y, transform.localScale.z);
        }
        else if (Vector3.Distance(transform.localScale, ogScale) > 0.1f) {
            transform.localScale = new Vector3(transform.localScale.x - moveSpeed * Time.deltaTime*0.5f, transform.localScale.y, transform.localScale.z);
        }

        // The probe is only 0.1 long, so it reacts only to colliders right at rayOrigin.
        RaycastHit2D r = Physics2D.Raycast(rayOrigin.position,Vector2.right,0.1f,collideWith);
        Debug.DrawRay(rayOrigin.position,Vector3.right*0.1f);
        if (r.collider)
        {
            if (r.collider.name.CompareTo(toPassThroughName) == 0)
            {
                // The pass-through object is expected to have a rotationMechScript.
                r.collider.GetComponent<rotationMechScript>().canRotate = false;
                currentObjCollision = r.collider.transform;
            }
            else if (r.collider.name.CompareTo(spikeColliderName) == 0)
            {
                goBackToOg = true;
                
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(buzzSound);
                }
                
            }
            else if (r.collider.name.CompareTo(this.Lever.name) == 0)
            {
                goBackToOg = true;
                r.collider.GetComponent<Switch_state>().isLeverTouched = true;
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    r.collider.GetComponent<AudioSource>().PlayOneShot(r.collider.GetComponent<Switch_state>().leverSound);
                }
                // Letting physics drive the gate's rigidbody.
                gateRigidBody.isKinematic = false;
            }
        }
        else
        {
            // With nothing hit, the check below can restart the object touched last frame.
            currentObjCollision = null;
        }

        // Rotation resumes only when the scale shrank this frame, something was hit last frame,
        // nothing is hit now, and that object has a rotationMechScript.
        if ((transform.localScale.x < prevLocalScale.x) && !object.ReferenceEquals(prevObjCollision, null) && object.ReferenceEquals(currentObjCollision, null) && (prevObjCollision.GetComponent<rotationMechScript>()))
        {
            prevObjCollision.GetComponent<rotationMechScript>().canRotate = true;
        }
        // Stored for comparison in the next frame's check.
        prevObjCollision = currentObjCollision;
        prevLocalScale = this.transform.localScale;
	}
}
