/*
 * Turns a clock part in short ticks once an object on one of the chosen layers enters its trigger,
 * and undoes everything while the camera's ResetScript signals a reset. On a trigger, abc_c moves
 * to the marker, the clock_c visuals and collider switch on, and a tick coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class Lock_Clock : MonoBehaviour
{
    public float rotateBy = 50.0f; float totalTime;
    bool startRotating = false;
    public LayerMask layers;
    public GameObject abc_c;
    public GameObject clock_c; public bool screwElement;

    public Transform marker;
    Vector3 c_pos;

    public AudioClip tick1;
    void Start()
    {
        c_pos = abc_c.transform.position;
    }
    void Update()
    {
        // This is checked every frame. While reset stays true, rotation is zeroed, any running
        // tick coroutine stops, abc_c returns to its Start position and clock_c is hidden.
        if (Camera.main.GetComponent<ResetScript>().reset)
        {
            startRotating = false;
            StopAllCoroutines();
            abc_c.transform.position = c_pos;
            GetComponent<Rigidbody2D>().angularVelocity = 0.0f;
            transform.eulerAngles = Vector3.zero;

            if (screwElement)
            {
                for (int i = 0; i < clock_c.transform.childCount; i++)
                {
                    clock_c.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            else
            {
                clock_c.GetComponent<MeshRenderer>().enabled = false;
            }
            clock_c.GetComponent<BoxCollider2D>().enabled = false;

        }

    }

    IEnumerator QuaretiaStartRotating()
    {

        while (startRotating)
        {
            // Each cycle spins at rotateBy degrees per second for 0.1 s and then stops for 0.5 s,
            // giving one tick every 0.6 s. With 50, each tick turns roughly 5 degrees.
            GetComponent<Rigidbody2D>().angularVelocity = rotateBy;

            if (PlayerPrefs.GetInt("SoundSfx") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(tick1);

            }
            yield return new WaitForSeconds(0.1f);
            GetComponent<Rigidbody2D>().angularVelocity = 0.0f;
            yield return new WaitForSeconds(0.5f);

        }

    }
    void FixedUpdate()
    {

    }

    void OnTriggerEnter2D(Collider2D abc)
    {
        // Layer-mask test: an object on layer 8 gives j = 256, which passes only if bit 8 is set
        // in layers.
        int j = 1 << abc.gameObject.layer;
        if ((layers.value & j) > 0)
        {
            // A second trigger while ticking changes nothing, so only one coroutine runs.
            if (!startRotating)
            {
                abc_c.transform.position = marker.position;

                if (screwElement)
                {
                    for (int i = 0; i < clock_c.transform.childCount; i++)
                    {
                        clock_c.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    }
                }
                else
                {
                    clock_c.GetComponent<MeshRenderer>().enabled = true;
                }
                clock_c.GetComponent<BoxCollider2D>().enabled = true;
                startRotating = true;
                StartCoroutine(QuaretiaStartRotating());
            }


        }

    }
}
