/*
 * Pushes touching objects on the chosen layers along x like a conveyor. Update enables the
 * AudioSource only when "SoundSfx" is 1 and timeScale is exactly 1. The player and objects without
 * a Rigidbody2D are shifted by speed on each collision-stay call; rigidbodies get a velocity when
 * isObstacleMoveWithVelocity is set.
 */
using UnityEngine;

public class TreadMillVelocity : MonoBehaviour {
	public LayerMask layer;

	public float speed = -0.08f;
    public bool isObstacleMoveWithVelocity = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("SoundSfx") == 1 && Time.timeScale == 1)
            GetComponent<AudioSource>().enabled = true;
        else
            GetComponent<AudioSource>().enabled = false;
    }

		
	
	void OnCollisionStay2D(Collision2D abc){
		int playerLayer = 1 << abc.gameObject.layer;
		// Layer bit test: layer 9 gives 1 << 9 = 512, matched only if that bit is in layer.
		if((layer.value & playerLayer) > 0)
		{
			if(abc.gameObject.CompareTag ("Player"))
			{
				// A fixed distance per call that is not scaled by time; the default -0.08 pushes
				// left.
				abc.gameObject.transform.position = new Vector3(abc.gameObject.transform.position.x + speed  ,abc.gameObject.transform.position.y ,abc.gameObject.transform.position.z);
			}
			else if (abc.transform.GetComponent<Rigidbody2D>() && isObstacleMoveWithVelocity)
            {
                // With speed -0.08 the velocity becomes (-4, 0), and the y velocity is overwritten
                // with 0 on every stay call.
                abc.transform.GetComponent<Rigidbody2D>().velocity = Vector2.right * speed * 50;
            }
            else
			{
				abc.gameObject.transform.position = new Vector3(abc.gameObject.transform.position.x + speed  ,abc.gameObject.transform.position.y ,abc.gameObject.transform.position.z);
			}
		}

	}
}
