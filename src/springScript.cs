/*
 * Launches the player along the pad's local up direction when the player touches it. It fires
 * either on any collision or, when DetectOnlyCentre is set, only when a short upward ray from
 * rayPt hits the player. A launch zeroes the player's motion, plays the spring sound if sound
 * effects are on and applies a mass-scaled force. It also sets the player script's airborne flags
 * and spring speed cap. The thrown flag blocks another launch until afterWhtTimeShouldAppear
 * seconds have passed.
 */
using UnityEngine;

public class springScript : MonoBehaviour {
	public enum angleToThrowPlayer{LeftAngle = 0,Vertical=1,RightAngle=2}
	public Transform rayPt;
	public bool DetectOnlyCentre = true;
	public angleToThrowPlayer mySelectedAngle = angleToThrowPlayer.Vertical;
	public float afterWhtTimeShouldAppear = 1f,forceInDir = 1414f,SpringMaxVel = 15f;
	private bool thrown;
	private Vector3 oldScale;
	private float myTime;
	private GameObject player {get;set;}
	private playerScript pS;
	private Animator anim;
    // Use this for initialization
	void Awake () {
		oldScale = transform.localScale;
		player = GameObject.FindWithTag ("Player");
		pS = player.GetComponent<playerScript> ();
		anim = GetComponent<Animator>();

	}
	void OnEnable(){
		anim.SetBool("JumpLikeSpring",false);
	}
	void OnCollisionEnter2D(Collision2D abc){
		if(!thrown && !DetectOnlyCentre && abc.gameObject.tag == "Player"){
			player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			player.GetComponent<Rigidbody2D>().angularVelocity = 0;

			player.transform.eulerAngles = Vector3.zero;
			player.GetComponent<Animator>().SetInteger("Transition",3);
			if(PlayerPrefs.GetInt("SoundSfx") == 1)
				player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().springSound);
			// The force is multiplied by the player's mass, so a heavier player gets the same push
			// per unit of mass; for example, mass 2 and forceInDir 1414 apply 2828 units along
			// transform.up.
			player.GetComponent<Rigidbody2D>().AddForce(transform.up * player.GetComponent<Rigidbody2D>().mass * forceInDir);
			pS.thrownHero = true;
			pS.PS.isInAir = true;
			thrown = true;
			myTime = Time.timeSinceLevelLoad;
			Debug.Log("Spring Total detected");
			anim.SetBool("JumpLikeSpring",true);
			pS.custParameters.maxSpringVel = SpringMaxVel;
		}
	}
	void FixedUpdate(){
		if(!thrown){
			Debug.DrawRay(transform.position,transform.up);
			if(DetectOnlyCentre){
				// The ray is 0.2 units long and masked to the Player layer, so only something
				// sitting right above rayPt triggers the launch.
				RaycastHit2D hitRay = Physics2D.Raycast(new Vector2(rayPt.position.x,rayPt.position.y),transform.up,0.2f,1<<LayerMask.NameToLayer("Player"));
				if(hitRay && hitRay.collider.CompareTag("Player")){
					player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					player.GetComponent<Rigidbody2D>().angularVelocity = 0;
					player.transform.eulerAngles = Vector3.zero;
					player.GetComponent<Animator>().SetInteger("Transition",3);
					if(PlayerPrefs.GetInt("SoundSfx") == 1)
						player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().springSound);
					player.GetComponent<Rigidbody2D>().AddForce(transform.up * player.GetComponent<Rigidbody2D>().mass * forceInDir);
					pS.thrownHero = true;
					pS.PS.isInAir = true;
					thrown = true;
					myTime = Time.timeSinceLevelLoad;
					anim.SetBool("JumpLikeSpring",true);
					pS.custParameters.maxSpringVel = SpringMaxVel;
				}
			}
		}else{
			// After the cooldown measured from myTime, the pad can fire again and its original
			// scale is restored.
			if((Time.timeSinceLevelLoad-myTime) > afterWhtTimeShouldAppear){
				thrown = false;
				transform.localScale = oldScale;
			}
		}

	}
	void ResetSpring(){
		anim.SetBool("JumpLikeSpring",false);
	}
}
