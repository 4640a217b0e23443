/*
 * Each frame, casts a 2D ray along the object's right axis for up to 50 units against the chosen
 * layers, stores the end point, and stretches the beam's x scale to reach it.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {

    BoxCollider2D colli;
    public LayerMask layer;
    private float dis;
    
    private float ogDis;
    [HideInInspector]
    public Vector3 hitPos;
	void Start () {
        colli = GetComponent<BoxCollider2D>();
        // Beam length in world units at an x scale of 1. Update divides the distance by it: a
        // distance of 10 with ogDis 2 gives an x scale of 5.
        ogDis = colli.size.x * transform.parent.localScale.x;
    }
	
	// Update is called once per frame
	void Update ()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, 50, layer);
        // With no hit, the end point is set 50 units ahead, so the beam draws at the full ray
        // length.
        if (!hit) hit.point = transform.position + transform.right * 50;
        dis = Vector2.Distance(hit.point, transform.position);
        hitPos = hit.point;

        transform.localScale = new Vector3(dis / ogDis, transform.localScale.y, transform.localScale.z);
    }

}
