/*
 * Runs a level sequence. The first wagon rolls right until refSwitch is pressed; that stops it,
 * shows the sparks and, three seconds later, drops toDropPlatform and enables the chain
 * controller. WagonDetectScript events start the second wagon, which rolls until refSecondSwitch
 * is pressed and then releases lastPlatformToRotate. A wagon tilted more than 25 degrees triggers
 * a reset through the camera's ResetScript, once per wagon. A third switch rotates a long piece
 * toward 180 or 0 degrees.
 */
using UnityEngine;

public class wagonMovingLevelScript : MonoBehaviour {

	public float speed = 1f,secondWegonSpeed = 1f,rotSpeed = 2f;
	public bool startFirstWegon = true;
	private Rigidbody2D currentRigidBody;
	public Switch_state refSecondSwitch;
	public Rigidbody2D secondWegon;
	public Rigidbody2D lastPlatformToRotate;
	public Switch_state refSwitch;
	private bool startSecondWegon;
	public Transform longToRotateTransform;
	public Switch_state refSwitchStateForLong;
	public GameObject sparkAnim;
	public Rigidbody2D toDropPlatform;
	public hiddenplatform_withswitch controlTheChain;
	private float myTime;
	public bool already_here1,already_here2;
	public AudioClip sparkSound,chainSound;
	private GameObject player;
	void OnEnable(){
		WagonDetectScript.eventHappend += HandleeventHappend;
	}

	void HandleeventHappend (bool isFirst)
	{
		startSecondWegon = isFirst;
	}
	void OnDisable(){
		WagonDetectScript.eventHappend -= HandleeventHappend;
	}
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		lastPlatformToRotate.isKinematic = true;
		sparkAnim.SetActive(false);
		controlTheChain.enabled = false;
		currentRigidBody = GetComponent<Rigidbody2D>();
	}
	void Update(){
		if(refSwitchStateForLong.isSwitchPressed){
			longToRotateTransform.eulerAngles = Vector3.MoveTowards(longToRotateTransform.eulerAngles,new Vector3(0,0,180f),rotSpeed*Time.deltaTime);
		}else{
			longToRotateTransform.eulerAngles = Vector3.MoveTowards(longToRotateTransform.eulerAngles,Vector3.zero,rotSpeed*Time.deltaTime);
		}
		if(player.transform.position.x <0)
			startFirstWegon = true;
	}
	void FixedUpdate(){
		if(startFirstWegon && !already_here1){
			// The angle is compared against both 0 and 359 because a slight counter-clockwise tilt
			// reads near 360. For example, 10 and 355 degrees pass, while 40 degrees is 40 from 0
			// and 319 from 359, so it triggers the reset.
			if(Vector3.Distance(transform.localEulerAngles,Vector3.zero) > 25f  && Vector3.Distance(transform.localEulerAngles,new Vector3(0,0,359)) > 25f){
				Camera.main.GetComponent<ResetScript>().reset = true;
				Camera.main.GetComponent<ResetScript>().isDeathByWagon = true;
				already_here1 = true;
			}
		}
		if(startSecondWegon && !already_here2){
			if(Vector3.Distance(secondWegon.transform.localEulerAngles,Vector3.zero) > 25f  && Vector3.Distance(secondWegon.transform.localEulerAngles,new Vector3(0,0,359)) > 25f){
				currentRigidBody.velocity = Vector2.zero;
				secondWegon.velocity = Vector2.zero;
				secondWegon.angularVelocity = 0f;
				startSecondWegon = false;
				Camera.main.GetComponent<ResetScript>().reset = true;
				Camera.main.GetComponent<ResetScript>().isDeathByWagon = true;
				already_here2 = true;
			}
		}
		// myTime starts at zero, so this fires as soon as startFirstWegon is false. Setting it to
		// infinity afterwards makes the chain drop happen only once.
		if(!startFirstWegon && myTime < Time.timeSinceLevelLoad){
			toDropPlatform.isKinematic = false;
			controlTheChain.enabled = true;
			sparkAnim.SetActive(false);
			Debug.Log("chain falling");
			if(PlayerPrefs.GetInt("SoundSfx") == 1)
				GetComponent<AudioSource> ().PlayOneShot (chainSound);
			myTime = float.PositiveInfinity;

		}
		if(startFirstWegon){
			if(!refSwitch.isSwitchPressed){
				currentRigidBody.velocity = new Vector2(speed,currentRigidBody.velocity.y);
			}else{
				// Only the first press while the sparks are hidden sets the three-second deadline and plays sparkSound.
				if(!sparkAnim.activeInHierarchy){
					myTime = Time.timeSinceLevelLoad +3f;
					if(PlayerPrefs.GetInt("SoundSfx") == 1)
						GetComponent<AudioSource> ().PlayOneShot (sparkSound);
				}
				sparkAnim.SetActive(true);
				startFirstWegon = false;
				currentRigidBody.velocity = Vector2.zero;
				currentRigidBody.angularVelocity = 0;
			}
		}else if(startSecondWegon){
			if(refSecondSwitch.isSwitchPressed){
				startSecondWegon = false;
				secondWegon.velocity = Vector2.zero;
				if(lastPlatformToRotate.isKinematic)
					lastPlatformToRotate.isKinematic = false;
			}else{
				secondWegon.velocity = new Vector2(secondWegonSpeed,secondWegon.velocity.y);
			}
		}
		else{
			secondWegon.velocity = Vector2.zero;
			currentRigidBody.velocity = Vector2.zero;
		}
	}
}
