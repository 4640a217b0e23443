/*
 * Widens a platform to five times its starting x scale while its switch is pressed, and shrinks it
 * back when it is released.
 */
using UnityEngine;

public class ExpandPlatformBySwitch : MonoBehaviour {

	public GameObject Switch;
	Vector3 initScale;
	Vector3 finalScale;
	Switch_state ps;
	// Use this for initialization
	void Start () 
	{
		initScale = new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z);
		finalScale = new Vector3(transform.localScale.x*5,transform.localScale.y,transform.localScale.z);
		ps = Switch.GetComponent<Switch_state> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(ps.isSwitchPressed)
		{
			if(transform.localScale.x < finalScale.x)
			{
				// Grows by 0.5 units per second, so a start x of 1 reaches 5 in about 8 seconds;
				// the else branch clamps any overshoot on the next frame.
				transform.localScale = new Vector3 (transform.localScale.x + 0.5f*Time.deltaTime,transform.localScale.y,transform.localScale.z);
			}
			else
			{
				transform.localScale = finalScale;
			}

		}
		else 
		{
			// Mirrors the growth branch, shrinking at the same rate and snapping to the exact
			// starting scale.
			if(transform.localScale.x > initScale.x)
			{
				transform.localScale = new Vector3 (transform.localScale.x - 0.5f*Time.deltaTime,transform.localScale.y,transform.localScale.z);
			}
			else
			{
				transform.localScale = initScale;
			}
		}
	}
}
