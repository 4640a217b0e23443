using UnityEngine;

public class EnableInput : MonoBehaviour {

	// Use this for initialization
	public bool PS_enable = true;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D abc)
	{
		if(abc.tag == "Player")
		{
			abc.GetComponent<playerScript>().enabled = PS_enable;
		}
	}
}
