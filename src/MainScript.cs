/*
 * An empty component: its Awake, Start and Update do nothing.
 */
using UnityEngine;

public class MainScript : MonoBehaviour{
	void Awake(){
	}
	void Start () {

	}
	void Update () {

	}
}
