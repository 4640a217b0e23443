/*
 * Handles the level-end trigger. When the player enters, player input, motion and camera follow
 * are frozen, all parallax backgrounds stop, the end sound plays, and orb and survival progress is
 * saved to PlayerPrefs. After 1.5 seconds, delay15 calls the game manager's completion handler. It
 * then sums stars and orbs over levels 1 to 25, reports the all-stars achievements, and shows the
 * interstitial ad requested in Start. Each achievement is sent through AchivmentUnlocked only
 * while its PlayerPrefs flag is still 0; the flag is then set to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;

public class LevelCompleted : MonoBehaviour {

    /// <summary>
    /// Every Parallax component found at Start. All of them are disabled when the level ends.
    /// </summary>
    Parallax[] bgElements;
    // Use this for initialization
    void Start () {
        AdmobAd.Instance().LoadInterstitialAd(true);
      bgElements = FindObjectsOfType(typeof(Parallax)) as Parallax[];
    }
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D abc)
    {
        if(abc.tag == "Player")
        {
            // Disables input, zeroes the speed multiplier and both velocities, and resets the
            // rotation, so the player stops where it reached the goal.
            abc.GetComponent<inputScript>().enabled = false;
            abc.GetComponent<playerScript>().anyKeyPressed = false;
            abc.GetComponent<playerScript>().custParameters.speedMultiPlyer = 0;
            abc.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            abc.GetComponent<Rigidbody2D>().angularVelocity = 0;
            abc.transform.eulerAngles = Vector3.zero;
            abc.GetComponent<playerScript>().startjumping = true;
            Camera.main.GetComponent<CameraFollow>().enabled = false;
            for(int i = 0; i < bgElements.Length; i++)
            {
                bgElements[i].enabled = false;
            }
            if(PlayerPrefs.GetInt("SoundSfx") == 1)
            {
                abc.GetComponent<AudioSource>().PlayOneShot(abc.GetComponent<playerScript>().levelEndSound);
            }

            // No Star-tagged objects left in the scene counts as every orb collected. This is
            // saved as the Level<n>_Orb flag that delay15 later sums.
            if(GameObject.FindGameObjectsWithTag("Star").Length == 0)
            {
                Debug.Log("All Orbs Collected in Level " + Application.loadedLevel);
                PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Orb", 1);
            }
           
            // Survival achievements apply only when ResetScript reports no death in this run, and
            // only for build indices 8, 13, 16, 24 and 25. Each case checks and sets its own
            // _Survived flag, so it is reported only the first time.
            if (!Camera.main.GetComponent<ResetScript>().hasDied)
            {
                switch(Application.loadedLevel)
                {
                    case 8 :
                        if(PlayerPrefs.GetInt("Level" + Application.loadedLevel + "_Survived") == 0)
                        {
                            Debug.Log("Achievement Unlocked : Survived");
                            PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Survived" , 1);
                            AchivmentUnlocked("ACHIEVEMENT_SURVIVED_LEVEL8_ID");
                        }
                        break;
                    case 13 :
                        if (PlayerPrefs.GetInt("Level" + Application.loadedLevel + "_Survived") == 0)
                        {
                            Debug.Log("Achievement Unlocked : Survived");
                            PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Survived", 1);
                            AchivmentUnlocked("ACHIEVEMENT_SURVIVED_LEVEL13_ID");
                        }
                        break;
                    case 16 :
                        if (PlayerPrefs.GetInt("Level" + Application.loadedLevel + "_Survived") == 0)
                        {
                            Debug.Log("Achievement Unlocked : Survived");
                            PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Survived", 1);
                            AchivmentUnlocked("ACHIEVEMENT_SURVIVED_LEVEL16_ID");
                        }
                        break;
                    case 24 :
                        if (PlayerPrefs.GetInt("Level" + Application.loadedLevel + "_Survived") == 0)
                        {
                            Debug.Log("Achievement Unlocked : Survived");
                            PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Survived", 1);
                            AchivmentUnlocked("ACHIEVEMENT_SURVIVED_LEVEL24_ID");
                        }
                        break;
                    case 25 :
                        if (PlayerPrefs.GetInt("Level" + Application.loadedLevel + "_Survived") == 0)
                        {
                            Debug.Log("Achievement Unlocked : Survived");
                            PlayerPrefs.SetInt("Level" + Application.loadedLevel + "_Survived", 1);
                            AchivmentUnlocked("ACHIEVEMENT_SURVIVED_LEVEL25_ID");
                        }
                        break;
                }
            }
            // The remaining completion work runs in delay15 after a 1.5-second wait.
            StartCoroutine(delay15());

        }
    }
    /// <summary>
    /// Totals cover build indices 1 to 25. 75 is 25 levels times 3 stars, and 25 means every
    /// level's orb flag is set.
    /// </summary>
    IEnumerator delay15()
    {
        yield return new WaitForSeconds(1.5f);
        Camera.main.GetComponent<GameManagerScript>().lvlCompleted();
        int TotalOrbs = 0;
        int TotalStars = 0;
        for (int i = 1; i < 26; i++)
        {
            TotalOrbs = TotalOrbs + PlayerPrefs.GetInt("Level" + i + "_Orb");
            TotalStars = TotalStars + PlayerPrefs.GetInt("Level" + i + "_Star");
        }
        Debug.Log("All Orbs Collected in " + TotalOrbs + " Levels in all");
        if (TotalStars == 75)
        {
            
            if (PlayerPrefs.GetInt("AllStars_Achievement") == 0)
            {
                Debug.Log("Achievement Unlocked : All Stars Collected");
                PlayerPrefs.SetInt("AllStars_Achievement", 1);
                AchivmentUnlocked("ACHIEVEMENT_ALL_STARS_ID");
            }
            // This check sits inside the all-stars branch, so the combined achievement needs both
            // 75 stars and 25 orb flags.
            if (TotalOrbs == 25)
            {
                if(PlayerPrefs.GetInt("AllStars_n_Orbs_Achievement") == 0)
                {
                    Debug.Log("Achievement Unlocked : All Stars and Orbs Collected");
                    PlayerPrefs.SetInt("AllStars_n_Orbs_Achievement", 1);
                    AchivmentUnlocked("ACHIEVEMENT_ALL_STARS_AND_ORBS_ID");
                }
            }
        }
        // Shows the interstitial that Start requested when the level loaded.
        AdmobAd.Instance().ShowInterstitialAd();
    }
    /// <summary>
    /// On every physics step while the player is inside the goal, keeps the Animator's Transition
    /// parameter at 5.
    /// </summary>
    void OnTriggerStay2D(Collider2D abc)
    {
        if (abc.tag == "Player")
        {
            abc.GetComponent<Animator>().SetInteger("Transition", 5);          
        }
    }

    /// <summary>
    /// Reports 100 percent progress for the given achievement ID: through Social on iPhone, and
    /// through Google Play Games on every other platform. In either case nothing is sent unless the
    /// user is signed in. The callback only logs success or failure.
    /// </summary>
    private void AchivmentUnlocked(string achivNumb)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(achivNumb, 100, (bool sucess) =>
                {
                    if (sucess)
                    {
                        Debug.Log("Posted Achivment for (IOS) " + achivNumb);
                    }
                    else
                    {
                        Debug.Log("Failed to Post for (IOS) " + achivNumb);
                    }

                }
            );
            }
        }
        else if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achivNumb, 100, (bool sucess) =>
            {
                if (sucess)
                {
                    Debug.Log("Posted Achivment for " + achivNumb);
                }
                else
                {
                    Debug.Log("Failed to Post for " + achivNumb);
                }

            }
                );
        }

    }
}
