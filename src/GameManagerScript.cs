/*
 * Runs a level's HUD and completion flow. Start localizes texts, resets time scale and applies the
 * music and sound prefs. Collected stars take slots through getStarsLocation while setScore and
 * reduceScore adjust score. lvlCompleted stores unlock and best-star prefs, logs analytics, shows
 * the panel and posts the score, then after 0.3 s Update grows the completion stars one by one.
 * The button handlers drive pause, scene loading and the audio prefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames;

public class GameManagerScript : MonoBehaviour {
	/// <summary>
	/// Indexed by loaded level minus one, so level 1 uses the first entry and level 25 the last.
	/// </summary>
	string[] leaderBoard = new string[]{"LEADERBOARD_ID_01","LEADERBOARD_ID_02","LEADERBOARD_ID_03","LEADERBOARD_ID_04","LEADERBOARD_ID_05","LEADERBOARD_ID_06","LEADERBOARD_ID_07","LEADERBOARD_ID_08","LEADERBOARD_ID_09","LEADERBOARD_ID_10","LEADERBOARD_ID_11","LEADERBOARD_ID_12","LEADERBOARD_ID_13","LEADERBOARD_ID_14","LEADERBOARD_ID_15","LEADERBOARD_ID_16","LEADERBOARD_ID_17","LEADERBOARD_ID_18","LEADERBOARD_ID_19","LEADERBOARD_ID_20","LEADERBOARD_ID_21","LEADERBOARD_ID_22","LEADERBOARD_ID_23","LEADERBOARD_ID_24","LEADERBOARD_ID_25"};

	#region Start_and_Update
	public GameObject lvlCompletePannel;

	private GameObject starToMove;
	public RectTransform[] starsPosition;

	public Transform[] toHideButtons;
	public Transform[] lvlCompltedStars;
	private Transform toScaleT;

	private int score;

	public int orbsPoint=1,startPoint=10;

	// Use this for initialization
	void Start () {

		// The player's AudioSource plays the button and star one-shots; this object's own
		// AudioSource plays the music.
		AdoSrc = GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ();

		pausedLevelTxt.text = LocalizedScript.instance.getString (19) + " : " + (Application.loadedLevel);
		pausedTxt.text = LocalizedScript.instance.getString (15);
		lvlTxt.text =LocalizedScript.instance.getString (19) + " : " + (Application.loadedLevel)+" "+ LocalizedScript.instance.getString (20);
		
		// pauseBtnClicked sets timeScale to 0, so a level loaded from the pause menu would
		// otherwise start frozen.
		Time.timeScale = 1f;

		if (PlayerPrefs.GetInt ("MusicSfx") == 1) {
			GetComponent<AudioSource>().Play();
			sfxBtn.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			
			soundBtn.SetActive (true);
		}

	}
	public void setPopUpText(int numb){

		popUpTxt.transform.parent.gameObject.SetActive (true);
		popUpTxt.text=LocalizedScript.instance.getString(numb);

	}
	public void hidePopUpText(){
		popUpTxt.transform.parent.gameObject.SetActive (false);
	}

	public void reduceScore(bool isStar){

		// Mirrors setScore: a star counts startPoint and an orb counts orbsPoint.
		score -= isStar ? startPoint : orbsPoint;

	}

	public void setScore(bool isStar){
		
		score += isStar ? startPoint : orbsPoint;
		
	}
	/// <summary>
	/// Hides the slot last returned by getStarsLocation and steps the pointer back so the next call
	/// reuses it.
	/// </summary>
	public void ResetCurrentPnter(){

		starsPosition [_currentPnter].localScale = Vector3.zero;
		_currentPnter--;
	}

	public void lvlCompleted(){

		// The next level is unlocked by key, e.g. finishing level 3 writes Level4_Unlocked.
		PlayerPrefs.SetInt("Level"+(Application.loadedLevel+1)+"_Unlocked",1);
		if (PlayerPrefs.HasKey ("Level" + (Application.loadedLevel ) + "_Star")) {

			int pointsInPrev = PlayerPrefs.GetInt("Level" + (Application.loadedLevel ) + "_Star");

			// Stars earned are _currentPnter+1, and only an improvement is stored; for example, 2
			// before and pointer 2 now writes 3 and logs both the new and the old count.
			if(pointsInPrev < (_currentPnter+1)){
				
				PlayerPrefs.SetInt ("Level" + (Application.loadedLevel ) + "_Star", (_currentPnter + 1));
				
				Dictionary<string, string> articleParams  = new Dictionary<string, string>();
				
				articleParams.Add("Level " + (Application.loadedLevel),"StarsCollected "+(_currentPnter+1));
				
				FlurryAnalytics.Instance().LogEvent( "Stars",articleParams);
				Dictionary<string, string> articleParams2  = new Dictionary<string, string>();
				
				articleParams2.Add("Level " + (Application.loadedLevel),"StarsCollectedPreviously "+pointsInPrev);
				
				FlurryAnalytics.Instance().LogEvent( "Stars",articleParams2);
			}
		} else {
			
			PlayerPrefs.SetInt("Level"+(Application.loadedLevel)+"_Star",(_currentPnter+1));
			
			Dictionary<string, string> articleParams  = new Dictionary<string, string>();
			
			articleParams.Add("Level " + (Application.loadedLevel),"StarsCollected "+(_currentPnter+1));
			
			FlurryAnalytics.Instance().LogEvent( "Stars",articleParams);
		}
		for(int i=0;i<toHideButtons.Length;i++){
			
			toHideButtons[i].gameObject.SetActive(false);
			
		}
		scoreTxt.text =""+LocalizedScript.instance.getString(16)+" : "+ score;
		
		lvlCompletePannel.SetActive(true);

		chkLeaderBoard();

		// _lvlComplted is set 0.3 s later, so the panel is shown before the star animation in
		// Update begins.
		StartCoroutine (makeItTrue ());

	}

	IEnumerator makeItTrue(){
		
		yield return new WaitForSeconds (0.3f);
		_lvlComplted = true;
	}

	private bool _lvlComplted;
	/// <summary>
	/// -1 means no star collected yet; _myCounter is the index of the last completion star already
	/// shown.
	/// </summary>
	private int _currentPnter = -1;
	private int _myCounter = -1;

	public Transform getStarsLocation(){
		_currentPnter++;

		// Slots wrap after three stars, so a fourth call returns slot 0 again.
		if (_currentPnter>2) {
			_currentPnter=0;
		}

		return starsPosition [_currentPnter];
	}

	void chkLeaderBoard(){

		// Only iPhone and Android post scores, and only when the user is signed in; other
		// platforms post nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if(Social.localUser.authenticated){
				Social.ReportScore (score, leaderBoard [Application.loadedLevel - 1], (bool sucess) => {
					if(sucess)
						Debug.Log("highScorePosted");
					else
						Debug.Log("failed to post hight score");
				});
			}
		} else if (Application.platform == RuntimePlatform.Android) {
			if(GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, leaderBoard [Application.loadedLevel - 1], (bool sucess) => {
					if(sucess)
						Debug.Log("highScorePosted");
					else
						Debug.Log("failed to post hight score");
				});
			}
		}
	}

	public void setTransformActive(Transform t){
		toScaleT = t;
	}

	public void Update(){

		if (!Application.isLoadingLevel) {

			LoadingScript.instance.HideLoadingScreen();
		}
		if (toScaleT != null) {
			if (toScaleT.localScale.x < 0.9f) {
				// Scaled by timeScale, so the growth stops while paused. From zero uniform scale,
				// x gains about 0.115 per frame and passes 0.9 after eight frames, then is snapped
				// to one.
				toScaleT.localScale = Vector3.MoveTowards (toScaleT.localScale, Vector3.one, 0.2f*Time.timeScale);
			} else {
				toScaleT.localScale=Vector3.one;
				toScaleT=null;

			}
		}

		if (_lvlComplted) {

			// Shows stars up to index _currentPnter, so three collected stars (pointer 2) grow
			// stars 0, 1 and 2, with starSound playing after each one finishes.
			if( _myCounter < _currentPnter){

				if(lvlCompltedStars[_myCounter+1].localScale.x<0.9f){
					lvlCompltedStars[_myCounter+1].localScale=Vector3.MoveTowards(lvlCompltedStars[_myCounter+1].localScale,Vector3.one,0.1f*Time.timeScale);

				}else{
					lvlCompltedStars[_myCounter+1].localScale=Vector3.one;
					_myCounter++;
					if(PlayerPrefs.GetInt("SoundSfx")==1)
						AdoSrc.PlayOneShot(starSound);

					if(_myCounter>= _currentPnter){
						
						_lvlComplted=true;
					}
				}

			}

		}

	}
	
	private void CountStars(){
		
		// Logs the total number of objects tagged CountedMainStar or CollectedMainStar.
		Debug.Log(GameObject.FindGameObjectsWithTag("CountedMainStar").Length+GameObject.FindGameObjectsWithTag("CollectedMainStar").Length);

	}


	public void startCollected(GameObject starGm){

		starToMove = starGm;

	}
	#endregion
	public GameObject sfxBtn;
	public GameObject soundBtn;
	public GameObject errorMessView;

	[SpaceAttribute(5)]
	public Text scoreTxt;
	public Text pausedTxt;
	public Text popUpTxt;

	public Text lvlTxt;
	public Text errorTxt;
	public Text errorTxt2;
	public Text pausedLevelTxt;
	public AudioClip btnSound;
	private AudioSource AdoSrc;


	#region Public_Methods
	public void pauseBtnClicked(bool isPaused){
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			AdoSrc.PlayOneShot(btnSound);
		}
		if (isPaused) {
			Time.timeScale = 0f;

		} else {
			Time.timeScale = 1f;

		}
		if (PlayerPrefs.GetInt ("MusicSfx") == 1) {

			sfxBtn.SetActive (true);
		}
	}
	public void homeBtnClicked(){
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			AdoSrc.PlayOneShot(btnSound);
		}

		LoadingScript.instance.ShowLoadingScreen ();
		// The current level index is saved before scene 0 loads.
		PlayerPrefs.SetInt ("PrevLevel", Application.loadedLevel);
		
		Application.LoadLevelAsync (0);

	}
	public void replyBtnClicked(){
		
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			AdoSrc.PlayOneShot(btnSound);
		}

		LoadingScript.instance.ShowLoadingScreen ();

		Application.LoadLevelAsync (Application.loadedLevel);

	}
	public void NextBtnClicked(){
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			AdoSrc.PlayOneShot(btnSound);
		}
		// Levels 5 to 20 are gated by total stars: llIndex is level/5 clamped to at least 1 (7→1,
		// 10→2, 20→4). The stars summed over Level1 to Level25 must reach
		// afterHowManyStarsToUnlock[llIndex-1], and keys that are absent count as 0.
		if (Application.loadedLevel > 4 && Application.loadedLevel < 21) {

			int llIndex=Application.loadedLevel/5;

			llIndex=llIndex<1?1:llIndex;

			int starsTills=0;
			for(int i=1;i<26;i++){
				
				starsTills+= PlayerPrefs.GetInt ("Level" + i+"_Star");
				
			}
			if (starsTills < LoadingScript.instance.afterHowManyStarsToUnlock[llIndex-1] ) {

				Debug.Log ("Testing 1.2.3.....");

				errorMessView.SetActive(true);

				errorTxt.text =LocalizedScript.instance.getString(24)+" "+LoadingScript.instance.afterHowManyStarsToUnlock[llIndex-1]+" "+ LocalizedScript.instance.getString(25); 
				errorTxt2.text =LocalizedScript.instance.getString(24)+" "+LoadingScript.instance.afterHowManyStarsToUnlock[llIndex-1]+" "+ LocalizedScript.instance.getString(25); 

			} else {
				LoadingScript.instance.ShowLoadingScreen ();
				
				Application.LoadLevelAsync (Application.loadedLevel + 1);
				
			}
		
		} else {
			LoadingScript.instance.ShowLoadingScreen ();

			Application.LoadLevelAsync (Application.loadedLevel + 1);

		}
	}

	/// <summary>
	/// The MusicSfx pref and this object's music source follow the toggle.
	/// </summary>
	public void sfxBtnClicked(bool isSFXOn){
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) {
			AdoSrc.PlayOneShot(btnSound);
		}
		if (isSFXOn) {
			PlayerPrefs.SetInt ("MusicSfx", 1);
			GetComponent<AudioSource>().Play();
		} else {
			PlayerPrefs.SetInt ("MusicSfx", 0);
			GetComponent<AudioSource>().Stop();
		}
	}

	public void soundBtnClicked(bool isSoundOn){
		
		if (PlayerPrefs.GetInt ("SoundSfx") == 0) {
			AdoSrc.PlayOneShot(btnSound);
		}
		if (isSoundOn) {
			PlayerPrefs.SetInt ("SoundSfx", 1);
		} else {
			PlayerPrefs.SetInt ("SoundSfx", 0);
		}


	}


	#endregion
	public AudioClip starSound;
}
