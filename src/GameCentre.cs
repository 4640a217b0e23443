using UnityEngine;
using UnityEngine.UI;

public class GameCentre : MonoBehaviour {
	public Sprite image;

	void Start () {
		// Application.platform reports IPhonePlayer only on iOS device builds, not in the editor.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}

	void Update () {

	}
}
