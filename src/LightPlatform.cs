/*
 * Each frame, casts numberOfRays upward rays across the top of this platform's box collider. If
 * any ray hits a Stone- or Player-tagged collider within 10 units, the collider on the Fan-tagged
 * object gets a fixed offset y and size y. Otherwise that collider gets back the offset and size
 * saved in Start.
 */
using UnityEngine;

public class LightPlatform : MonoBehaviour
{

    Vector2 sizeOfCollider;
    Vector2 centerOfCollider;
    GameObject go;
    Vector2 sizeOfCollider2;
    Vector2 centerOfCollider2;
    public LayerMask layerMask;
    public int numberOfRays = 10;
    public bool stoneOnPlatform = true;
    // Use this for initialization
    void Start()
    {
        go = GameObject.FindWithTag("Fan");
        centerOfCollider2 = go.GetComponent<BoxCollider2D>().offset;
        sizeOfCollider2 = go.GetComponent<BoxCollider2D>().size;
        centerOfCollider = GetComponent<BoxCollider2D>().offset;
        sizeOfCollider = GetComponent<BoxCollider2D>().size;

    }

    // Update is called once per frame
    void Update()
    {
        stoneOnPlatform = false;
        for (int i = 0; i < numberOfRays; i++)
        {
            // Rays are spaced evenly from the collider's left edge to its right edge. With a width
            // of 4 and 10 rays, the step is 4/9, so ray 0 sits on the left edge and ray 9 on the
            // right.
            float x = transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f + sizeOfCollider.x / (numberOfRays - 1) * i;
            float y = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y;

            Debug.DrawRay(new Vector3(x, y, transform.localPosition.z), Vector3.up * 10);
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(x, y), Vector2.up, 10, layerMask);

            if (hit)
            {
                if (hit.collider.gameObject.tag == "Stone" || hit.collider.gameObject.tag == "Player")
                {
                    stoneOnPlatform = true;
                    // Setting i to numberOfRays ends the loop at the first matching hit.
                    i = numberOfRays;
                }
            }

        }
        if (stoneOnPlatform)
        {
            go.GetComponent<BoxCollider2D>().offset = new Vector2(go.GetComponent<BoxCollider2D>().offset.x, 5.118291f);
            go.GetComponent<BoxCollider2D>().size = new Vector2(go.GetComponent<BoxCollider2D>().size.x, 9.425858f);
        }
        else
        {
            go.GetComponent<BoxCollider2D>().offset = centerOfCollider2;
            go.GetComponent<BoxCollider2D>().size = sizeOfCollider2;
        }
    }
}
