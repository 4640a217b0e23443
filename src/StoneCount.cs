/*
 * Lowers this object by one unit each time a trigger tagged "Stone" enters it. OnTriggerEnter2D
 * raises both flags, Update lowers the target y once and glides toward it at speed, and arrival
 * marks the position reached.
 */
using UnityEngine;

public class StoneCount : MonoBehaviour
{
    public float speed = 2f;

    Vector3 target;
    private bool already_here;

    bool position_reached = true;
    // Use this for initialization
    void Start()
    {

        target = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing the flag makes each entry lower the target exactly once; two entries before
        // arrival lower it by 2.
        if (already_here)
        {
            target.y = target.y - 1;
            already_here = false;
            Debug.Log("target.y : "+target.y);
        }
        if (!position_reached)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
        }
        // MoveTowards lands exactly on the target, so this test ends the move.
        if (transform.position == target) {

            position_reached = true;
        }
    }
    void OnTriggerEnter2D(Collider2D abc) {
       
        already_here = true;
        position_reached = false; 

        // For any tag other than "Stone" both flags are undone, so only stones start a move.
        if (abc.gameObject.tag != "Stone" || position_reached==true)
        {
            already_here = false;
            position_reached = true;
        }
        

    }
}
