using UnityEngine;

// Shakes the camera for each frame that something sets shakeCamera.
public class CameraShake : MonoBehaviour {

	public bool shakeCamera;
	public float amount = 0.1f;

	void LateUpdate () {
		if (shakeCamera) {
			transform.position += new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), 0f);
			shakeCamera = false;
		}
	}
}
