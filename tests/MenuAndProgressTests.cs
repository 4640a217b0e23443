/*
 * Rebuilds the menu scene in code and drives LevelSelect, SnapScrolling, SkipVideo, LoadingScript,
 * LocalizedScript and PopUp through button calls, mouse input and Host frames. Each test then
 * checks text, active objects, saved PlayerPrefs and the loaded scene index. LoadMenu registers
 * builders for scenes 0 and 26 and loads scene 0. Select and Snap look the menu up again on each
 * access, so they follow whichever instance the latest load created. Star and unlock keys are
 * written before LoadMenu, and tests that try several setups call Host.Reset between them.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 1 to 8 of shared/jobs.md: the level select, its pages, the intro, the loading screen,
// localized text, the settings pop-up and sign-in.
public class MenuAndProgressTests : GameTest
{
    /// <summary>
    /// Looked up on every access, so after LoadMenu runs again these point at the newly built menu.
    /// </summary>
    static LevelSelect Select { get { return One<LevelSelect>(); } }
    static SnapScrolling Snap { get { return Select.refSnapScrolling; } }

    // Scene 0 as the menu's scene file holds it; the intro (26) and empty levels load beside it.
    static void LoadMenu()
    {
        // Builders are stored in Host.scenes by scene index and run on each load of that index, so
        // every LoadScene(0) builds the menu afresh.
        Host.scenes[0] = () =>
        {
            Services();
            Make("Main Camera", 0, 0, typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
            GameObject home = Make("Home", 0, 0), panel = Make("Panel", 0, 0);
            GameObject scroll = Child("Scroll", panel, typeof(RectTransform), typeof(SnapScrolling));
            var snap = scroll.GetComponent<SnapScrolling>();
            snap.Panel = Child("ScrollPanel", scroll, typeof(RectTransform)).GetComponent<RectTransform>();
            snap.CenterToCompare = Child("Center", scroll, typeof(RectTransform)).GetComponent<RectTransform>();
            snap.bttns = new GameObject[5];
            // Five pages placed 800 apart. The tests read page n as a panel x of -800 × n, for
            // example page 4 at -3200.
            for (int i = 0; i < 5; i++)
            {
                snap.bttns[i] = Child("Page", snap.Panel.gameObject, typeof(RectTransform));
                snap.bttns[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * 800, 0);
            }
            panel.SetActive(false);
            var select = Make("LevelSelect", 0, 0, typeof(LevelSelect)).GetComponent<LevelSelect>();
            select.HomeScreen = home;
            select.lvlSelectionPannel = panel;
            select.scrollView = scroll;
            select.refSnapScrolling = snap;
            select.hidingGM = new[] { panel };
            select.ErrorMessView = Make("LevelLocked", 0, 0);
            select.unlockLvlTxt = Label(select.ErrorMessView);
            select.ErrorMessView.SetActive(false);
            select.errorPackView = Make("PackLocked", 0, 0);
            select.unlockPackTxt = Label(select.errorPackView);
            select.errorPackView.SetActive(false);
            // Each of the 25 level buttons gets one lock image and three star objects. Locked and
            // StarsShown read whether these are active.
            for (int i = 0; i < 25; i++)
            {
                select.allBtn[i].unlockBtnImges = new[] { Make("Lock", 0, 0) };
                select.allBtn[i].stars = new[] { Make("Star", 0, 0), Make("Star", 0, 0), Make("Star", 0, 0) };
            }
            select.collectedStars = Label(panel);
            select.introBtnTxt = Label(home);
            select.gobackBtns = new[] { Label(panel) };
            select.nxtButton = Child("Next", panel, typeof(Button)).GetComponent<Button>();
            select.prevButton = Child("Previous", panel, typeof(Button)).GetComponent<Button>();
            select.btnSound = Clip("button");
            select.iosGC = Child("GameCenter", home);
            select.androidGC = Child("PlayGames", home);
        };
        // The intro camera sits under an animated rig and starts its audio, so the skip test can
        // check that both stop.
        Host.scenes[26] = () =>
        {
            GameObject rig = Make("CameraRig", 0, 0, typeof(Animator));
            GameObject cam = Child("Main Camera", rig, typeof(Camera), typeof(AudioSource));
            cam.tag = "MainCamera";
            cam.GetComponent<AudioSource>().Play();
            var skip = Make("SkipVideo", 0, 0, typeof(SkipVideo)).GetComponent<SkipVideo>();
            skip.subtitleTxt = Label(skip.gameObject);
            skip.skipText = Label(skip.gameObject);
        };
        Host.LoadScene(0);
        Host.Frame();
    }

    static void Stars(int total)
    {
        // Gives up to three stars per level from level 1 until total runs out. 5 gives Level1_Star
        // 3 and Level2_Star 2. 10 gives 3, 3, 3, 1. 55 gives 3 to levels 1–18 and 1 to level 19.
        for (int i = 1; total > 0; i++, total -= 3) PlayerPrefs.SetInt("Level" + i + "_Star", System.Math.Min(3, total));
    }

    /// <summary>
    /// Level numbers start at 1, while allBtn is indexed from 0. A level counts as locked when its
    /// lock image is active.
    /// </summary>
    static bool Locked(int level) { return Select.allBtn[level - 1].unlockBtnImges[0].activeInHierarchy; }
    static int StarsShown(int level) { int n = 0; foreach (GameObject s in Select.allBtn[level - 1].stars) if (s.activeInHierarchy) n++; return n; }

    [Fact]
    public void Level_select_shows_the_stars_and_locks_of_each_level()
    {
        // With FirstInstall set, opening level select shows the panel. The next test leaves it
        // unset and gets the intro scene instead.
        PlayerPrefs.SetInt("FirstInstall", 1);
        Stars(5);
        PlayerPrefs.SetInt("Level2_Unlocked", 1);
        PlayerPrefs.SetInt("Level6_Unlocked", 1);
        LoadMenu();
        // Five stars out of 25 levels at three each.
        Assert.Equal("5 / 75", Select.collectedStars.text);
        Assert.Equal("INTRO", Select.introBtnTxt.text);
        Assert.Equal("BACK", Select.gobackBtns[0].text);
        Select.lvlSelectionBtnClicked(true);
        Assert.True(Active(Select.lvlSelectionPannel));
        Assert.Equal(new[] { 3, 2, 0 }, new[] { StarsShown(1), StarsShown(2), StarsShown(3) });
        // Level 2 has its unlock key and level 3 has none. Level 6 is expected locked despite its
        // key, because five stars fall short of the ten its pack needs.
        Assert.Equal(new[] { false, false, true, true }, new[] { Locked(1), Locked(2), Locked(3), Locked(6) });
        Select.lvlSelectionBtnClicked(false);
        Assert.False(Active(Select.lvlSelectionPannel));
    }

    [Fact]
    public void First_play_turns_sound_and_music_on_and_opens_the_intro_and_back_from_a_level_opens_the_panel()
    {
        LoadMenu();
        Select.lvlSelectionBtnClicked(true);
        Host.Frame();
        // A first play is expected to load scene 26 and save both sound and music as on.
        Assert.Equal(26, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSfx"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicSfx"));

        // Returning from level 7 is expected to skip the home screen, open the panel on the second
        // page (x -800) and clear PrevLevel.
        PlayerPrefs.SetInt("PrevLevel", 7);
        Host.LoadScene(0);
        Host.Frame();
        Assert.False(Active(Select.HomeScreen));
        Assert.True(Active(Select.lvlSelectionPannel));
        Assert.Equal(-800, Snap.Panel.anchoredPosition.x);
        Assert.Equal(0, PlayerPrefs.GetInt("PrevLevel"));
    }

    [Fact]
    public void Pack_star_locks_open_at_their_edges()
    {
        // Each case sits on a pack edge. Level 6 needs 10 stars, so 9 stays shut and 10 opens.
        // Levels 21 and 25 need 55, so 54 stays shut and 55 opens.
        foreach (var c in new[] { new { level = 6, stars = 9, open = false }, new { level = 6, stars = 10, open = true },
            new { level = 21, stars = 54, open = false }, new { level = 25, stars = 55, open = true } })
        {
            Host.Reset();
            Stars(c.stars);
            PlayerPrefs.SetInt("FirstInstall", 1);
            PlayerPrefs.SetInt("Level" + c.level + "_Unlocked", 1);
            LoadMenu();
            Select.lvlSelectionBtnClicked(true);
            Assert.Equal(!c.open, Locked(c.level));
            Select.BtnClicked(c.level);
            Host.Frame();
            // An open level loads its own scene index. A shut one leaves scene 0 loaded and shows
            // the pack message.
            Assert.Equal(c.open ? c.level : 0, Application.loadedLevel);
            if (!c.open)
            {
                Assert.True(Active(Select.errorPackView));
                Assert.Equal("COLLECT " + (c.level == 6 ? 10 : 55) + " STARS TO UNLOCK", Select.unlockPackTxt.text);
            }
        }
    }

    [Fact]
    public void Choosing_a_level_opens_it_unless_it_is_locked()
    {
        PlayerPrefs.SetInt("Level2_Unlocked", 1);
        LoadMenu();
        // Level 3 has no unlock key, so choosing it shows the level message and blocks touch
        // scrolling until BackBtnClicked restores it.
        Select.BtnClicked(3);
        Assert.True(Active(Select.ErrorMessView));
        Assert.False(Snap.enableTouchControl);
        Assert.Equal("FINISH THE PREVIOUS LEVEL FIRST", Select.unlockLvlTxt.text);
        Snap.BackBtnClicked();
        Assert.True(Snap.enableTouchControl);

        // The loading text is active as soon as the level is chosen. The scene index changes only
        // after the next frame.
        Select.BtnClicked(2);
        Assert.False(Active(Select.lvlSelectionPannel));
        Assert.True(Active(LoadingScript.instance.LoadingText.gameObject));
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);

        LoadMenu();
        // deletePlayerPefs is expected to leave Level25_Star at 3 and level 25 open to load.
        Select.deletePlayerPefs();
        Assert.Equal(3, PlayerPrefs.GetInt("Level25_Star"));
        Select.BtnClicked(25);
        Host.Frame();
        Assert.Equal(25, Application.loadedLevel);

        LoadMenu();
        Select.loadIntroScreen();
        Host.Frame();
        Assert.Equal(26, Application.loadedLevel);
    }

    [Fact]
    public void Level_pages_move_by_arrows_swipes_and_drags_and_disable_the_end_arrows()
    {
        PlayerPrefs.SetInt("FirstInstall", 1);
        LoadMenu();
        Select.lvlSelectionBtnClicked(true);
        Host.Frame();
        // On the first page, the previous arrow is expected to be disabled.
        Assert.False(Select.prevButton.enabled);
        // MoveTowards(false) advances one page. After a 1 s glide, the panel is at -800 (page 1)
        // with both arrows enabled.
        Snap.MoveTowards(false);
        Host.Run(1);
        Assert.Equal(1, Snap.currentPage);
        Assert.Equal(-800, Snap.Panel.anchoredPosition.x, 0);
        Assert.True(Select.prevButton.enabled && Select.nxtButton.enabled);

        // Presses at x 500 for one frame, then releases at the given x and lets the page glide for
        // 1 s. A release at 300, 200 units to the left, moves one page forward.
        void Swipe(float to)
        {
            Host.mousePosition = new Vector3(500, 0, 0);
            Host.mouseDown = true;
            Host.Frame();
            Host.mousePosition = new Vector3(to, 0, 0);
            Host.mouseUp = true;
            Host.Run(1);
        }
        Swipe(300);
        Assert.Equal(-1600, Snap.Panel.anchoredPosition.x, 0);
        Assert.Equal(2, Snap.currentPage);

        // A drag ended at -3150 is expected to pick the last page (4) and disable the next arrow
        // at once, before the glide reaches -3200.
        Snap.StartDrag();
        Snap.Panel.anchoredPosition = new Vector2(-3150, 0);
        Host.Frame();
        Snap.EndDrag();
        Assert.Equal(4, Snap.currentPage);
        Assert.False(Select.nxtButton.enabled);
        Host.Run(1);
        Assert.Equal(-3200, Snap.Panel.anchoredPosition.x, 0);
        // Four steps back land on page 0 with the arrow states reversed. One more swipe then
        // enables both arrows again.
        for (int i = 0; i < 4; i++) Snap.MoveTowards(true);
        Host.Frame();
        Assert.True(Select.nxtButton.enabled && !Select.prevButton.enabled);
        Swipe(300);
        Assert.True(Select.prevButton.enabled && Select.nxtButton.enabled);
    }

    [Fact]
    public void Intro_video_shows_skip_and_subtitles_and_skips_to_level_one()
    {
        LoadMenu();
        Select.loadIntroScreen();
        Host.Run(0.1f);
        var skip = One<SkipVideo>();
        Assert.Equal("SKIP VIDEO", skip.skipText.text);
        // The loading text is expected hidden once the intro has run for 0.1 s.
        Assert.False(Active(LoadingScript.instance.LoadingText.gameObject));
        // changeTxt(14) sets the subtitle to INTRO, and makeItNull clears it. SkipToLevelOne also
        // clears it, stops the camera audio, sets the rig's animator speed to 0 and shows the
        // loading text; level 1 loads on the next frame.
        skip.changeTxt(14);
        Assert.Equal("INTRO", skip.subtitleTxt.text);
        skip.makeItNull();
        Assert.Equal("", skip.subtitleTxt.text);
        skip.changeTxt(14);
        skip.SkipToLevelOne();
        Assert.Equal("", skip.subtitleTxt.text);
        Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Camera.main.transform.parent.GetComponent<Animator>().speed);
        Assert.True(Active(LoadingScript.instance.LoadingText.gameObject));
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Loading_screen_shows_on_a_load_hides_once_loaded_and_survives_scene_loads()
    {
        LoadMenu();
        LoadingScript loading = LoadingScript.instance;
        // The text is set while the menu loads but stays hidden until a load starts.
        Assert.Equal("LOADING", loading.LoadingText.text);
        Assert.False(Active(loading.LoadingText.gameObject));
        Select.loadIntroScreen();
        Assert.True(Active(loading.LoadingText.gameObject));
        Host.Frame();
        Assert.False(Active(loading.LoadingText.gameObject));
        // Loading the menu again keeps the same LoadingScript instance and leaves one
        // LoadingScript and one LocalizedScript in the scene.
        Host.LoadScene(0);
        Host.Frame();
        Assert.Same(loading, LoadingScript.instance);
        Assert.Single(Object.FindObjectsOfType(typeof(LoadingScript)));
        Assert.Single(Object.FindObjectsOfType(typeof(LocalizedScript)));
    }

    [Fact]
    public void Localized_text_follows_the_system_language()
    {
        // The language is chosen before loading, since the loading text is filled in during the
        // load.
        Host.language = SystemLanguage.German;
        LoadMenu();
        Assert.Equal("LADEN", LoadingScript.instance.LoadingText.text);
        Select.BtnClicked(6);
        Assert.Equal("SAMMLE 10 STERNE ZUM FREISCHALTEN", Select.unlockPackTxt.text);

        Host.Reset();
        Host.language = SystemLanguage.Italian;
        LoadMenu();
        Assert.Equal("CARICAMENTO", LoadingScript.instance.LoadingText.text);
    }

    [Fact]
    public void Every_language_the_game_reads_has_all_its_texts()
    {
        LoadMenu();
        // Tries every SystemLanguage value, and each listed id must give a non-empty string in
        // every one of them.
        foreach (SystemLanguage language in System.Enum.GetValues(typeof(SystemLanguage)))
        {
            Host.language = language;
            foreach (int i in new[] { 11, 13, 14, 15, 16, 17, 19, 20, 24, 25, 26 }) Assert.NotEqual("", LocalizedScript.instance.getString(i));
            Assert.Equal("", LocalizedScript.instance.getString(0));
        }
    }

    static PopUp SettingsPopUp()
    {
        // The four children are the on and off indicators for music and sound, which the pop-up
        // shows or hides from the saved settings.
        GameObject settings = Make("Settings", 0, 0, typeof(Animator), typeof(AudioSource), typeof(PopUp));
        var popUp = settings.GetComponent<PopUp>();
        popUp.MusicOn = Child("MusicOn", settings);
        popUp.MusicOff = Child("MusicOff", settings);
        popUp.SFXOn = Child("SoundOn", settings);
        popUp.SFXOff = Child("SoundOff", settings);
        popUp.btnSound = Clip("button");
        return popUp;
    }

    [Fact]
    public void Settings_pop_up_opens_closes_and_keeps_music_and_sound()
    {
        // Music is on and sound is unset. After one frame, the pop-up's own source is expected to
        // be playing, MusicOff and SFXOn hidden, and PopUpClose set.
        PlayerPrefs.SetInt("MusicSfx", 1);
        Make("Main Camera", 0, 0, typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
        PopUp popUp = SettingsPopUp();
        Host.Frame();
        var anim = popUp.GetComponent<Animator>();
        Assert.True(popUp.GetComponent<AudioSource>().isPlaying);
        Assert.False(popUp.MusicOff.activeInHierarchy);
        Assert.False(popUp.SFXOn.activeInHierarchy);
        Assert.True(anim.GetBool("PopUpClose"));
        // popUpPanel toggles: the first call sets PopUpOpen and the second clears it.
        popUp.popUpPanel();
        Assert.True(anim.GetBool("PopUpOpen"));
        popUp.popUpPanel();
        Assert.False(anim.GetBool("PopUpOpen"));

        var buttons = Camera.main.GetComponent<AudioSource>();
        // In this test sfxBtnClicked drives music and tapSfxBtnClicked drives sound. The button
        // clip lands on the Main Camera's source only once SoundSfx is 1. So turning music off
        // records nothing, and each of the two later clicks records one.
        popUp.sfxBtnClicked(false);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicSfx"));
        Assert.False(popUp.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(buttons.played);
        popUp.tapSfxBtnClicked(true);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSfx"));
        Assert.Single(buttons.played);
        popUp.sfxBtnClicked(true);
        Assert.Equal(2, buttons.played.Count);

        // Printed captures what a call prints. The test expects nothing before sign-in, the
        // leaderboard page after Play Games sign-in, and the achievements page on IPhonePlayer
        // after Social sign-in.
        Assert.Equal("", Printed(popUp.displayLeaderboard));
        PlayGamesPlatform.Instance.Authenticate(signedIn => { });
        Assert.Contains("Leaderboard page", Printed(popUp.displayLeaderboard));
        Host.platform = RuntimePlatform.IPhonePlayer;
        Social.localUser.Authenticate(signedIn => { });
        Assert.Contains("Achievements page", Printed(popUp.displayAchievements));
    }

    [Fact]
    public void Sign_in_uses_Play_Games_on_Android_and_Game_Center_on_iOS()
    {
        // On the default platform the menu signs in through Play Games and shows its button. On
        // IPhonePlayer it signs in through Social, shows the Game Center button and logs that the
        // achievement banner is on.
        LoadMenu();
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        Assert.False(Social.localUser.authenticated);
        Assert.True(Active(Select.androidGC));
        Assert.False(Active(Select.iosGC));

        Host.Reset();
        Host.platform = RuntimePlatform.IPhonePlayer;
        string log = Printed(LoadMenu);
        Assert.True(Social.localUser.authenticated);
        Assert.False(PlayGamesPlatform.Instance.localUser.authenticated);
        Assert.True(Active(Select.iosGC));
        Assert.False(Active(Select.androidGC));
        Assert.Contains("Achievement banner on", log);
    }
}
