/*
 * Signals the player's death to the main camera's ResetScript and records the cause from this
 * object's tag.
 */
using UnityEngine;

public class Explode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnTriggerEnter2D(Collider2D abc)
	{
		if(abc.tag == "Player")
		{
			// The reset is triggered for any tag; only DeathFall, Crusher and Laser also set a
			// specific cause flag.
			Camera.main.GetComponent<ResetScript>().reset = true;
			if(gameObject.tag == "DeathFall")
			{
				Camera.main.GetComponent<ResetScript> ().isDeathByFall = true;
			}
			if(gameObject.tag == "Crusher")
			{
				Camera.main.GetComponent<ResetScript> ().isDeathByCrusher = true;
			}
			if(gameObject.tag == "Laser")
			{
				Camera.main.GetComponent<ResetScript> ().isDeathByLaser = true;
			}
		}
	}
}
