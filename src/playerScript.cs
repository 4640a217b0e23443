using UnityEngine;
using GoogleMobileAds;
using System;



/**
 * The class controls the playerSettings and other scripts should access the variables to see if 
 * the player can do an action or not.
 * **/
public class playerScript : MonoBehaviour {
	//For counting number of jump hero did
	[HideInInspector]
	public int noOfJumps = 0;
	//method to access playerState outside the class and no one can set it
	public playerState PS{ get; private set; }
    private float startTime;

	//need for animation of character
	Animator myAnim{ get; set; }

	//need to check whether the character is grounded or not
	private bool isPlayerGrounded = false;
    

	//To detect the layer(to see if character is grounded or not)
	public LayerMask layerToDetect;

	//Layer to detect the breakale and bounce platform
	public LayerMask pushLayerToDetect;

	//parameters of PlayerSettings
	public playerParameter custParameters;

	//private variables for throw hero
	private float myTime = 0f;
	private bool _throwHero = false;

	//get and set methods for thrownHero
	public bool thrownHero {
		get {
			return _throwHero;
		}
		set {
			if (value == true) {
				throwHeroWaitForGrnd = true;
				myTime = Time.timeSinceLevelLoad;
			}
			_throwHero = value;
		}
	}

	//public property to set it falso and true on any keypress
	public bool anyKeyPressed{private get; set;}

	//rays to detect the layer on left and right to set the player animation
	RaycastHit2D leftRay,rightRay;


	//=====================================================================//

	//property for custom settings

	//To detect the wining layer
	public LayerMask finishLayer;

	//now for waiting for grounded condition
	private bool throwHeroWaitForGrnd {get;set;}

	//This bool variable will indicate whether the hero has been thrown in right direction
	public bool didThrownInRightDir {get;set;}
	public bool didThrownInUpDir {get;set;}

	//This will tell whether the player is connected to magnet or not
	public bool isConnected{ get; set; }
	//For connected magnet
	public GameObject connectedMagnet{ get; set; }

	//public variable to check if the player can jump or not
	[HideInInspector]
	public bool startjumping;
	[Space(25f)]
	[Header("Sounds")]
	public AudioClip jumpSound1;
	public AudioClip jumpSound2, jumpSound3, deathSound, deathFallSound, fallSound, levelEndSound,checkPointSound,springSound;
	public AudioClip highFallSound;
	public AudioClip highFallEndSound;
	public AudioClip gruntSound;
	public AudioClip uhohSound;


	void Awake() {
		isConnected = false;
		PS = new playerState ();
	}
	void Start () {
		myAnim = this.GetComponent<Animator> ();
	}
	void Update() {
	}
	public bool isPlaying()
	{
        if (Time.time - startTime >= this.gruntSound.length)
            return false;
        return true;
	}

	void FixedUpdate()
	{	
		//ground limits the x movement of the character
		Vector3 groundLimit = new Vector3 (transform.position.x,transform.position.y - GetComponent<CircleCollider2D>().radius-0.3f,transform.position.z);

		//Character is grounded or not
		PS.isGrounded = Physics2D.Linecast (transform.position, groundLimit, layerToDetect);


		//two rays, seeing if character is walking on grounded transforming stuffs
		leftRay = Physics2D.Raycast(transform.position,Vector3.left,GetComponent<CircleCollider2D>().radius + 0.1f,pushLayerToDetect);
		rightRay = Physics2D.Raycast(transform.position,Vector3.right,GetComponent<CircleCollider2D>().radius + 0.1f,pushLayerToDetect);
		//moving the hero if we are grounded
		if (PS.isGrounded == true) {
			
			if (leftRay.collider && leftRay.collider.GetComponent<Rigidbody2D>()) {
				if (Mathf.Abs (leftRay.collider.GetComponent<Rigidbody2D>().velocity.x) > 0.1f && anyKeyPressed) {
					//transition 4 as its pushing stuff
					myAnim.SetInteger("Transition",4);
				}
			}
			if (rightRay.collider && rightRay.collider.GetComponent<Rigidbody2D>()) {
				if (Mathf.Abs (rightRay.collider.GetComponent<Rigidbody2D>().velocity.x) > 0.1f && anyKeyPressed) {
					myAnim.SetInteger("Transition",4);
				}
			}

			if (rightRay.collider == false && leftRay.collider == false) {
				if (myAnim.GetCurrentAnimatorStateInfo(0).IsName("BlinkAnimation")) {
					myAnim.SetInteger("Transition",50);
				}
				switch (myAnim.GetInteger ("Transition")) {
				case 1:
				case 2:
				case 3:
				case 4:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
					myAnim.SetInteger ("Transition", 0);
					break;
				}
			}
		}

		//drawing the ground check ray
		Debug.DrawRay (groundLimit,Vector3.down);

		//reset it
		if (PS.isGrounded == true && throwHeroWaitForGrnd == true && thrownHero == false) {
			throwHeroWaitForGrnd = false;
		}

		//connected magnet to null incase when reset and player is grounded
		if (PS.isGrounded && connectedMagnet) {
			connectedMagnet = null;
		}

		//resetting the veocity so that the character can jump
		if (PS.isGrounded == true && startjumping == true) {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0, 10f, 0);
		}

		//setting character to normal movement after it lands (this means it just lands
		if (PS.isGrounded == true && PS.isInAir == true) {
			myAnim.SetBool("Jump",false);
			if (Mathf.Abs(this.GetComponent<Rigidbody2D>().velocity.x) < 0.1f) {
				myAnim.SetBool("Run",false);
			}
			else {
				myAnim.SetBool("Run",true);
			}
			PS.isInAir = false;
		}
			
		//if character is grounded and there is not force in the x axis(hence idle) then add force (no keyboard input)
		if (PS.isGrounded && !anyKeyPressed) {
				if (this.GetComponent<Rigidbody2D>().velocity.x > custParameters.maxVel * 0.15f) {
					
					this.GetComponent<Rigidbody2D>().AddForce(new Vector2(custParameters.speedMultiPlyer*-1.2f,0f));
				}
				else if (this.GetComponent<Rigidbody2D>().velocity.x < custParameters.maxVel * -0.15f) {
					
					this.GetComponent<Rigidbody2D>().AddForce(new Vector2(custParameters.speedMultiPlyer*1.2f,0f));
				}
		}//if grounded

		//Character running after jumping if we press key.
		if (PS.isGrounded && anyKeyPressed) {
			if (Mathf.Abs (this.GetComponent<Rigidbody2D> ().velocity.x) < custParameters.maxVel) {

            
				this.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (custParameters.speedValue * custParameters.speedMultiPlyer, 0f));
			}
		}//if player is in air and is thrown then this will call, but only for the first time so that player can be thrown in proper direction
		else if(PS.isInAir && anyKeyPressed && custParameters.speedValue != 0 && connectedMagnet == null && !thrownHero){
			//At this point magnet has thrown hero so this method is getting called
			if (throwHeroWaitForGrnd) {
					springSpeedCalculation();
				} else if(Mathf.Abs (this.GetComponent<Rigidbody2D> ().velocity.x) < custParameters.maxVel){
					this.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (custParameters.speedValue * custParameters.speedMultiPlyer*0.8f, 0f));
				}
			}
		else if (!PS.isGrounded && !PS.isInAir) {
			if (Mathf.Abs (this.GetComponent<Rigidbody2D> ().velocity.x) < custParameters.maxVel) {
			this.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (custParameters.speedValue * custParameters.speedMultiPlyer, 0f));
		}
		}


		//for throw the character
		if (thrownHero) {
			if (Time.timeSinceLevelLoad - myTime > custParameters.waitAfterThrow) {
				custParameters.throwHero = false;
				thrownHero = false;
			}
		}

		//as we touch the magnet we need to jump the character
		if(PS.isGrounded && custParameters.jumpHero)
		{
			custParameters.jumpHero = false;
			PS.isGrounded = false;
			myAnim.SetBool("Jump",true);
            this.GetComponent<Rigidbody2D>().AddForce(new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, custParameters.verticalForce * this.GetComponent<Rigidbody2D>().mass));
			PS.isInAir = true;
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    if (PlayerPrefs.GetInt("SoundSfx") == 1)
                        GetComponent<AudioSource>().PlayOneShot(jumpSound1);
                    break;
                case 1:
                    if (PlayerPrefs.GetInt("SoundSfx") == 1)
                        GetComponent<AudioSource>().PlayOneShot(jumpSound2);
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("SoundSfx") == 1)
                        GetComponent<AudioSource>().PlayOneShot(jumpSound3);
                    break;
            }

            //Animation//
			myAnim.SetInteger("Transition",15);
			noOfJumps++;

			if(noOfJumps >= 100)
			{
				AchivmentUnlocked("ACHIEVEMENT_ID_PLACEHOLDER");
			}
		}
		custParameters.jumpHero = false;
	}

	#region "Project Syarns"
	void ResetAnimation()
	{
		myAnim.SetInteger("Transition",50);
	}
    #endregion
    private void springSpeedCalculation()
    {
        
        if (Mathf.Abs(this.GetComponent<Rigidbody2D>().velocity.x) < custParameters.maxSpringVel)
        {
            this.GetComponent<Rigidbody2D>().AddForce(new Vector2(custParameters.speedValue * custParameters.speedMultiPlyer, 0f));
        }

        myAnim.SetBool("Run", false);
    }
    #region "gpgs achivement"

    private void AchivmentUnlocked(string achivNumb)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(achivNumb, 100f, (bool sucess) =>
                {
                    if (sucess)
                        Debug.Log("Posted Achivment for IOS " + achivNumb);
                    else
                        Debug.Log("Failed to Post for IOS " + achivNumb);
                });
            }
        }
        else
        {
            if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
            {
                GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achivNumb, 100f, (bool sucess) =>
                {
                    if (sucess)
                        Debug.Log("Posted Achivment for " + achivNumb);
                    else
                        Debug.Log("Failed to Post for " + achivNumb);
                });
            }
        }
    }
    #endregion
}

public class playerState
{
	public bool isFacingRight {get;set;}
	public bool isInAir {get;set;}
	public bool isMovingInDir {get;set;}
	public bool isGrounded {get;set;}
	public bool isThrown {get;set;}
}
