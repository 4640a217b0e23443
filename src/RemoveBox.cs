using UnityEngine;

public class RemoveBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D (Collider2D bxcol)
	{
		if (bxcol.tag == "FlyBox") 
		{
			DestroyObject(bxcol.gameObject);
		}
	}
}
