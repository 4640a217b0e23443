/*
 * Turns input into the movement and jump values playerScript reads through custParameters. With
 * touches on screen it uses button flags that on-screen controls set through the public
 * properties; otherwise, on the listed editor, desktop and Android platforms, it reads the
 * Horizontal and Jump axes.
 */
using UnityEngine;

public class inputScript : MonoBehaviour {

	public bool jumpBtnPressed { 
		get 
		{
			return _jumpBtnPressed;
		}
		set
		{
			_jumpBtnPressed = value;
		}
	}

	public bool leftBtnPressed { 
		get 
		{
			return _leftBtnPressed;
		}
		set
		{
			_leftBtnPressed = value;
		}
	}

	public bool rightBtnPressed { 
		get 
		{
			return _rightBtnPressed;
		}
		set
		{
			_rightBtnPressed = value;
		}
	}

	bool _jumpBtnPressed = false;
	bool alreadyHere = false;
	bool _leftBtnPressed = false;
	bool _rightBtnPressed = false;
	playerScript pS;
	// Use this for initialization
	void Start () {
		pS = GetComponent<playerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.touchCount > 0 )
		{
			bool someKeyPressed = false;
			if( jumpBtnPressed )
			{
				// The jump flag is consumed here, so one tap sets jumpHero once.
				jumpBtnPressed = false;
				pS.custParameters.jumpHero = true;
			}
			if( leftBtnPressed )
			{
				someKeyPressed = true;
				pS.custParameters.speedValue = -1;
			}
			if( rightBtnPressed )
			{
				pS.custParameters.speedValue = 1;
				someKeyPressed = true;
			}
			// Both buttons together cancel to 0 but still count as a key press.
			if( leftBtnPressed && rightBtnPressed )
			{
				pS.custParameters.speedValue = 0;
				someKeyPressed = true;
			}
			if( !leftBtnPressed && !rightBtnPressed )
			{
				pS.custParameters.speedValue = 0;
			}
			pS.anyKeyPressed = someKeyPressed;

		}
		else if(     Application.platform == RuntimePlatform.OSXEditor 
		          || Application.platform == RuntimePlatform.WindowsEditor
		          || Application.platform == RuntimePlatform.Android
		          || Application.platform == RuntimePlatform.OSXPlayer
		          || Application.platform == RuntimePlatform.WindowsPlayer){
			bool anyKeyPressed = false;
			// Raw axis values count only at exactly -1 or 1; anything else stops the player.
			if ( Input.GetAxisRaw("Horizontal") == -1)
			{
				anyKeyPressed = true;
				pS.custParameters.speedValue = -1;
			}
			else if( Input.GetAxisRaw("Horizontal") == 1 )
			{
				anyKeyPressed = true;
				pS.custParameters.speedValue = 1;
			}
			else
			{
				anyKeyPressed = false;
				pS.custParameters.speedValue = 0;
			}
			// alreadyHere makes the jump fire once per press: it fires when the axis reaches
			// exactly 1 and rearms only when it returns to exactly 0.
			if( Input.GetAxis("Jump") == 1 && !alreadyHere)
			{
				alreadyHere = true;
				pS.custParameters.jumpHero = true;
			}
			if( Input.GetAxis("Jump") == 0 )
			{
				alreadyHere = false;
			}
			pS.anyKeyPressed = anyKeyPressed;
		}
	}
}
