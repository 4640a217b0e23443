using UnityEngine;

public class TreadMill : MonoBehaviour {


    public LayerMask layer;
    Vector3 oldPosition;

    Vector2 sizeOfCollider;
    Vector2 centerOfCollider;
 
    public int numberOfRays = 6;

    GameObject player;
    bool playerOnPlatform;
   
    bool boxOnPlatform;

    public float speed = -0.08f;

    GameObject box;

    GameObject[] list;

    // Use this for initialization
    void Start () {
        player = GameObject.FindWithTag("Player");
        box = GameObject.FindWithTag("FlyBox");
        
        oldPosition = this.transform.position;


        BoxCollider2D bcol2 = GetComponent<BoxCollider2D>();

        sizeOfCollider = new Vector2(bcol2.size.x * transform.localScale.x, bcol2.size.y);
        centerOfCollider = bcol2.offset;

        list = new GameObject[15];
    }

    // Update is called once per frame
    void Update () {
        if (PlayerPrefs.GetInt("SoundSfx") == 1 && Time.timeScale == 1)
            GetComponent<AudioSource>().enabled = true;
        else
            GetComponent<AudioSource>().enabled = false;

        //first we need to check whether the player is on the eleavator
        bool playerIsOn = false;
        bool boxIsOn = false;

        for (int i = 0; i < numberOfRays; i++)
        {
            //take starting position of ray (x axis)
            float rayX = (transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f) + (sizeOfCollider.x / (numberOfRays - 1)) * i;

            //take starting position of ray (TOP position of eleavator)
            float rayY = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y;


            Debug.DrawRay(new Vector3(rayX, rayY, transform.localPosition.z), Vector3.up);

            RaycastHit2D hit = Physics2D.Raycast(new Vector2(rayX, rayY), Vector2.up, 0.5f, layer);

            if (hit)
            {
                if (hit.collider.gameObject.tag == "Player")
                {
                    playerIsOn = true;

                    playerOnPlatform = true;
                    
                }

                if (hit.collider.gameObject.tag == "FlyBox")
                {
                    boxIsOn = true;

                    boxOnPlatform = true;

                    
                }
            }

        }

        if (playerOnPlatform == true)
        {



            Vector3 dist = oldPosition - transform.position;

            player.transform.position = new Vector3(player.transform.position.x - dist.x + speed, player.transform.position.y - dist.y, player.transform.position.z);

            
        }

        //if the player ever jumps or something, then he won't be on the treadmill anymore, so set playeronPlatform false;
        if (playerIsOn == false)
            playerOnPlatform = false;

        if (boxOnPlatform == true)
        {
            Vector3 dist = oldPosition - transform.position;

            box.transform.position = new Vector3(box.transform.position.x - dist.x + speed, box.transform.position.y - dist.y, box.transform.position.z);
        }


        if (boxIsOn == false)
            boxOnPlatform = false;

    }


}
