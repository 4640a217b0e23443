using UnityEngine;

public class IntroAnimation : MonoBehaviour {
	
	public GameObject  moon,fist,bulb;
	Animator moonAnim, fistAnim, bulbAnim;
	// Use this for initialization
	void Start () {
		moonAnim = moon.GetComponent<Animator> ();
		fistAnim = fist.GetComponent<Animator> ();
		bulbAnim = bulb.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
