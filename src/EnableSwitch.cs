using UnityEngine;

public class EnableSwitch : MonoBehaviour {
	public GameObject plus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(plus.transform.eulerAngles.z < 10)
		{
			GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
