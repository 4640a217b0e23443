/*
 * Spawns balls at a marker on a fixed timer, picking one of two prefabs at random for each spawn.
 * Each clone may get a spin and a drop sound, and a clone carrying FlameMovingScript also gets its
 * speed, detection layer and this object's up direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drop_SpikeBall_n_IronBall : MonoBehaviour {

	public GameObject SpikeBall;
	public GameObject IronBall;
	public GameObject marker;
	public float timeInterval = 1f;
	public bool topple = true;
	
	private Switch_state ps;
	private float totalTime;
	public LayerMask objToDetectLayer;
	public float objSpeed = 10;
	public bool playSound = false;
	public AudioClip boxDropSound;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeSinceLevelLoad>totalTime)
		{
			// The integer overload returns 1 to 99, so 33 of the 99 values are multiples of three
			// and pick SpikeBall; the other 66 pick IronBall.
			float i = Random.Range(1,100);
			GameObject spawnBall;
			if(i%3==0)
			{
				spawnBall = SpikeBall;
			}
			else
			{
				spawnBall= IronBall;
			}
			GameObject clonedCopy = Instantiate(spawnBall,marker.transform.position,marker.transform.rotation) as GameObject;
			if(topple)
			{
				clonedCopy.GetComponent<Rigidbody2D>().AddTorque(500f*clonedCopy.GetComponent<Rigidbody2D>().mass);
			}
			clonedCopy.name = "Cloned";

			// The sound needs both the SoundSfx preference set to 1 and playSound enabled on this
			// spawner.
			if(PlayerPrefs.GetInt("SoundSfx")==1 && playSound){
				GetComponent<AudioSource> ().PlayOneShot(boxDropSound);
			}
			if(clonedCopy.GetComponent<FlameMovingScript>()){
				clonedCopy.GetComponent<FlameMovingScript>().speed = objSpeed;
				clonedCopy.GetComponent<FlameMovingScript>().toDetectLayer = objToDetectLayer;
				clonedCopy.GetComponent<FlameMovingScript>().throwerAngle = transform.up;
			}
			// Setting the next spawn time only after the clone is set up keeps spawns timeInterval
			// seconds apart, from the first frame of the level.
			totalTime = Time.timeSinceLevelLoad + timeInterval;	
		}
	}
}
