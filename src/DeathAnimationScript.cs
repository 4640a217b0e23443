using UnityEngine;

// Ends the death animation of a dead-player object: PlayerIsCrushed turns false after its length.
public class DeathAnimationScript : MonoBehaviour {

	public float animationLength = 1f;
	private float crushedTime;

	void Update () {
		Animator anim = GetComponent<Animator> ();
		if (!anim.GetBool ("PlayerIsCrushed")) {
			crushedTime = 0f;
			return;
		}
		crushedTime += Time.deltaTime;
		if (crushedTime >= animationLength) {
			anim.SetBool ("PlayerIsCrushed", false);
		}
	}
}
