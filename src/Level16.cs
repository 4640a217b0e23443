using UnityEngine;

public class Level16 : MonoBehaviour {
    bool death;
    GameObject[] DropPlatform1;
    GameObject[] DropPlatform2;
    GameObject[] DropPlatform3;


    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if(death == true)
        {

        }
	}
}
