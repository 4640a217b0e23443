/*
 * Plays whole levels through the test host. Each test loads a level with LoadLevel, sometimes
 * adding objects in a setup callback. It then drives the player through Host axes, touch flags or
 * direct position changes, and advances time with Host.Run or Host.Frame. Results are read back
 * from the HUD (GameManagerScript), PlayerPrefs, the PlayGamesPlatform report list and the Flurry
 * event list. PlayerPrefs written before LoadLevel set sound, music and saved stars. Some tests
 * set Resetter's static flags directly to start a death or reset without any collision.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 9 to 16 of shared/jobs.md: the HUD, orbs and stars, finishing, moving, camera, deaths,
// resets and checkpoints.
public class PlayingALevelTests : GameTest
{
    /// <summary>
    /// The axis value stays as set until the next call, so tests set it back to 0 to release a key.
    /// </summary>
    static void Hold(string axis, float value) { Host.axes[axis] = value; }
    static Vector3 PlayerAt { get { return ThePlayer.transform.position; } }

    /// <summary>
    /// The collectible sits at y 0.5, the height the player is expected to stand at. It is a
    /// trigger, so the player passes through it while CollectCoins reacts.
    /// </summary>
    static void Coin(string tag, float x)
    {
        GameObject coin = Make(tag, x, 0.5f, typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(CollectCoins));
        coin.tag = tag;
        coin.GetComponent<CircleCollider2D>().isTrigger = true;
    }

    /// <summary>
    /// The tag passed in (Crusher, Laser, DeathFall) is what the tests rely on to pick which death
    /// is played when the player enters the trigger.
    /// </summary>
    static GameObject Deadly(string tag, float x) { GameObject d = Box(tag, x, 0.5f, 1, 1, true, typeof(Explode)); d.tag = tag; return d; }
    static void LevelEnd(float x) { Box("LevelEnd", x, 5, 1, 12, true, typeof(LevelCompleted)); }
    /// <summary>
    /// Each kind of death has its own object with its own tag, so the tag chooses which death
    /// animation's PlayerIsCrushed flag is read.
    /// </summary>
    static bool Crushed(string deadTag) { return GameObject.FindGameObjectWithTag(deadTag).GetComponent<Animator>().GetBool("PlayerIsCrushed"); }

    /// <summary>
    /// Builds a level50ControlScript driving the given wagon body, using an unpressed switch at
    /// (40, 5) as its lever. It indexes tradMil directly, so that array must already have at least
    /// two slots.
    /// </summary>
    static level50ControlScript Level50(Rigidbody2D wagon)
    {
        var control = Make("Control", 0, 0, typeof(level50ControlScript)).GetComponent<level50ControlScript>();
        control.weagonRigidBody = wagon;
        control.refLeverScript = Switch(40, 5);
        control.Gear1 = Make("Gear1", 0, 9, typeof(RotateElement)).GetComponent<RotateElement>();
        // All four gear slots point to the one RotateElement, so only one gear object is created.
        control.Gear2 = control.Gear3 = control.Gear4 = control.Gear1;
        for (int i = 0; i < 2; i++) control.tradMil[i] = Make("TreadMill", 0, 9, typeof(AudioSource), typeof(TreadMillVelocity)).GetComponent<TreadMillVelocity>();
        return control;
    }

    [Fact]
    public void HUD_shows_the_level_pauses_and_moves_between_levels()
    {
        LoadLevel(3);
        // Scene 4 gets scene 3's content so that pressing Next from level 3 has a level to load.
        Host.scenes[4] = Host.scenes[3];
        GameManagerScript gm = Hud;
        Assert.Equal("LEVEL : 3", gm.pausedLevelTxt.text);
        Assert.Equal("PAUSED", gm.pausedTxt.text);
        Assert.Equal("LEVEL : 3 COMPLETED", gm.lvlTxt.text);

        // Pausing sets timeScale to 0 and unpausing restores it to 1.
        gm.pauseBtnClicked(true);
        Assert.Equal(0f, Time.timeScale);
        gm.pauseBtnClicked(false);
        Assert.Equal(1f, Time.timeScale);
        gm.setPopUpText(17);
        Assert.True(Active(gm.popUpTxt.gameObject));
        Assert.Equal("FINISH THE PREVIOUS LEVEL FIRST", gm.popUpTxt.text);
        gm.hidePopUpText();
        Assert.False(Active(gm.popUpTxt.gameObject));

        // A scene change only shows after a Host.Frame, so every button click is followed by one
        // before loadedLevel is read.
        gm.replyBtnClicked();
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
        Hud.NextBtnClicked();
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Hud.homeBtnClicked();
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        // Going home is expected to record the level just left, 4, as PrevLevel.
        Assert.Equal(4, PlayerPrefs.GetInt("PrevLevel"));
    }

    [Fact]
    public void Next_asks_for_the_next_packs_stars_from_level_5_to_level_20()
    {
        // Each case gives a level, the total stars saved before it, and whether Next should open
        // the level after it. The gates checked are 10 stars at level 5 and 55 at level 20. Levels
        // 4 and 21 open with no stars at all.
        foreach (var c in new[] { new { level = 4, stars = 0, opens = true }, new { level = 5, stars = 9, opens = false },
            new { level = 5, stars = 10, opens = true }, new { level = 20, stars = 54, opens = false },
            new { level = 20, stars = 55, opens = true }, new { level = 21, stars = 0, opens = true } })
        {
            // Host.Reset between cases clears the stars saved by the previous case.
            Host.Reset();
            // Spreads the total over levels at 3 per level. For 10 stars, i runs 1..4 and saves 3,
            // 3, 3, 1. For 55, i runs 1..19 and the 19th level gets min(3, 55 - 54) = 1. For 0,
            // level 1 gets 0.
            for (int i = 1; i <= c.stars / 3 + 1; i++) PlayerPrefs.SetInt("Level" + i + "_Star", System.Math.Min(3, c.stars - 3 * (i - 1)));
            LoadLevel(c.level);
            Hud.NextBtnClicked();
            Host.Frame();
            // A locked Next keeps the current level loaded and shows the error view instead.
            Assert.Equal(c.opens ? c.level + 1 : c.level, Application.loadedLevel);
            if (!c.opens)
            {
                Assert.True(Active(Hud.errorMessView));
                Assert.Equal("COLLECT " + (c.level == 5 ? 10 : 55) + " STARS TO UNLOCK", Hud.errorTxt.text);
            }
        }
    }

    [Fact]
    public void Pause_stops_time_and_the_player()
    {
        LoadLevel(1);
        Hold("Horizontal", 1);
        Host.Run(0.5f);
        Hud.pauseBtnClicked(true);
        // x is read after pausing, so any movement during the following second would break the
        // equality.
        float x = PlayerAt.x;
        Host.Run(1);
        Assert.Equal(x, PlayerAt.x);
        Hud.pauseBtnClicked(false);
        Host.Run(0.5f);
        Assert.True(PlayerAt.x > x);
    }

    [Fact]
    public void Music_and_sound_buttons_follow_and_set_the_prefs()
    {
        PlayerPrefs.SetInt("MusicSfx", 1);
        LoadLevel(1);
        GameManagerScript gm = Hud;
        // With MusicSfx at 1, the HUD's music is playing and the sfx button shows instead of the
        // sound button.
        Assert.True(gm.GetComponent<AudioSource>().isPlaying);
        Assert.True(Active(gm.sfxBtn));
        Assert.False(Active(gm.soundBtn));
        var playerAudio = ThePlayer.GetComponent<AudioSource>();

        // Nothing has played on the player's source yet. The sound click then adds one entry and
        // the sfx click another, giving counts 0, 1 and 2. sfxBtnClicked(false) is the call
        // expected to turn MusicSfx off and stop the music.
        gm.pauseBtnClicked(true);
        Assert.Empty(playerAudio.played);
        gm.soundBtnClicked(true);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSfx"));
        Assert.Single(playerAudio.played);
        gm.sfxBtnClicked(false);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicSfx"));
        Assert.False(gm.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, playerAudio.played.Count);
    }

    [Fact]
    public void Collecting_orbs_and_stars_scores_and_a_death_puts_them_back()
    {
        LoadLevel(1, () => { Coin("Star", 2); Coin("MainStar", 3); });
        GameObject orb = GameObject.FindGameObjectWithTag("Star"), star = GameObject.FindGameObjectWithTag("MainStar");
        // The player is moved straight onto each item instead of walked there, so only the pickup
        // itself is tested.
        ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
        Host.Run(0.1f);
        Assert.Equal("CollectedStar", orb.tag);
        Assert.Equal(0f, orb.GetComponent<SpriteRenderer>().color.a);
        ThePlayer.transform.position = new Vector3(3, 0.5f, 0);
        Host.Run(0.5f);
        Assert.Equal("CollectedMainStar", star.tag);
        Assert.False(star.GetComponent<SpriteRenderer>().enabled);
        // HUD star 0 at full scale marks one main star earned; star 1 stays at zero scale.
        Assert.Equal(Vector3.one, Hud.starsPosition[0].localScale);
        Assert.Equal(Vector3.zero, Hud.starsPosition[1].localScale);
        Assert.Equal(11, Get<int>(Hud, "score"));

        // Setting Resetter.reset starts the same reset a death does. After four seconds, tags,
        // alpha, colliders, score and HUD stars are expected back at their starting values.
        Resetter.reset = true;
        Host.Run(4);
        Assert.Equal("Star", orb.tag);
        Assert.Equal(1f, orb.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("MainStar", star.tag);
        Assert.True(star.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(0, Get<int>(Hud, "score"));
        Assert.Equal(Vector3.zero, Hud.starsPosition[0].localScale);
    }

    [Fact]
    public void Finishing_a_level_saves_stars_unlocks_the_next_and_shows_the_score()
    {
        // Every test that checks PlayGamesPlatform.Instance.reports calls Authenticate first.
        PlayGamesPlatform.Instance.Authenticate(signedIn => { });
        PlayerPrefs.SetInt("SoundSfx", 1);
        // Walking right from the start, the player passes the orb at 2 and the main star at 3
        // before reaching the level end at 5.
        LoadLevel(3, () => { Coin("Star", 2); Coin("MainStar", 3); LevelEnd(5); });
        Hold("Horizontal", 1);
        Host.Run(2.5f);
        // By 2.5 seconds the player is at the level end, input is switched off and the level end
        // sound has played. The completion panel is only checked after 2.5 more seconds.
        Assert.False(ThePlayer.GetComponent<inputScript>().enabled);
        Assert.Contains(ThePlayer.GetComponent<playerScript>().levelEndSound, ThePlayer.GetComponent<AudioSource>().played);
        Host.Run(2.5f);
        GameManagerScript gm = Hud;
        Assert.True(Active(gm.lvlCompletePannel));
        Assert.False(Active(gm.toHideButtons[0].gameObject));
        Assert.Equal("SCORE : 11", gm.scoreTxt.text);
        // One main star saves Level3_Star as 1, unlocks level 4, and records the orb under
        // Level3_Orb.
        Assert.Equal(1, PlayerPrefs.GetInt("Level3_Star"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level4_Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3_Orb"));
        Assert.Equal(Vector3.one, gm.lvlCompltedStars[0].localScale);
        Assert.Equal(Vector3.zero, gm.lvlCompltedStars[1].localScale);
        Assert.Contains(gm.starSound, ThePlayer.GetComponent<AudioSource>().played);
        // Leaderboard reports read "score S on ID". Achievement reports start with "progress" and
        // end with the achievement ID.
        Assert.Contains("score 11 on LEADERBOARD_ID_03", PlayGamesPlatform.Instance.reports);
        Assert.Contains(FlurryAnalytics.Instance().events, e => e.Key == "Stars" && e.Value["Level 3"] == "StarsCollected 1");
    }

    [Fact]
    public void Finishing_keeps_the_best_stars_and_unlocks_achievements_once()
    {
        PlayGamesPlatform.Instance.Authenticate(signedIn => { });
        // Levels 1 to 25 start with 3 stars and their orb. Level 8 is lowered to 2, so finishing
        // it with all three main stars completes every level and should unlock both all-stars
        // achievements.
        for (int i = 1; i <= 25; i++) { PlayerPrefs.SetInt("Level" + i + "_Star", 3); PlayerPrefs.SetInt("Level" + i + "_Orb", 1); }
        PlayerPrefs.SetInt("Level8_Star", 2);
        LoadLevel(8, () => { for (int x = 1; x < 4; x++) Coin("MainStar", x); LevelEnd(5); });
        Hold("Horizontal", 1);
        Host.Run(5);
        Assert.Equal(3, PlayerPrefs.GetInt("Level8_Star"));
        // The order checked is survived-level-8 first, then all stars, then all stars and orbs.
        Assert.Equal(new[] { "ACHIEVEMENT_SURVIVED_LEVEL8_ID", "ACHIEVEMENT_ALL_STARS_ID", "ACHIEVEMENT_ALL_STARS_AND_ORBS_ID" },
            PlayGamesPlatform.Instance.reports.Where(r => r.StartsWith("progress")).Select(r => r.Split(' ').Last()));
        Assert.Equal(1, PlayerPrefs.GetInt("Level8_Survived"));

        PlayGamesPlatform.Instance.reports.Clear();
        // With LevelEnd at x 0 the level finishes at once with no stars. The saved 3 is expected
        // to stay, and no achievement is reported again.
        LoadLevel(8, () => LevelEnd(0));
        Host.Run(2);
        Assert.DoesNotContain(PlayGamesPlatform.Instance.reports, r => r.StartsWith("progress"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level8_Star"));
    }

    [Fact]
    public void A_death_after_a_checkpoint_loses_the_survived_achievement()
    {
        PlayGamesPlatform.Instance.Authenticate(signedIn => { });
        // The checkpoint is at 1.5, the crusher at 3 and the level end at 6. The first death
        // happens before the checkpoint is touched.
        LoadLevel(13, () => { Box("CheckPoint", 1.5f, 1, 1, 2, true, typeof(CheckPointScript)); Deadly("Crusher", 3); LevelEnd(6); });
        ThePlayer.transform.position = new Vector3(3, 0.5f, 0);
        Host.Run(2);
        // A death before any checkpoint leaves Resetter.hasDied false. Only the death after
        // touching the checkpoint at 2 sets it.
        Assert.False(Resetter.hasDied);
        ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
        Host.Run(0.2f);
        ThePlayer.transform.position = new Vector3(3, 0.5f, 0);
        Host.Run(2);
        Assert.True(Resetter.hasDied);
        ThePlayer.transform.position = new Vector3(6, 0.5f, 0);
        Host.Run(2);
        Assert.True(Active(Hud.lvlCompletePannel));
        // Because of that later death, Level13_Survived stays 0 and no achievement progress is
        // reported.
        Assert.Equal(0, PlayerPrefs.GetInt("Level13_Survived"));
        Assert.DoesNotContain(PlayGamesPlatform.Instance.reports, r => r.StartsWith("progress"));
    }

    [Fact]
    public void Moving_and_jumping_with_keys_and_touch()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1);
        var anim = ThePlayer.GetComponent<Animator>();
        // One second of holding right is expected to take the player to somewhere between x 1 and
        // 2, while staying on the ground at y 0.5.
        Hold("Horizontal", 1);
        Host.Run(1);
        Assert.InRange(PlayerAt.x, 1, 2);
        Assert.Equal(0.5f, PlayerAt.y, 2);

        Hold("Horizontal", 0);
        // Jump is held with no horizontal input. After 0.3 seconds the player is above y 2 and the
        // first jump sound has played.
        Hold("Jump", 1);
        Host.Run(0.3f);
        Assert.True(PlayerAt.y > 2);
        Assert.Contains(ThePlayer.GetComponent<playerScript>().jumpSound1, ThePlayer.GetComponent<AudioSource>().played);
        Hold("Jump", 0);
        Host.Run(3);
        Assert.Equal(0.5f, PlayerAt.y, 2);
        // After landing, the Jump flag is cleared and Transition is back to 0.
        Assert.False(anim.GetBool("Jump"));
        Assert.Equal(0, anim.GetInteger("Transition"));

        float x = PlayerAt.x;
        // One touch plus the on-screen button flags moves the player the same way the axes do.
        Host.touchCount = 1;
        ThePlayer.GetComponent<inputScript>().rightBtnPressed = true;
        // Velocity is zeroed so that the distance measured next comes from the touch button alone.
        ThePlayer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Run(1);
        Assert.True(PlayerAt.x > x + 1);
        ThePlayer.GetComponent<inputScript>().jumpBtnPressed = true;
        Host.Run(0.3f);
        Assert.True(PlayerAt.y > 2);
    }

    [Fact]
    public void No_jump_in_the_air_and_the_hundredth_jump_unlocks_an_achievement()
    {
        PlayGamesPlatform.Instance.Authenticate(signedIn => { });
        LoadLevel(1);
        Host.Frame();
        var ps = ThePlayer.GetComponent<playerScript>();
        // The jump count starts at 98. The first jump makes it 99.
        ps.noOfJumps = 98;
        Hold("Jump", 1);
        Host.Run(0.3f);
        Hold("Jump", 0);
        // Jump is released briefly and pressed again while still in the air, which is expected not
        // to count, so the count stays 99.
        Host.Run(0.1f);
        Hold("Jump", 1);
        Host.Run(0.3f);
        Assert.Equal(99, ps.noOfJumps);
        Assert.DoesNotContain(PlayGamesPlatform.Instance.reports, r => r.Contains("ACHIEVEMENT_ID_PLACEHOLDER"));
        Hold("Jump", 0);
        // Three seconds lets the player land. The next press is the hundredth jump and reports
        // progress 100.
        Host.Run(3);
        Hold("Jump", 1);
        Host.Run(0.1f);
        Assert.Equal(100, ps.noOfJumps);
        Assert.Contains("progress 100 on ACHIEVEMENT_ID_PLACEHOLDER", PlayGamesPlatform.Instance.reports);
    }

    [Fact]
    public void Camera_and_background_follow_the_player_but_not_through_a_death()
    {
        LoadLevel(1, () =>
        {
            Box("CameraBound", 20, 0, 40, 20, true).tag = "CameraBound";
            Make("Background", 0, 0, typeof(Parallax));
            Deadly("Crusher", 4);
        });
        // bg is the Parallax object created in the setup callback.
        Transform cam = Camera.main.transform, bg = One<Parallax>().transform;
        Hold("Horizontal", 1);
        Host.Run(1);
        Assert.Equal(PlayerAt.x, cam.position.x, 3);
        // The background is expected at a quarter of the player's x (10/40). For example, the
        // player at 1.5 puts it at 0.375.
        Assert.Equal(PlayerAt.x * 10 / 40, bg.position.x, 3);

        Hold("Horizontal", 0);
        // The player is dropped onto the crusher at 4.
        ThePlayer.transform.position = new Vector3(4, 0.5f, 0);
        Host.Run(0.1f);
        float camX = cam.position.x, bgX = bg.position.x;
        // During the death Parallax is disabled, and both camera and background hold their x for
        // the next half second.
        Assert.False(One<Parallax>().enabled);
        Host.Run(0.5f);
        Assert.Equal(camX, cam.position.x);
        Assert.Equal(bgX, bg.position.x);
        // After the respawn near x 0, camera and background follow the player again.
        Host.Run(1);
        Assert.Equal(0, PlayerAt.x, 1);
        Assert.Equal(PlayerAt.x, cam.position.x, 3);
        Assert.Equal(PlayerAt.x * 10 / 40, bg.position.x, 3);
    }

    [Fact]
    public void A_wrist_past_its_point_shakes_the_camera_and_followers_copy_the_player()
    {
        LoadLevel(1, () =>
        {
            GameObject wrist = Make("Wrist", 2, 3, typeof(PolygonCollider2D), typeof(BoxCollider2D), typeof(WristTransition));
            wrist.GetComponent<WristTransition>().transitionPt = Make("Point", 1, 3).transform;
            wrist.GetComponent<WristTransition>().endPt = Make("End", 9, 3).transform;
            GameObject noRoll = Make("Shadow", 0, 0, typeof(NoRoll));
            noRoll.GetComponent<NoRoll>().MainCharacter = GameObject.FindGameObjectWithTag("Player");
            GameObject eyes = Make("Eyes", 0, 0, typeof(EyesAntiRotate));
            eyes.GetComponent<EyesAntiRotate>().ballBodyChar = GameObject.FindGameObjectWithTag("Player").transform;
        });
        Host.Run(0.1f);
        Transform cam = Camera.main.transform;
        // The camera is close to the player's x but not equal to it, which is the shake the wrist
        // causes.
        Assert.NotEqual(PlayerAt.x, cam.position.x);
        Assert.InRange(cam.position.x - PlayerAt.x, -0.1f, 0.1f);
        Assert.True(One<WristTransition>().GetComponent<BoxCollider2D>().enabled);

        // After one frame, NoRoll and EyesAntiRotate objects sit exactly on the player's position.
        ThePlayer.transform.position = new Vector3(3, 2, 0);
        Host.Frame();
        Assert.Equal(PlayerAt, One<NoRoll>().transform.position);
        Assert.Equal(PlayerAt, One<EyesAntiRotate>().transform.position);
    }

    [Fact]
    public void Dying_on_a_crusher_plays_the_crushed_player()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () => Deadly("Crusher", 3));
        Hold("Horizontal", 1);
        Host.Run(2);
        Assert.True(Crushed("CrushedPlayer"));
        // The crushed player appears between x 1.9 and 2.6, near where the walking player met the
        // crusher at 3.
        Assert.InRange(GameObject.FindGameObjectWithTag("CrushedPlayer").transform.position.x, 1.9f, 2.6f);
        // The living player is hidden and its playerScript disabled while the crushed version
        // plays.
        Assert.False(ThePlayer.GetComponent<SpriteRenderer>().enabled);
        Assert.False(ThePlayer.GetComponent<playerScript>().enabled);
        Assert.Contains(ThePlayer.GetComponent<playerScript>().deathSound, ThePlayer.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Each_cause_of_death_plays_its_own_death()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () => Deadly("Laser", 2));
        ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
        Host.Run(0.1f);
        // A laser plays the laser death only, not the crusher one.
        Assert.True(Crushed("LaserDeath"));
        Assert.False(Crushed("CrushedPlayer"));

        LoadLevel(1, () => Deadly("DeathFall", 2));
        ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
        Host.Run(0.1f);
        Assert.Contains(ThePlayer.GetComponent<playerScript>().deathFallSound, ThePlayer.GetComponent<AudioSource>().played);
        // A death fall plays its own sound and stops the camera following.
        Assert.False(Camera.main.GetComponent<CameraFollow>().enabled);

        LoadLevel(1, () =>
        {
            GameObject flame = Box("Flame", 2, 0.5f, 0.5f, 0.5f, true, typeof(Rigidbody2D), typeof(FlameMovingScript));
            flame.GetComponent<Rigidbody2D>().gravityScale = 0;
            // The flame floats with no gravity and detects only the player's layer, through a
            // one-bit mask.
            flame.GetComponent<FlameMovingScript>().toDetectLayer = 1 << PlayerLayer;
        });
        ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
        Host.Run(0.1f);
        // The dead player is left at the flame's x of 2, and the flame object is destroyed.
        Assert.Equal(2, GameObject.FindGameObjectWithTag("DeadPlayer").transform.position.x, 1);
        Assert.Empty(Object.FindObjectsOfType(typeof(FlameMovingScript)));

        LoadLevel(11, null, () =>
        {
            GameObject lever = Switch(30, 0.5f).gameObject;
            Make("Plane", 25, 3).tag = "Plane";
            GameObject level = Make("Level11", 0, 0, typeof(Level11_Script));
            level.GetComponent<Level11_Script>().Lever = lever;
            level.GetComponent<Level11_Script>().Text = Make("Text", 0, 0, typeof(MeshRenderer));
            level.GetComponent<Level11_Script>().MissedText = Make("Missed", 0, 0, typeof(MeshRenderer));
        });
        // For the first half second the plane death is not played. It is expected only after the
        // player is moved to x 1.
        Host.Run(0.5f);
        Assert.False(Crushed("PlaneDeath"));
        ThePlayer.transform.position = new Vector3(1, 0.5f, 0);
        Host.Run(0.1f);
        Assert.True(Crushed("PlaneDeath"));
        Assert.Contains(ThePlayer.GetComponent<playerScript>().uhohSound, ThePlayer.GetComponent<AudioSource>().played);

        LoadLevel(1, () =>
        {
            // A kinematic wagon moving at 4 units per second starts at 3 and reaches WagonEnd at 5
            // within the second run below. Level50 supplies the control script the wagon belongs
            // to.
            Box("WagonEnd", 5, 0.5f, 1, 1, true, typeof(WagonDetectScript));
            GameObject wagon = Make("Wagon", 3, 0.5f, typeof(Rigidbody2D));
            wagon.GetComponent<Rigidbody2D>().isKinematic = true;
            wagon.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 0);
            Child("Tyre", wagon, typeof(CircleCollider2D)).GetComponent<CircleCollider2D>().radius = 0.2f;
            Level50(wagon.GetComponent<Rigidbody2D>());
        });
        Host.Run(1);
        Assert.True(Crushed("PlaneDeath"));
        // After the wagon death the wagon is expected to be dynamic again and stopped along x.
        Assert.False(Named("Wagon").GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(0, Named("Wagon").GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void After_a_death_the_player_respawns_at_the_start_and_the_level_is_put_back()
    {
        LoadLevel(1, () =>
        {
            Coin("Star", 1.5f);
            Deadly("Crusher", 3);
            GameObject box = Box("Box", 6, 0.5f, 1, 1, false, typeof(Rigidbody2D));
            box.tag = "FlyBox";
            GameObject drop = Make("Drop", 8, 3, typeof(Rigidbody2D));
            drop.tag = "DropOnTouch";
            drop.GetComponent<Rigidbody2D>().isKinematic = true;
            Switch(10, 5, true).gameObject.tag = "StickySwitch";
            Make("Cloned", 12, 5);
        });
        // Each resettable object is moved or changed before the death, so the respawn has
        // something to put back.
        GameObject flyBox = GameObject.FindGameObjectWithTag("FlyBox"), dropOnTouch = GameObject.FindGameObjectWithTag("DropOnTouch");
        flyBox.transform.position = new Vector3(7, 2, 0);
        dropOnTouch.GetComponent<Rigidbody2D>().isKinematic = false;
        GameObject.FindGameObjectWithTag("StickySwitch").GetComponent<Switch_state>().isSwitchPressed = true;
        Hold("Horizontal", 1);
        Host.Run(2);
        Hold("Horizontal", 0);
        // Two seconds of walking right reaches the crusher at 3 and hides the player.
        Assert.False(ThePlayer.GetComponent<SpriteRenderer>().enabled);
        Host.Run(1.5f);
        // 1.5 seconds later the player is back at x 0 and visible. The crushed player is parked at
        // x -40, the star, box, drop and switch are restored, and the extra Cloned object is gone.
        Assert.Equal(0, PlayerAt.x, 1);
        Assert.True(ThePlayer.GetComponent<SpriteRenderer>().enabled);
        Assert.True(ThePlayer.GetComponent<playerScript>().enabled);
        Assert.False(Crushed("CrushedPlayer"));
        Assert.Equal(-40, GameObject.FindGameObjectWithTag("CrushedPlayer").transform.position.x);
        Assert.Equal("Star", Named("Star").tag);
        Assert.Equal(new Vector3(6, 0.5f, 0), flyBox.transform.position);
        Assert.True(dropOnTouch.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(GameObject.FindGameObjectWithTag("StickySwitch").GetComponent<Switch_state>().isSwitchPressed);
        Assert.Null(Named("Cloned"));
        // With no checkpoint touched, the death is logged in sector 1.
        Assert.Contains(FlurryAnalytics.Instance().events, e => e.Key == "Player Death" && e.Value["Level 1"] == "Died in Sector 1");
    }

    [Fact]
    public void Every_kind_of_death_ends_in_a_respawn()
    {
        // Plain sets none of the death flags below, so it covers the plain reset path.
        foreach (string kind in new[] { "Laser", "DeathFall", "Plain", "Wagon", "Plane" })
        {
            LoadLevel(1);
            ThePlayer.transform.position = new Vector3(2, 0.5f, 0);
            Host.Frame();
            Resetter.reset = true;
            Resetter.isDeathByLaser = kind == "Laser";
            Resetter.isDeathByFall = kind == "DeathFall";
            Resetter.isDeathByWagon = kind == "Wagon";
            Resetter.isDeathByPlane = kind == "Plane";
            // For a fall, the ground is removed so the player actually drops.
            if (kind == "DeathFall") Named("Ground").SetActive(false);
            Host.Run(6);
            Assert.Equal(0, PlayerAt.x, 1);
            // After six seconds every kind leaves the player at the start with its collider and
            // sprite back on.
            Assert.True(ThePlayer.GetComponent<CircleCollider2D>().enabled);
            Assert.True(ThePlayer.GetComponent<SpriteRenderer>().enabled);
        }
    }

    [Fact]
    public void A_checkpoint_sets_the_respawn_point_and_the_sector()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () =>
        {
            // The checkpoint carries sector 2, which both the respawn point and the death log are
            // expected to use.
            Box("CheckPoint", 2, 1, 1, 2, true, typeof(CheckPointScript)).GetComponent<CheckPointScript>().sector = 2;
            Deadly("Crusher", 4);
        });
        Hold("Horizontal", 1);
        Host.Run(2);
        Hold("Horizontal", 0);
        Assert.Contains(ThePlayer.GetComponent<playerScript>().checkPointSound, ThePlayer.GetComponent<AudioSource>().played);
        Host.Run(1.5f);
        // The respawn is at the checkpoint's x of 2 rather than the start.
        Assert.Equal(2, PlayerAt.x, 1);
        Assert.Contains(FlurryAnalytics.Instance().events, e => e.Key == "Player Death" && e.Value["Level 1"] == "Died in Sector 2");
    }
}
