using UnityEngine;

// On touch by the player, blink the light and then set kinematic false of rigidbody.
public class OpenOnTouchPlatform : MonoBehaviour
{
	private bool isTouched;
	private float waitTime = 0.4f;
	private float myTime;
	private float blinkTime = 0.1f;
	private float myBlinkTime;
	private bool isBlinking;

	public GameObject light;	//Light Object

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (isTouched && (Time.timeSinceLevelLoad > myTime))
		{
			gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
			isBlinking = false;
			light.GetComponent <SpriteRenderer>().enabled = false;
			isTouched = false;
		}
		if(isBlinking && (Time.timeSinceLevelLoad > myBlinkTime))
		{
			light.GetComponent <SpriteRenderer>().enabled = ! light.GetComponent <SpriteRenderer>().enabled; 
			myBlinkTime = Time.timeSinceLevelLoad + blinkTime;
            if (light.GetComponent<SpriteRenderer>().enabled && PlayerPrefs.GetInt("SoundSfx") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
            }
		}
	}

	void OnCollisionEnter2D (Collision2D abc)	//Collision with the player
	{			
		if (abc.gameObject.tag == "Player" && gameObject.GetComponent<Rigidbody2D> ().isKinematic == true)	
		{
			isTouched = true;
			isBlinking = true;
			myTime = Time.timeSinceLevelLoad + waitTime;
			myBlinkTime = Time.timeSinceLevelLoad + blinkTime;
		}
	}
}
