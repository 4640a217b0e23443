/*
 * While a collider on the chosen layers stays in this trigger, hides _in, _isible and this object
 * by turning off their MeshRenderer and collider. Nothing here turns them back on, and once this
 * object's PolygonCollider2D is off the trigger stops firing.
 */
using UnityEngine;

public class Visible_Invisible : MonoBehaviour {
    public LayerMask layers;
    public GameObject _in;
    public GameObject _isible;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }
    void OnTriggerStay2D(Collider2D abc)
    {
        // Layer bit test: a collider on layer 8 gives 256 and counts only if that bit is set in
        // layers.
        int playerLayer = 1 << abc.gameObject.layer;
        if ((layers.value & playerLayer) > 0)
        {
            _in.GetComponent<MeshRenderer>().enabled = false;
            _in.GetComponent<BoxCollider2D>().enabled = false;


            _isible.GetComponent<MeshRenderer>().enabled = false;
            _isible.GetComponent<BoxCollider2D>().enabled = false;

            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<PolygonCollider2D>().enabled = false;

        }
    }
}
