using UnityEngine;

// A strike of the hammer moves the platform to its end point; the hammer waits meanwhile.
public class ControlHammerAndPlatformMechanimScript : MonoBehaviour {

	public bool letsMoveHomi;
	public HammerNewScript hammerRef;
	public Transform platform;
	public Transform endPoint;
	public float speed = 2f;

	void Update () {
		if (letsMoveHomi) {
			hammerRef.canGoDown = false;
			platform.position = Vector3.MoveTowards (platform.position, endPoint.position, speed * Time.deltaTime);
			if (platform.position == endPoint.position) {
				letsMoveHomi = false;
				hammerRef.canGoDown = true;
			}
		}
	}
}
