using UnityEngine;
using System.Collections.Generic;
 
public class ResetScript : MonoBehaviour {
    //ref variables
    private GameManagerScript gmRef;

    //other variables
    private GameObject player;
    private Vector3 playerPos;
    private GameObject[] collectedstars;
    private GameObject[] collectedmainstars;
    
    //checkpoint reached variables
    [HideInInspector]
    public bool checkPointReached;
    [HideInInspector]
    public Vector3 checkPointPos;   
    [HideInInspector]
    public int sector = 1;

    //reset variables
    [HideInInspector]
    public bool reset;
    [HideInInspector]
    public bool resetComplete;
    private bool resetStarted;
    private GameObject[] FlyBox;
    private Vector3[] FlyBoxPos;
    private Vector3[] FlyBoxEularAngle;
    private GameObject[] Stone;
    private Vector3[] StonePos;
    private Vector3[] StoneEularAngle;
    private GameObject[] DropPlatform;
    private Vector3[] DropPlatformPos; 
    private Vector3[] DropPlatformEulerAngle;
    private GameObject[] Wagon;
    private Vector3[] WagonPos;
    private Vector3[] WagonEularAngle;
    private GameObject[] StickySwitch;
    private GameObject[] SwingingPlatform;
    private Vector3[] SwingingPlatformPos;
    private Vector3[] SwingingPlatformEularAngle;
    private Parallax[] bgElements;

    //dead player variables
    private GameObject DeadPlayer;
    private Vector3 DeadPlayerPos;
    private GameObject CrushedPlayer;
    private Vector3 CrushedPlayerPos;
    private GameObject LaserDeadPlayer;
    private Vector3 LaserDeadPlayerPos;
    private GameObject PlaneDeadPlayer;
    private Vector3 PlaneDeadPlayerPos;
    [HideInInspector]
    public bool isDeathByFall;
    private bool DeathFall;
    [HideInInspector]
    public bool isDeathByCrusher;
    private bool DeathCrush;
    [HideInInspector]
    public bool isDeathByLaser;
    private bool DeathLaser;
    [HideInInspector]
    public bool isDeathByWagon;
    private bool DeathWagon;
    [HideInInspector]
    public bool isDeathByPlane;
    private bool DeathPlane;
    private wagonMovingLevelScript[] wagSc;

    [HideInInspector]
    public bool hasDied;
    private bool someDeath;

	void Start () {
        int maxScore = FindObjectsOfType(typeof(CollectCoins)).Length;
        maxScore += 27;
        print("Max Score : " + maxScore);

        player = GameObject.FindGameObjectWithTag ("Player");
		playerPos = player.transform.position;

        DeadPlayer = GameObject.FindGameObjectWithTag("DeadPlayer");
        DeadPlayerPos = DeadPlayer.transform.position;

        CrushedPlayer = GameObject.FindGameObjectWithTag("CrushedPlayer");
        CrushedPlayerPos = CrushedPlayer.transform.position;

        LaserDeadPlayer = GameObject.FindGameObjectWithTag("LaserDeath");
        LaserDeadPlayerPos = LaserDeadPlayer.transform.position;

        PlaneDeadPlayer = GameObject.FindGameObjectWithTag("PlaneDeath");
        PlaneDeadPlayerPos = PlaneDeadPlayer.transform.position;

        bgElements = FindObjectsOfType(typeof(Parallax)) as Parallax[];
        this.gmRef = Camera.main.GetComponent<GameManagerScript>();

        wagSc = FindObjectsOfType(typeof(wagonMovingLevelScript)) as wagonMovingLevelScript[];


        FlyBox = GameObject.FindGameObjectsWithTag("FlyBox");
        FlyBoxPos = new Vector3[FlyBox.Length];
        FlyBoxEularAngle = new Vector3[FlyBox.Length];
        if (FlyBox.Length != 0)
        {
            for (int i = 0; i < FlyBox.Length; i++)
            {
                FlyBoxPos[i] = FlyBox[i].transform.position;
                FlyBoxEularAngle[i] = FlyBox[i].transform.eulerAngles;
            }
        }

        DropPlatform = GameObject.FindGameObjectsWithTag("DropOnTouch");
        DropPlatformEulerAngle = new Vector3[DropPlatform.Length];
        DropPlatformPos = new Vector3[DropPlatform.Length];
        if (DropPlatform.Length != 0)
        {
            for (int i = 0; i < DropPlatform.Length; i++)
            {
                DropPlatformPos[i] = DropPlatform[i].transform.position;
                DropPlatformEulerAngle[i] = DropPlatform[i].transform.eulerAngles;
            }
        }

        Wagon = GameObject.FindGameObjectsWithTag("Wagon");
        WagonPos = new Vector3[Wagon.Length];
        WagonEularAngle = new Vector3[Wagon.Length];
        if (Wagon.Length != 0)
        {
            for (int i = 0; i < Wagon.Length; i++)
            {
                WagonPos[i] = Wagon[i].transform.position;
                WagonEularAngle[i] = Wagon[i].transform.eulerAngles;
            }
        }

        StickySwitch = GameObject.FindGameObjectsWithTag("StickySwitch");

        SwingingPlatform = GameObject.FindGameObjectsWithTag("SwingingPlatform");
        SwingingPlatformPos = new Vector3[SwingingPlatform.Length];
        SwingingPlatformEularAngle = new Vector3[SwingingPlatform.Length];
        if (SwingingPlatform.Length != 0)
        {
            for (int i = 0; i < SwingingPlatform.Length; i++)
            {
                SwingingPlatformPos[i] = SwingingPlatform[i].transform.position;
                SwingingPlatformEularAngle[i] = SwingingPlatform[i].transform.eulerAngles;
            }
        }

        Stone = GameObject.FindGameObjectsWithTag("Stone");
        StonePos = new Vector3[Stone.Length];
        StoneEularAngle = new Vector3[Stone.Length];
        if (Stone.Length != 0)
        {
            for (int i = 0; i < Stone.Length; i++)
            {
                StonePos[i] = Stone[i].transform.position;
                StoneEularAngle[i] = Stone[i].transform.eulerAngles;
            }
        }
    }
	

	void Update () {
		if (reset) {
            if(someDeath){
                isDeathByPlane = false;
                isDeathByWagon = false;
                return;
            }
            someDeath = true;
            
            player.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            player.transform.eulerAngles = Vector3.zero;


            player.GetComponent<CircleCollider2D>().enabled = false;
            player.GetComponent<playerScript>().enabled = false;
            GetComponent<CameraFollow>().enabled = false;
            for (int i = 0; i < bgElements.Length; i++)
            {
                bgElements[i].enabled = false;
            }

            if (isDeathByFall)
            {
                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().deathFallSound);
                }
                isDeathByFall = false;
                DeathFall = true;
            }
            else if (isDeathByCrusher)
            {
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().deathSound);
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 0;

                CrushedPlayer.GetComponent<Animator>().SetBool("PlayerIsCrushed", true);
                CrushedPlayer.transform.position = player.transform.position;
                CrushedPlayer.GetComponent<Rigidbody2D>().gravityScale = 1;
                player.GetComponent<SpriteRenderer>().enabled = false;

                isDeathByCrusher = false;
                DeathCrush = true;
            }
            else if(isDeathByLaser){
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().deathSound);
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 0;

                LaserDeadPlayer.GetComponent<Animator>().SetBool("PlayerIsCrushed", true);
                LaserDeadPlayer.transform.position = player.transform.position;
                player.GetComponent<SpriteRenderer>().enabled = false;

                isDeathByLaser = false;
                DeathLaser = true;
            }
            else if (isDeathByWagon)
            {
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().uhohSound);
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 0;

                PlaneDeadPlayer.GetComponent<Animator>().SetBool("PlayerIsCrushed", true);
                PlaneDeadPlayer.transform.position = player.transform.position;
                player.GetComponent<SpriteRenderer>().enabled = false;

                isDeathByWagon = false;
                DeathWagon = true;
            }
            else if(isDeathByPlane){
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().uhohSound);
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 0;

                PlaneDeadPlayer.GetComponent<Animator>().SetBool("PlayerIsCrushed", true);
                PlaneDeadPlayer.transform.position = player.transform.position;
                player.GetComponent<SpriteRenderer>().enabled = false;

                isDeathByPlane = false;
                DeathPlane = true;
            }
            else
            {
                resetStarted = true;
                player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

                if (PlayerPrefs.GetInt("SoundSfx") == 1)
                {
                    player.GetComponent<AudioSource>().PlayOneShot(player.GetComponent<playerScript>().deathSound);
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 0;

                DeadPlayer.transform.position = player.transform.position;
                DeadPlayer.GetComponent<Rigidbody2D>().gravityScale = 1;
                DeadPlayer.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 700f);

                DeadPlayer.GetComponent<Animator>().SetInteger("DeathInt", 0);

                player.GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        //move camera down
        if (DeathFall)
        {
            if (transform.position.y - player.transform.position.y > Camera.main.orthographicSize * 2.5f)
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;
                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                DeathFall = false;
                resetComplete = true;
            }
        }

        if (DeathCrush)
        {
            if (!CrushedPlayer.GetComponent<Animator>().GetBool("PlayerIsCrushed"))
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;

                player.GetComponent<Animator>().SetInteger("Transition", 0);
                player.GetComponent<Rigidbody2D>().gravityScale = 1;

                CrushedPlayer.transform.position = CrushedPlayerPos;
                CrushedPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                CrushedPlayer.GetComponent<Rigidbody2D>().gravityScale = 0;
                CrushedPlayer.GetComponent<BoxCollider2D>().enabled = true;
                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                DeathCrush = false;
                resetComplete = true;
            }
        }


        if (DeathLaser)
        {
            if (!LaserDeadPlayer.GetComponent<Animator>().GetBool("PlayerIsCrushed"))
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;

                player.GetComponent<Animator>().SetInteger("Transition", 0);
                player.GetComponent<Rigidbody2D>().gravityScale = 1;

                LaserDeadPlayer.transform.position = LaserDeadPlayerPos;
                LaserDeadPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                LaserDeadPlayer.GetComponent<Rigidbody2D>().gravityScale = 0;

                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                DeathLaser = false;
                resetComplete = true;
            }
        }

        if (DeathWagon)
        {
            if (!PlaneDeadPlayer.GetComponent<Animator>().GetBool("PlayerIsCrushed"))
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;

                player.GetComponent<Animator>().SetInteger("Transition", 0);
                player.GetComponent<Rigidbody2D>().gravityScale = 1;

                PlaneDeadPlayer.transform.position = PlaneDeadPlayerPos;
                PlaneDeadPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                PlaneDeadPlayer.GetComponent<Rigidbody2D>().gravityScale = 0;

                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                DeathWagon = false;
                resetComplete = true;
            }
        }
        if (DeathPlane)
        {
            if (!PlaneDeadPlayer.GetComponent<Animator>().GetBool("PlayerIsCrushed"))
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;

                player.GetComponent<Animator>().SetInteger("Transition", 0);
                player.GetComponent<Rigidbody2D>().gravityScale = 1;

                PlaneDeadPlayer.transform.position = PlaneDeadPlayerPos;
                PlaneDeadPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                PlaneDeadPlayer.GetComponent<Rigidbody2D>().gravityScale = 0;

                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                DeathPlane = false;                
                resetComplete = true;
            }
        }

        //move camera down
        if (resetStarted)
        {
            if (transform.position.y - DeadPlayer.transform.position.y > Camera.main.orthographicSize * 1.2f)
            {
                player.GetComponent<CircleCollider2D>().enabled = true;
                player.GetComponent<playerScript>().enabled = true;
                player.GetComponent<Animator>().SetInteger("Transition", 0);
                for (int i = 0; i < bgElements.Length; i++)
                {
                    bgElements[i].enabled = true;
                }
                player.GetComponent<Rigidbody2D>().gravityScale = 1;

                DeadPlayer.transform.position = DeadPlayerPos;
                DeadPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                DeadPlayer.GetComponent<Rigidbody2D>().gravityScale = 0;
                resetStarted = false;
                resetComplete = true;
            }
        }

		if (resetComplete) {

            someDeath = false;
            print("Death in Sector : " + sector);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Level " + Application.loadedLevel, "Died in Sector " + sector);
            FlurryAnalytics.Instance().LogEvent("Player Death", parameters);
            if (checkPointReached)
            {
                hasDied = true;
                player.transform.position = checkPointPos;
            }
            else
            {
                player.transform.position = playerPos;
            }
			player.GetComponent<SpriteRenderer>().enabled = true;
			GetComponent<CameraFollow> ().enabled = true;
		
			collectedstars = GameObject.FindGameObjectsWithTag ("CollectedStar");
            foreach (GameObject item in collectedstars)
			{
				this.gmRef.reduceScore(false);
                item.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
				item.GetComponent<CircleCollider2D>().enabled = true;
				item.tag = "Star";
			}
            collectedmainstars = GameObject.FindGameObjectsWithTag("CollectedMainStar");
            foreach (GameObject item in collectedmainstars)
            {
                this.gmRef.reduceScore(true);
                this.gmRef.ResetCurrentPnter();
                item.GetComponent<SpriteRenderer>().enabled = true;
                item.GetComponent<CircleCollider2D>().enabled = true;
                item.tag = "MainStar";
            }

            player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            player.GetComponent<Rigidbody2D>().angularVelocity = 0;
            player.transform.eulerAngles = Vector3.zero;

            GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
            foreach (GameObject item in objs)
            {
                if (item.name == "Cloned")
                {
                    Destroy(item);
                }
            }

            //Resetting fly box data
            for (int i = 0; i < FlyBox.Length; i++)
            {
                FlyBox[i].transform.position = FlyBoxPos[i];
                FlyBox[i].transform.eulerAngles = FlyBoxEularAngle[i];
                FlyBox[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                FlyBox[i].GetComponent<Rigidbody2D>().angularVelocity = 0;
            }

            //Reseting Drop Platform data
            for (int i = 0; i < DropPlatform.Length;i++ )
            {
                this.DropPlatform[i].GetComponent<Rigidbody2D>().isKinematic = true;
                this.DropPlatform[i].transform.eulerAngles = this.DropPlatformEulerAngle[i];
                this.DropPlatform[i].transform.position = this.DropPlatformPos[i];
            }

            //Resetting Wagon Data
            for (int i = 0; i < this.Wagon.Length; i++)
            {
                Wagon[i].transform.position = this.WagonPos[i];
                Wagon[i].transform.eulerAngles = this.WagonEularAngle[i];
                Wagon[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Wagon[i].GetComponent<Rigidbody2D>().angularVelocity = 0;
                Wagon[i].transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Wagon[i].transform.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = 0;
                Wagon[i].transform.GetChild(1).GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Wagon[i].transform.GetChild(1).GetComponent<Rigidbody2D>().angularVelocity = 0;
            }

            //Resetting Switch Data
            if (StickySwitch.Length != 0)
            {
                for (int i = 0; i < StickySwitch.Length; i++)
                {
                    StickySwitch[i].GetComponent<Switch_state>().isSwitchPressed = false;
                    if (StickySwitch[i].GetComponent<Switch_state>().SwitchTop)
                    {
                        StickySwitch[i].GetComponent<Switch_state>().SwitchTop.transform.position = StickySwitch[i].GetComponent<Switch_state>().initPos;
                    }
                    if (StickySwitch[i].GetComponent<Switch_state>().Lever)
                    {
                        StickySwitch[i].GetComponent<Switch_state>().Lever.transform.eulerAngles = new Vector3(0f, 0f, 20f);
                        StickySwitch[i].GetComponent<Switch_state>().isLeverTouched = false;
                    }
                }
            }

            //Resetting Swinging platform Data
            for (int i = 0; i < SwingingPlatform.Length; i++)
            {
                SwingingPlatform[i].transform.position = SwingingPlatformPos[i];
                SwingingPlatform[i].transform.eulerAngles = SwingingPlatformEularAngle[i];
                SwingingPlatform[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                SwingingPlatform[i].GetComponent<Rigidbody2D>().angularVelocity = 0;
            }
            //Resetting Stone data
            for (int i = 0; i < Stone.Length; i++)
            {
                Stone[i].transform.position = StonePos[i];
                Stone[i].transform.eulerAngles = StoneEularAngle[i];
                Stone[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Stone[i].GetComponent<Rigidbody2D>().angularVelocity = 0;
            }

            if (wagSc.Length != 0)
            {
                for (int i = 0; i < wagSc.Length; i++)
                {
                    wagSc[i].already_here1 = false;
                    wagSc[i].already_here2 = false;
                }
            }
		}
	}
    private void LateUpdate()
    {
        reset = false;
        resetComplete = false;
    }
}
