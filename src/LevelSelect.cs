/*
 * Runs the level-select menu. Start signs in to Google Play Games on Android or Game Center on
 * iPhone, localizes texts, marks level 1 unlocked, and shows the saved star total out of 75.
 * allStarsCalculation refreshes the 25 level buttons from PlayerPrefs: lock images, earned stars,
 * and locks for levels past 5 until the star total reaches LoadingScript's threshold for their
 * pack of five. BtnClicked applies the same pack rule and the per-level unlock flag before loading
 * a scene. Update hides the loading screen and sets the page arrows from SnapScrolling's current
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
public class LevelSelect : MonoBehaviour {

    public GameObject[] hidingGM;
    public GameObject lvlSelectionPannel;
    public GameObject scrollView;
    public GameObject ErrorMessView;
    public GameObject errorPackView;

    public SnapScrolling refSnapScrolling;
    [Header("Button Ref")]
    [Space(5)]
    public ButtonStar[] allBtn = new ButtonStar[25];
    public GameObject HomeScreen;
    [Space(5)]
    [Header("Txt")]
    public Text collectedStars;
    public Text unlockPackTxt;
    public Text unlockLvlTxt;
    public Text introBtnTxt;
    public Text[] gobackBtns;

    [Header("Nxt previous btn")]
    public Button nxtButton;
    public Button prevButton;
    int MyPage;
    public AudioClip btnSound;
    public GameObject iosGC;
    public GameObject androidGC;
    


    // Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            iosGC.SetActive(false);
            androidGC.SetActive(true);
            if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
                GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool sucess) =>
                {
                    if (sucess)
                    {
                        Debug.Log("authecated ");
                    }
                    else
                    {
                        Debug.Log("log in failed ");
                    }
                });

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iosGC.SetActive(true);
            androidGC.SetActive(false);
            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool sucess) =>
                {
                    if (sucess)
                    {
                        UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
                        Debug.Log("authecated ");
                    }
                    else
                    {
                        Debug.Log("log in failed ");
                    }
                });
            }
        }
		// A non-zero PrevLevel opens the level panel straight away instead of the home screen. It
		// is cleared right after, so the next Start shows the home screen.
		if(PlayerPrefs.GetInt("PrevLevel") != 0)
		{
			allStarsCalculation();
			HomeScreen.SetActive(false);
			lvlSelectionPannel.SetActive(true);
		}
		PlayerPrefs.SetInt("PrevLevel", 0);
		unlockLvlTxt.text = LocalizedScript.instance.getString(17);
		introBtnTxt.text = LocalizedScript.instance.getString(14);
        for (int i = 0; i < gobackBtns.Length; i++)
        {
            gobackBtns[i].text = LocalizedScript.instance.getString(11);
        }

        // Level 1 is marked unlocked, and the time scale is set back to 1, on every start of this
        // menu.
        PlayerPrefs.SetInt("Level1_Unlocked", 1);
        Time.timeScale = 1;
        int totalStars = 0;
        for (int i = 1; i < 26; i++)
        {
            totalStars = totalStars + PlayerPrefs.GetInt("Level" + i + "_Star");
        }
        collectedStars.text = totalStars +" / "+ 75;

        MyPage = refSnapScrolling.currentPage;
    }

    public void lvlSelectionBtnClicked(bool showLvl)
    {
        if (PlayerPrefs.GetInt("SoundSfx") == 1)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(btnSound);
        }
        // On first install, turns sound and music on, sets the FirstInstall flag, and loads scene
        // 26 (the same scene loadIntroScreen loads) instead of toggling the panel.
        if (PlayerPrefs.GetInt("FirstInstall") == 0)
        {
            PlayerPrefs.SetInt("SoundSfx", 1);
            PlayerPrefs.SetInt("MusicSfx", 1);
            PlayerPrefs.SetInt("FirstInstall", 1);
            Application.LoadLevelAsync(26);
        }
        else
        {
            
            refSnapScrolling.enabled = showLvl;
            if (showLvl)
            {
                allStarsCalculation();
            }
            // The scroll content goes back to its anchored origin each time the panel is shown or
            // hidden.
            scrollView.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            lvlSelectionPannel.SetActive(showLvl);
        }
    }
    /// <summary>
    /// Button i stands for level i + 1. The star total is computed once up front for the pack-lock
    /// check at the end of the loop.
    /// </summary>
    void allStarsCalculation()
    {
        
        int totalStars = 0;
        for (int i = 1; i < 26; i++)
        {
            totalStars = totalStars + PlayerPrefs.GetInt("Level" + i + "_Star");
        }
        for (int i = 0; i < allBtn.Length; i++)
        {


            string prefName = "Level" + (i + 1) + "_Unlocked";
            if (PlayerPrefs.GetInt(prefName) == 1)
            {
                for (int j = 0; j < allBtn[i].unlockBtnImges.Length; j++)
                {
                    allBtn[i].unlockBtnImges[j].SetActive(false);
                }
            }
            else
            {
                for (int j = 0; j < allBtn[i].unlockBtnImges.Length; j++)
                {
                    allBtn[i].unlockBtnImges[j].SetActive(true);
                }
            }

            string _prefname = "Level" + (i + 1) + "_Star";
            int collectedStars = 0;
            if (PlayerPrefs.HasKey(_prefname))
            {
                collectedStars = PlayerPrefs.GetInt(_prefname);
            }

            // Clears all three star images, then lights the first collectedStars of them. For
            // example, 2 saved stars lights stars[0] and stars[1].
            for (int j = 0; j < 3; j++)
            {
                allBtn[i].stars[j].SetActive(false);
            }
            for (int j = 0; j < collectedStars; j++)
            {
                allBtn[i].stars[j].SetActive(true);
            }

            // Levels from 6 up are grouped in packs of five, and i / 5 gives the pack: level 6 has
            // i = 5, so pack 1 uses afterHowManyStarsToUnlock[0]. Too few stars shows the lock
            // images again even when the level's own unlock flag is 1.
            if (i + 1 > 5)
            {
                int countGroupOf5 = i / 5;
                if (totalStars < LoadingScript.instance.afterHowManyStarsToUnlock[countGroupOf5 - 1])
                {
                    for (int j = 0; j < allBtn[i].unlockBtnImges.Length; j++)
                    {
                        allBtn[i].unlockBtnImges[j].SetActive(true);
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Clears all saved data, then writes 3 stars and an unlocked flag for each of the 25 levels.
	/// </summary>
	public void deletePlayerPefs()
	{
		PlayerPrefs.DeleteAll();
		for(int i = 1; i < 26; i++)
		{
			PlayerPrefs.SetInt("Level" + i + "_Star", 3);
			PlayerPrefs.SetInt("Level" + i + "_Unlocked", 1);
		}
		
	}
	
	public void loadIntroScreen()
	{
        LoadingScript.instance.ShowLoadingScreen();
        Application.LoadLevelAsync(26);
	}
	
    /// <summary>
    /// level is the build index. For level 11, currentPack is (11-1)/5 = 2, so
    /// afterHowManyStarsToUnlock[1] applies, the same index allStarsCalculation uses for i = 10.
    /// </summary>
    public void BtnClicked(int level)
    {
		if(level > 5)
		{
			int currentPack = (level-1)/5;
			int totalStars = 0;
			for (int i = 1; i < 26; i++)
			{
				totalStars = totalStars + PlayerPrefs.GetInt("Level" + i + "_Star");
			}
			if(totalStars < LoadingScript.instance.afterHowManyStarsToUnlock[currentPack-1])
			{
				// Both error views also turn off SnapScrolling touch control, and return without
				// loading.
				errorPackView.SetActive(true);
				refSnapScrolling.enableTouchControl = false;
				unlockPackTxt.text = LocalizedScript.instance.getString(24)+" "+ LoadingScript.instance.afterHowManyStarsToUnlock[currentPack - 1]+" "+ LocalizedScript.instance.getString(25);
				return;
			}
		}
		
        if (PlayerPrefs.GetInt("Level" + level + "_Unlocked") == 0)
        {
            ErrorMessView.SetActive(true);
            refSnapScrolling.enableTouchControl = false;
            return;
        }
        // Hides the listed objects, shows the loading screen, and starts the async load of that
        // build index.
        for (int i = 0; i < hidingGM.Length; i++)
        {
            hidingGM[i].SetActive(false);
        }
        LoadingScript.instance.ShowLoadingScreen();
        Application.LoadLevelAsync(level);

    }

    // Update is called once per frame
    void Update()
    {
        // The loading screen is hidden on every frame when no level load is in progress.
        if (!Application.isLoadingLevel)
        {
            LoadingScript.instance.HideLoadingScreen();
        }
        // Page 0 is the first page and page 4 the last, so the previous or next button is disabled
        // at each end.
        if (refSnapScrolling.currentPage == 0)
        {
            prevButton.enabled = false;
            nxtButton.enabled = true;
        }
        else if (refSnapScrolling.currentPage == 4)
        {
            nxtButton.enabled = false;
            prevButton.enabled = true;
        }
        else
        {
            prevButton.enabled = true;
            nxtButton.enabled = true;
        }
    }
}
