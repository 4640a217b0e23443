/*
 * Runs a plane level. Start finds the Player, Plane and PlaneDeath tagged objects and stores the
 * starting x of the player and of PlaneDeath, which Update compares against every frame. A text is
 * hidden while the lever switch is pressed. When the plane gets more than maxDistance ahead of a
 * player who has moved, the main camera's ResetScript is told to reset.
 */
using UnityEngine;

public class Level11_Script : MonoBehaviour
{
    GameObject player;
    public float maxDistance = 20.0f;
    GameObject plane;
    public GameObject Lever;
    public GameObject Text;
    float playerPos;
    public GameObject MissedText;
   
    GameObject PlaneDeadPlayer;
    float PlanePlayerDeadPos;
    // Use this for initialization
    void Start ()
    {       
         player = GameObject.FindGameObjectWithTag("Player");
        plane = GameObject.FindGameObjectWithTag("Plane");
        PlaneDeadPlayer = GameObject.FindGameObjectWithTag("PlaneDeath");

        playerPos = player.transform.position.x;
        PlanePlayerDeadPos = PlaneDeadPlayer.transform.position.x;
        // Both texts go on the S_Coins sorting layer at order 1, so their mesh renderers draw
        // within that layer.
        Text.GetComponent<MeshRenderer>().sortingLayerName = "S_Coins";
        Text.GetComponent<MeshRenderer>().sortingOrder = 1;
        MissedText.GetComponent<MeshRenderer>().sortingLayerName = "S_Coins";
        MissedText.GetComponent<MeshRenderer>().sortingOrder = 1;
    }
	
	// Update is called once per frame
	void Update ()
    {
       

        if (Lever.GetComponent<Switch_state>().isSwitchPressed)
        {
            Text.GetComponent<MeshRenderer>().enabled = false; 
        }
        else if (PlaneDeadPlayer.transform.position.x == PlanePlayerDeadPos)
        {
            Text.GetComponent<MeshRenderer>().enabled = true;
        }
        if(plane.transform.position.x - player.transform.position.x > maxDistance)
            {
            // While the player is still at the starting x, no reset happens, so a player who has
            // not moved yet is not counted as missing the plane.
            if (player.transform.position.x != playerPos)
            {
                Debug.Log("You missed the Plane");
                // Sets the reset flag, releases the lever, and marks the death as caused by the
                // plane. All of these are plain field writes on the shared components.
                Camera.main.GetComponent<ResetScript>().reset = true;
                Lever.GetComponent<Switch_state>().isSwitchPressed = false;
                Camera.main.GetComponent<ResetScript>().isDeathByPlane = true;
            }
        }

     }
}
