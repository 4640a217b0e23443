/*
 * Serializable group of unlock-image objects and star objects for a button.
 */
using UnityEngine;

[System.Serializable]
public struct ButtonStar {
	public GameObject[] unlockBtnImges;
	public GameObject[] stars;
}
