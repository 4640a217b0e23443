using UnityEngine;

public class DropStone : MonoBehaviour {

	public GameObject stones;
	public GameObject droppoint;
	public float timeInterval = 1f;
	private float totalTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeSinceLevelLoad>totalTime)
		{
			GameObject clonedCopy = Instantiate(stones,droppoint.transform.position,droppoint.transform.rotation ) as GameObject;
			clonedCopy.name = "Cloned";
			totalTime = Time.timeSinceLevelLoad + timeInterval;	
		}
	}
}
