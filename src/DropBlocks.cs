/*
 * Drops a limited number of copies of a prefab at a marker once a linked switch is pressed, one
 * per time interval. A reset flag on the main camera clears the switch and restores the block
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropBlocks : MonoBehaviour {

	public GameObject Switch;
	public GameObject original;
	public GameObject marker;
	public int noOfBlocks = 1;
	public float timeInterval = 1f;
	/// <summary>
	/// Holds the starting count from Start so a reset can restore noOfBlocks after drops have used
	/// it up.
	/// </summary>
	private int noOfBlocksReset;
	public bool topple = true;
	private Switch_state ps;
	/// <summary>
	/// Level time before which no further block may drop; it starts at 0, so the first drop comes
	/// on the first pressed frame.
	/// </summary>
	private float totalTime;
	public AudioClip blockDropSound;

	// Use this for initialization
	void Start () 
	{
		ps = Switch.GetComponent<Switch_state> ();
		noOfBlocksReset = noOfBlocks;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Camera.main.GetComponent<ResetScript>().reset)
		{
			ps.isSwitchPressed = false;
			noOfBlocks = noOfBlocksReset;
		}
		if(Time.timeSinceLevelLoad>totalTime && ps.isSwitchPressed && noOfBlocks>0)
			{
				noOfBlocks--;
				// Each drop decrements the count; with noOfBlocks 3 and timeInterval 1, blocks
				// fall about one second apart and then stop.
				GameObject clonedCopy = Instantiate(original,marker.transform.position,marker.transform.rotation) as GameObject;
				if(topple)
				{
					// Scaling the torque by mass gives clones of any weight the same angular
					// acceleration.
					clonedCopy.GetComponent<Rigidbody2D>().AddTorque(500f*clonedCopy.GetComponent<Rigidbody2D>().mass);
				}
				clonedCopy.name = "Cloned";
				totalTime = Time.timeSinceLevelLoad + timeInterval;	
				if(PlayerPrefs.GetInt("SoundSfx")==1){
					GetComponent<AudioSource> ().PlayOneShot(blockDropSound);
				}
			}	

	}
}
