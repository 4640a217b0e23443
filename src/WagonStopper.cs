/*
 * Catches a wagon entering its trigger: it freezes the wagon and its first child, makes its own
 * collider solid to block it, and on the next Update spawns one IronBall clone at the marker. The
 * main camera's ResetScript reset flag restores the trigger and rearms the drop.
 */
using UnityEngine;

public class WagonStopper : MonoBehaviour {

	private bool dropStone;
	public GameObject IronBall;
	public GameObject marker;
	bool already_here;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// already_here limits the drop to a single clone until a reset clears it.
		if( dropStone && !already_here && IronBall )
		{
			if(PlayerPrefs.GetInt("SoundSfx") == 1)
			{
				GetComponent<AudioSource>().Play();
			}
			GameObject IronBallClone = Instantiate(IronBall, marker.transform.position, marker.transform.rotation) as GameObject;
			IronBallClone.name = "Cloned";
			already_here = true;
		}
		if( Camera.main.GetComponent<ResetScript>().reset )
		{
			dropStone = false;
			GetComponent<BoxCollider2D>().isTrigger = true;
			already_here = false;
		}
	}

	void OnTriggerEnter2D( Collider2D abc )
	{
		if( abc.tag == "Wagon" )
		{
			dropStone = true;
			abc.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			abc.GetComponent<Rigidbody2D>().angularVelocity = 0;
			abc.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			abc.transform.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = 0;
			GetComponent<BoxCollider2D>().isTrigger = false;
		}
	}
}
