/*
 * Runs a menu panel. It opens and closes the panel through the Animator bools PopUpOpen and
 * PopUpClose, toggles music and tap sounds stored in PlayerPrefs, and opens the leaderboard or
 * achievements screen. Start matches the panel's own music AudioSource and the on/off button
 * objects to the saved settings, and the button handlers write the settings back.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

// Attached with a panel gameobject and manages the menu panel ui.
public class PopUp : MonoBehaviour
{
	public GameObject MusicOn;
	public GameObject MusicOff;
	public GameObject SFXOn;
	public GameObject SFXOff;
	
	public AudioClip btnSound;
	private AudioSource AdoSrc;
	
	// Use this for initialization
	void Start () 
	{
		AdoSrc = Camera.main.GetComponent <AudioSource>();
		GetComponent <Animator> ().SetBool("PopUpOpen",false);
		GetComponent <Animator> ().SetBool("PopUpClose",true);
		
		
		// The icons are matched only when all four button objects are assigned; for each setting,
		// the object for the opposite state is hidden.
		if ((MusicOn) && (MusicOff) && (SFXOff) && (SFXOn)) 
		{

			if (PlayerPrefs.GetInt ("MusicSfx") == 1) 
			{
				GetComponent <AudioSource> ().Play ();
				MusicOff.SetActive (false);
			}
			else
			{
				GetComponent <AudioSource> ().Stop ();
				MusicOn.SetActive (false);
			}

			if (PlayerPrefs.GetInt ("SoundSfx") == 1)
			{
				SFXOff.SetActive (false); 
			}
			else 
			{
				SFXOn.SetActive (false); 
			}

		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	
	/// <summary>
	/// Flips both bools from the current PopUpOpen value, so exactly one of them is true.
	/// </summary>
	public void popUpPanel()
	{
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) 
		{
			AdoSrc.PlayOneShot (btnSound);
		}
		if(GetComponent<Animator>().GetBool("PopUpOpen"))
		{
			GetComponent <Animator>().SetBool("PopUpOpen",false);
			GetComponent <Animator>().SetBool("PopUpClose",true);
		}
		else
		{
			GetComponent <Animator>().SetBool("PopUpOpen",true);
			GetComponent <Animator>().SetBool("PopUpClose",false);
		}
	}

	/// <summary>
	/// Stores the music setting under MusicSfx and starts or stops this object's AudioSource; the
	/// click sound still depends on SoundSfx.
	/// </summary>
	public void sfxBtnClicked(bool isSFXOn)
	{
		if (PlayerPrefs.GetInt ("SoundSfx") == 1) 
		{
			AdoSrc.PlayOneShot (btnSound);
		}
		if(isSFXOn)
		{
			PlayerPrefs.SetInt ("MusicSfx", 1);
			GetComponent <AudioSource> ().Play ();
		}
		else
		{
			PlayerPrefs.SetInt ("MusicSfx", 0);
			GetComponent <AudioSource> ().Stop ();
		}
	}
	public void tapSfxBtnClicked(bool isSFXOn)
	{
		// The click is checked against the value before it changes, so it plays only while tap
		// sounds are stored as off.
		if (PlayerPrefs.GetInt ("SoundSfx") == 0) 
		{
			AdoSrc.PlayOneShot (btnSound);
		}
		if(isSFXOn)
		{
			PlayerPrefs.SetInt ("SoundSfx", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("SoundSfx", 0);
		}
	}

	/// <summary>
	/// Uses Unity's Social API on iOS and Google Play Games on Android, only if the local user is
	/// signed in; other platforms do nothing.
	/// </summary>
	public void displayLeaderboard()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Social.localUser.authenticated == true)
			{
				Social.ShowLeaderboardUI();
			}
		}else if(Application.platform == RuntimePlatform.Android)
		{
			if(PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI();
			}
		}
	}

	public void displayAchievements()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Social.localUser.authenticated == true)
			{
				Social.ShowAchievementsUI();
			}
		}else if(Application.platform == RuntimePlatform.Android)
		{
			if(PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				PlayGamesPlatform.Instance.ShowAchievementsUI();
			}
		}
	}
}
