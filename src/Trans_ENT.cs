/*
 * Each frame, makes this object's BoxCollider2D a trigger exactly when obj's BoxCollider2D is one.
 * While the main camera's ResetScript reports reset or resetComplete, obj's collider is forced to
 * a trigger first, so both end up as triggers.
 */
using UnityEngine;

public class Trans_ENT : MonoBehaviour {
    public GameObject obj;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Camera.main.GetComponent<ResetScript>().reset == true || Camera.main.GetComponent<ResetScript>().resetComplete== true)
        {
            Debug.Log("Reset called inside trans_ENT");
            obj.GetComponent<BoxCollider2D>().isTrigger = true;
        }
            

        if (obj.GetComponent<BoxCollider2D>().isTrigger) {
            GetComponent<BoxCollider2D>().isTrigger = true;
        }
        else
            GetComponent<BoxCollider2D>().isTrigger = false;
    }
}
