/*
 * Keeps the Switch_state components of two switch objects enabled only while they report being
 * pressed. Start disables both, and Update copies each isSwitchPressed into its enabled flag every
 * frame.
 */
using UnityEngine;

public class SwitchSelector : MonoBehaviour {

    public GameObject Switch1;
    public GameObject Switch2;

    Switch_state s1;
    Switch_state s2;

    // Use this for initialization
    void Start () {

        s1 = Switch1.GetComponent<Switch_state>();
        s2 = Switch2.GetComponent<Switch_state>();

        s1.enabled = false;
        s2.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
	
        // A disabled Switch_state still receives trigger messages, which is how isSwitchPressed
        // can turn true while it is off.
        if(s1.isSwitchPressed)
        {
            s1.enabled = true;
        }
        else {
            s1.enabled = false;
        }

        if (s2.isSwitchPressed)
        {
            s2.enabled = true;
        }
        else
        {
            s2.enabled = false;
        }
    }


}
