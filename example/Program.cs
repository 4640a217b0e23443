// The start: does the host's part that Unity's player would. It registers the game's scenes,
// each built in code as its scene file would hold it (objects, components and the fields the
// scripts read), loads the menu, and reads commands from standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    const string Usage = "usage: wait SECONDS | key AXIS VALUE | click TYPE METHOD [ARG]";

    static void Main()
    {
        Host.scenes[0] = Menu;
        for (int i = 1; i <= 25; i++) Host.scenes[i] = Level;
        Host.scenes[26] = Intro;
        Host.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float value;
            if (w.Length == 2 && w[0] == "wait" && Number(w[1], out value)) { Host.Run(value); Show(); }
            else if (w.Length == 3 && w[0] == "key" && Number(w[2], out value)) Host.axes[w[1]] = value;
            else if ((w.Length == 3 || w.Length == 4) && w[0] == "click" && Click(w)) { }
            else Console.WriteLine(Usage);
        }
    }

    static bool Number(string s, out float value) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) Console.WriteLine("player at " + player.transform.position);
        foreach (Text t in Object.FindObjectsOfType(typeof(Text))) if (t.enabled) Console.WriteLine(t.name + ": " + t.text);
    }

    // What a UI button's OnClick does: a public method of the scene's component of that type.
    static bool Click(string[] w)
    {
        Type type = typeof(LevelSelect).Assembly.GetType(w[1]);
        MethodInfo method = type == null ? null : type.GetMethod(w[2]);
        Object[] found = type == null ? new Object[0] : Object.FindObjectsOfType(type);
        if (method == null || found.Length == 0 || method.GetParameters().Length != w.Length - 3) return false;
        object[] args = null;
        if (w.Length == 4)
        {
            Type p = method.GetParameters()[0].ParameterType;
            int i; bool b;
            if (p == typeof(int) && int.TryParse(w[3], out i)) args = new object[] { i };
            else if (p == typeof(bool) && bool.TryParse(w[3], out b)) args = new object[] { b };
            else return false;
        }
        method.Invoke(found[0], args);
        return true;
    }

    // Scene 0: the menu.
    static void Menu()
    {
        Camera(0, 0);
        Make("Localization", null, typeof(LocalizedScript));

        GameObject loading = Make("Loading", null, typeof(LoadingScript));
        GameObject loadingPanel = Make("LoadingPanel", loading.transform);
        var loadingScript = loading.GetComponent<LoadingScript>();
        loadingScript.LoadingText = Label("LoadingText", loadingPanel.transform);
        loadingScript.afterHowManyStarsToUnlock = new[] { 10, 25, 40, 55 };
        Set(loadingScript, "moonAnimator", Make("Moon", loadingPanel.transform, typeof(Animator)).GetComponent<Animator>());
        Set(loadingScript, "shadowAnimator", Make("Shadow", loadingPanel.transform, typeof(Animator)).GetComponent<Animator>());
        Set(loadingScript, "mainGameObj", loadingPanel);

        GameObject canvas = Make("Canvas", null);
        GameObject home = Make("HomeScreen", canvas.transform);
        GameObject panel = Make("LevelSelectionPanel", canvas.transform);
        panel.SetActive(false);
        GameObject scroll = Make("ScrollView", panel.transform, typeof(RectTransform), typeof(SnapScrolling));
        var snap = scroll.GetComponent<SnapScrolling>();
        snap.Panel = Make("ScrollPanel", scroll.transform, typeof(RectTransform)).GetComponent<RectTransform>();
        snap.CenterToCompare = Make("Center", scroll.transform, typeof(RectTransform)).GetComponent<RectTransform>();
        snap.bttns = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            snap.bttns[i] = Make("Page" + (i + 1), snap.Panel, typeof(RectTransform));
            snap.bttns[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * 800, 0);
        }

        var select = Make("LevelSelect", canvas.transform, typeof(LevelSelect)).GetComponent<LevelSelect>();
        select.HomeScreen = home;
        select.lvlSelectionPannel = panel;
        select.scrollView = scroll;
        select.refSnapScrolling = snap;
        select.hidingGM = new[] { panel };
        select.ErrorMessView = Make("LevelLockedView", canvas.transform);
        select.unlockLvlTxt = Label("unlockLvlTxt", select.ErrorMessView.transform);
        select.ErrorMessView.SetActive(false);
        select.errorPackView = Make("PackLockedView", canvas.transform);
        select.unlockPackTxt = Label("unlockPackTxt", select.errorPackView.transform);
        select.errorPackView.SetActive(false);
        for (int i = 0; i < 25; i++)
        {
            Transform button = Make("Level" + (i + 1) + "Button", snap.bttns[i / 5].transform).transform;
            select.allBtn[i].unlockBtnImges = new[] { Make("Lock", button) };
            select.allBtn[i].stars = new[] { Make("Star1", button), Make("Star2", button), Make("Star3", button) };
        }
        select.collectedStars = Label("collectedStars", panel.transform);
        select.introBtnTxt = Label("introBtnTxt", home.transform);
        select.gobackBtns = new[] { Label("backBtnTxt", panel.transform) };
        select.nxtButton = Make("NextPage", panel.transform, typeof(Button)).GetComponent<Button>();
        select.prevButton = Make("PreviousPage", panel.transform, typeof(Button)).GetComponent<Button>();
        select.btnSound = Clip("button");
        select.iosGC = Make("GameCenterButtons", home.transform);
        select.androidGC = Make("PlayGamesButtons", home.transform);

        var popUp = Make("Settings", home.transform, typeof(Animator), typeof(AudioSource), typeof(PopUp)).GetComponent<PopUp>();
        popUp.MusicOn = Make("MusicOn", popUp.transform);
        popUp.MusicOff = Make("MusicOff", popUp.transform);
        popUp.SFXOn = Make("SoundOn", popUp.transform);
        popUp.SFXOff = Make("SoundOff", popUp.transform);
        popUp.btnSound = select.btnSound;
    }

    // Scenes 1 to 25: one small level.
    static void Level()
    {
        GameObject cam = Camera(0, 1, typeof(GameManagerScript), typeof(ResetScript), typeof(CameraFollow), typeof(CameraShake));
        var gm = cam.GetComponent<GameManagerScript>();
        Transform hud = Make("HUD", null).transform;
        gm.pausedLevelTxt = Label("pausedLevelTxt", hud);
        GameObject pause = Make("PausePanel", hud);
        gm.pausedTxt = Label("pausedTxt", pause.transform);
        pause.SetActive(false);
        GameObject hint = Make("HintPanel", hud);
        gm.popUpTxt = Label("popUpTxt", hint.transform);
        hint.SetActive(false);
        gm.errorMessView = Make("ErrorView", hud);
        gm.errorTxt = Label("errorTxt", gm.errorMessView.transform);
        gm.errorTxt2 = Label("errorTxt2", gm.errorMessView.transform);
        gm.errorMessView.SetActive(false);
        gm.sfxBtn = Make("MusicOnButton", hud);
        gm.sfxBtn.SetActive(false);
        gm.soundBtn = Make("SoundOnButton", hud);
        gm.soundBtn.SetActive(false);
        gm.toHideButtons = new[] { Make("PauseButton", hud).transform };
        gm.starsPosition = new RectTransform[3];
        for (int i = 0; i < 3; i++)
        {
            gm.starsPosition[i] = Make("HudStar" + (i + 1), hud, typeof(RectTransform)).GetComponent<RectTransform>();
            gm.starsPosition[i].localScale = Vector3.zero;
        }
        gm.lvlCompletePannel = Make("LevelCompletePanel", hud);
        gm.lvlTxt = Label("lvlTxt", gm.lvlCompletePannel.transform);
        gm.scoreTxt = Label("scoreTxt", gm.lvlCompletePannel.transform);
        gm.lvlCompltedStars = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            gm.lvlCompltedStars[i] = Make("PanelStar" + (i + 1), gm.lvlCompletePannel.transform).transform;
            gm.lvlCompltedStars[i].localScale = Vector3.zero;
        }
        gm.lvlCompletePannel.SetActive(false);
        gm.btnSound = Clip("button");
        gm.starSound = Clip("star");

        GameObject player = Make("Player", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer), typeof(playerScript), typeof(inputScript));
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("Player");
        player.transform.position = new Vector3(0, 1, 0);
        var ps = player.GetComponent<playerScript>();
        ps.custParameters = new playerParameter();
        ps.layerToDetect = ps.pushLayerToDetect = 1 << LayerMask.NameToLayer("Obtacles");
        ps.jumpSound1 = Clip("jump1"); ps.jumpSound2 = Clip("jump2"); ps.jumpSound3 = Clip("jump3");
        ps.deathSound = Clip("death"); ps.deathFallSound = Clip("deathFall"); ps.fallSound = Clip("fall");
        ps.levelEndSound = Clip("levelEnd"); ps.checkPointSound = Clip("checkPoint"); ps.springSound = Clip("spring");
        ps.highFallSound = Clip("highFall"); ps.highFallEndSound = Clip("highFallEnd"); ps.gruntSound = Clip("grunt"); ps.uhohSound = Clip("uhoh");

        DeadPlayer("DeadPlayer");
        DeadPlayer("CrushedPlayer", typeof(BoxCollider2D), typeof(DeathAnimationScript));
        DeadPlayer("LaserDeath", typeof(DeathAnimationScript));
        DeadPlayer("PlaneDeath", typeof(DeathAnimationScript));

        Box("Ground", 20, -0.5f, 50, 1, false).layer = LayerMask.NameToLayer("Obtacles");
        Box("CheckPoint", 2, 1, 1, 2, true, typeof(CheckPointScript)).GetComponent<CheckPointScript>().sector = 2;
        Coin("Orb", "Star", 5);
        Coin("Star", "MainStar", 8);
        Box("Crusher", 16, 0.5f, 1, 1, true, typeof(Explode)).tag = "Crusher";
        Box("LevelEnd", 30, 5, 1, 12, true, typeof(LevelCompleted));
        Box("CameraBound", 20, 0, 60, 20, true).tag = "CameraBound";
        Make("Background", null, typeof(SpriteRenderer), typeof(Parallax));
    }

    // Scene 26: the intro video.
    static void Intro()
    {
        GameObject rig = Make("CameraRig", null, typeof(Animator));
        Camera(0, 0).transform.parent = rig.transform;
        var skip = Make("SkipVideo", null, typeof(SkipVideo)).GetComponent<SkipVideo>();
        skip.subtitleTxt = Label("subtitleTxt", skip.transform);
        skip.skipText = Label("skipText", skip.transform);
    }

    static GameObject Camera(float x, float y, params Type[] scripts)
    {
        GameObject cam = Make("Main Camera", null, typeof(UnityEngine.Camera), typeof(AudioSource));
        foreach (Type t in scripts) cam.AddComponent(t);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(x, y, -10);
        return cam;
    }

    static void DeadPlayer(string tag, params Type[] more)
    {
        GameObject dead = Make(tag, null, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer));
        foreach (Type t in more) dead.AddComponent(t);
        dead.tag = tag;
        dead.transform.position = new Vector3(-40, 10, 0);
        dead.GetComponent<Rigidbody2D>().gravityScale = 0;
    }

    static GameObject Box(string name, float x, float y, float width, float height, bool trigger, params Type[] scripts)
    {
        GameObject box = Make(name, null, typeof(BoxCollider2D));
        foreach (Type t in scripts) box.AddComponent(t);
        box.transform.position = new Vector3(x, y, 0);
        box.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
        box.GetComponent<BoxCollider2D>().isTrigger = trigger;
        return box;
    }

    static void Coin(string name, string tag, float x)
    {
        GameObject coin = Make(name, null, typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(CollectCoins));
        coin.tag = tag;
        coin.transform.position = new Vector3(x, 0.5f, 0);
        coin.GetComponent<CircleCollider2D>().isTrigger = true;
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    static Text Label(string name, Transform parent) { return Make(name, parent, typeof(Text)).GetComponent<Text>(); }

    static AudioClip Clip(string name) { return AudioClip.Create(name, 22050, 1, 44100, false); }

    // A private [SerializeField] field, set as scene loading sets it.
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
