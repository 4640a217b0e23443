/*
 * Acts as a pressure switch or lever that reacts to colliders on the chosen layers. While such a
 * collider stays inside, isSwitchPressed is true, SwitchTop slides toward endPoint, and a Lever is
 * flagged so that Update turns it to the marker angle. On exit a non-sticky switch clears
 * isSwitchPressed and snaps SwitchTop back to initPos; a sticky one stays pressed. On enter,
 * sounds play only when "SoundSfx" is 1.
 */
using UnityEngine;

public class Switch_state : MonoBehaviour {
    public bool isSticky;

    public LayerMask layers;

    [HideInInspector]
    public bool isSwitchPressed=false;

    public GameObject SwitchTop;
    [HideInInspector]
    public Vector3 initPos;
    Vector3 endPos;

    public Transform endPoint;

    /// <summary>
    /// Rest angle for the lever: z = 340 degrees.
    /// </summary>
    Vector3 marker = new Vector3(0,0,340);

    public GameObject Lever;
    public bool isLeverTouched=false;

    public AudioClip leverSound;
    public AudioClip switchSound;

    // Use this for initialization
    void Start () {
        // Positions are cached only when SwitchTop is set, and endPoint must then be assigned too.
        if(SwitchTop)
        {
            initPos = SwitchTop.transform.position;
            endPos = endPoint.transform.position;
        }
    }
	
	// Update is called once per frame
	void Update () {

        if (isLeverTouched)
        {
            // Turns clockwise at 125 degrees per second; from z 0 it wraps to 359 and counts down
            // until within 5 of the marker, around 345, then snaps to it.
            if (Vector3.Distance(Lever.transform.eulerAngles, marker) > 5)
            {
                Lever.transform.Rotate(new Vector3(0f, 0f, -Time.deltaTime * 125f));
            }
            else
            {
                Lever.transform.eulerAngles = marker;
            }
        }
    }

	void OnTriggerEnter2D(Collider2D abc)
	{
		// Layer bit test: a collider on layer 8 gives 1 << 8 = 256 and counts only if that bit is
		// set in layers.
		int playerLayer = 1 << abc.gameObject.layer;
		if ((layers.value & playerLayer) > 0)
		{
		    if(Lever && isSticky)
            {
                // isLeverTouched stays true once set, so a sticky lever plays its sound on the
                // first touch only.
                if (!isLeverTouched)
                {
                    if (PlayerPrefs.GetInt("SoundSfx") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(leverSound);
                    }
                    isLeverTouched = true;
                }
            }


            if(SwitchTop)
            {
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    GetComponent<AudioSource>().PlayOneShot(switchSound);
                }
            }
        }
	}

    void OnTriggerStay2D(Collider2D abc) {
        int playerLayer = 1 << abc.gameObject.layer;
        if ((layers.value & playerLayer) > 0)
        {
            isSwitchPressed = true;

            if (SwitchTop)
            {
                // Slides at 5 units per second and snaps onto endPos once within 0.1.
                if (Vector3.Distance(SwitchTop.transform.position, endPos) > 0.1f)
                {
                    
                    Vector3 dir = endPos - SwitchTop.transform.position;
                    dir.Normalize();
                    SwitchTop.transform.Translate(dir.x * 5 * Time.deltaTime, dir.y * 5 * Time.deltaTime, dir.z * 5 * Time.deltaTime, Space.World);
                }
                
                else
                {
                    SwitchTop.transform.position = endPos;
                }
               
            }

            // Non-sticky levers are flagged here without a sound, and nothing in this class clears
            // the flag.
            if(Lever)
            {
                isLeverTouched = true;
            }
        }


    }

    void OnTriggerExit2D(Collider2D abc)
    {
        // A sticky switch ignores exits and stays pressed.
        if (!isSticky)
        {
            int playerLayer = 1 << abc.gameObject.layer;
            if ((layers.value & playerLayer) > 0)
            {
                isSwitchPressed = false;
                if (SwitchTop)
                {
                    SwitchTop.transform.position = initPos;
                }
            }
        }

    }
}
