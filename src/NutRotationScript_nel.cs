/*
 * Steps a nut's z rotation through a list of angles: one step forward on a clockwise request, one
 * step back on an anticlockwise one. Start builds the list and sets the starting angle. Update
 * eases toward the target each frame while a direction flag is set and reached is false. The
 * setters keep the two flags from both being true.
 */
using UnityEngine;

public class NutRotationScript_nel : MonoBehaviour
{
	
	private bool _canMmoveClockWise = false;
	public bool canMoveClockWise
	{
		get{
			return _canMmoveClockWise;
		}
		// Only setting this true clears reached, which lets a new step begin.
		set{
			_canMmoveClockWise = value;
			if(value)
			{
				canMoveAntiClockWise = false;
				reached = false;
			}
		}
	}
	
	private bool _canMoveAntiClockWise = false;
	public bool canMoveAntiClockWise
	{
		get{
			return _canMoveAntiClockWise;
		}
		// This does not clear reached, so after a finished step it moves nothing.
		set{
			_canMoveAntiClockWise = value;
			if(value)
				canMoveClockWise = false;
		}
	}
	
	public float speedOfRotation = 50;
	public float rotateBy = 30;
	public float startFrom = 359;
	public int numbOfSteps = 3;
	
 	public bool positive = false;

	System.Collections.Generic.List<Vector3> locaList; 
	int myPnter = 0;
	bool reached = false;
	
	// Use this for initialization
	void Start () {
		// Example: startFrom 359, rotateBy 30, 3 steps and positive false give z = 359, 329, 299.
		locaList = new System.Collections.Generic.List<Vector3>(numbOfSteps);
		
		for (int i = 0; i < numbOfSteps; ++i)
		{
			if (positive)
			{
				locaList.Add(new Vector3(0, 0, startFrom + (i * rotateBy)));
			}
			else
				locaList.Add(new Vector3(0, 0, startFrom - (i * rotateBy)));
		}
		
		transform.eulerAngles = new Vector3 (0, 0, startFrom);
	}
	
	/// <summary>
	/// Reverses an unfinished step by swapping the flags; through the setters, exactly one flag
	/// stays set if one was set before. Skipped once reached is true.
	/// </summary>
	public void doSomeChking()
	{
		if(reached==false)
		{
			bool wasClockWise = canMoveClockWise;
			canMoveClockWise = canMoveAntiClockWise;
			canMoveAntiClockWise = wasClockWise;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(canMoveClockWise == true && reached == false)
		{
			if(myPnter<locaList.Count-1)
			{
				// Within 1 degree the nut snaps to the next angle and advances the pointer;
				// otherwise Lerp closes speedOfRotation * deltaTime of the gap.
				if(Vector3.Distance(transform.eulerAngles,locaList[myPnter+1])<1)
				{
					Debug.Log("nut reached");
					canMoveClockWise=false;
					reached = true;
					transform.eulerAngles = locaList[myPnter+1];
					myPnter++;
				}
				else
				{
					reached = false;
					transform.eulerAngles = Vector3.Lerp (transform.eulerAngles, locaList[myPnter+1], speedOfRotation * Time.deltaTime);
				}
			}
			
		}
		
		else if(canMoveAntiClockWise == true && reached == false)
		{
			if(myPnter>0)
			{
				if(Vector3.Distance(transform.eulerAngles,locaList[myPnter-1])<1)
				{
					Debug.Log("nut reached prev Position");
					canMoveAntiClockWise=false;
					reached = true;
					transform.eulerAngles = locaList[myPnter-1];
					myPnter--;
				}
				else
				{
					reached = false;
					transform.eulerAngles = Vector3.Lerp (transform.eulerAngles, locaList[myPnter-1], speedOfRotation * Time.deltaTime*2);
				}
			}
			
			else if(myPnter == 0)
			{
				// At step 0 there is no earlier angle, so it eases back to the first one at twice
				// the rate and the pointer stays at 0.
				Debug.Log("returing");
				if(Vector3.Distance(transform.eulerAngles,locaList[0])<1)
				{
					Debug.Log("nut reached prev Position");
					canMoveAntiClockWise=false;
					reached = true;
					transform.eulerAngles = locaList[0];
				}
				else
				{
					reached = false;
					transform.eulerAngles = Vector3.Lerp (transform.eulerAngles, locaList[0], speedOfRotation * Time.deltaTime*2);
				}
			}
			
		}
	}
}
