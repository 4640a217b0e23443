using UnityEngine;

// Disable all the collider of the script when switch become on.
public class RemoveWagonLock : MonoBehaviour {

	public GameObject Switch;
	private BoxCollider2D[] colli;		// all the colliders
	private	Switch_state ss;			// Switch reference.

	// Use this for initialization
	void Start ()
	{
		ss = Switch.GetComponent <Switch_state> ();
		colli = GetComponents <BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ss.isSwitchPressed)
		{
			for(int i = 0; i < colli.Length; ++i)
			{
				colli[i].enabled = false;
			}
			GetComponent <SpriteRenderer>().enabled = false;

		}
		else
		{
			for(int i = 0; i < colli.Length; ++i)
			{
				colli[i].enabled = true;
			}
			GetComponent <SpriteRenderer>().enabled = true; 
		}
	}
}
