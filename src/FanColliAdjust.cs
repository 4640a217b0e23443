/*
 * Shortens the first box collider on this fan so its reach stops at the nearest obstacle above it
 * on a layer mask.
 */
using UnityEngine;

public class FanColliAdjust : MonoBehaviour {
	private BoxCollider2D[] myColliders;
	private BoxCollider2D colli;

	private  Vector3 startPt;
	private float _y;
	public LayerMask layer;
	float distance;
	Vector3 initPos;
	Vector2 ogOffset;
	Vector2 ogSize;
	Vector3 edge;
	// Use this for initialization
	void Start () 
	{
		initPos = transform.position;

		myColliders = gameObject.GetComponents<BoxCollider2D>();

		colli = myColliders[0];

		ogOffset = colli.offset;

		ogSize = colli.size;

		// Horizontal offset of each ray origin: 15% of the collider width scaled by own and parent
		// x scale, so the rays run near the two sides.
		edge = new Vector3((colli.size.x)*0.15f*transform.localScale.x*transform.parent.localScale.x,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaycastHit2D hitCenter = Physics2D.Raycast(transform.position+edge, transform.up,50, layer );
		RaycastHit2D hitEdge = Physics2D.Raycast(transform.position-edge, transform.up,50, layer );
		if(hitCenter && hitEdge)
		{
			Debug.DrawLine(transform.position+edge, hitCenter.point);
			Debug.DrawLine(transform.position-edge, hitEdge.point);
			// The nearer of the two hits sets the reach; with no hit from either ray it counts as
			// 50, which restores the original collider.
			distance = Mathf.Min(hitCenter.point.y - transform.position.y, hitEdge.point.y - transform.position.y);

		}
		else
			distance = 50;

		if(distance>10)
		{
			colli.offset = ogOffset;
			colli.size = ogSize;

		}
		else
		{
			// World distance is turned into local units; for distance 4 with parent scale 2 and
			// own scale 1, size y becomes 2 and offset y 1, so the box starts at the fan and ends
			// at the hit.
			colli.offset = new Vector2(colli.offset.x,0.5f * distance / transform.parent.localScale.x / transform.localScale.x);
			colli.size = new Vector2(colli.size.x,distance/transform.parent.localScale.x/transform.localScale.x);
		}
	}
}
