/*
 * Base class for the xUnit tests: it resets the Host before each test and gives helpers that build
 * GameObjects with their position, components, tag, layer, sounds and serialized fields, and find
 * them again afterwards. A test either builds objects straight into the world, or calls LoadLevel,
 * which stores a scene builder under the level number, loads that scene and runs one frame. Hud,
 * Resetter and ThePlayer then reach the loaded parts through Camera.main and the Player tag. The
 * assembly attribute turns off parallel runs, since tests share the static Host, PlayerPrefs and
 * Console.Out that Printed swaps.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world; the helpers build objects as a scene file would.
public abstract class GameTest
{
    /// <summary>
    /// xUnit makes a new instance of the test class for each test, so this reset runs before every
    /// test body.
    /// </summary>
    protected GameTest() { Host.Reset(); }

    protected static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The parent is set first and localPosition zeroed after, so the child sits exactly on its
    /// parent.
    /// </summary>
    protected static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    protected static Text Label(GameObject parent) { return Child("Text", parent, typeof(Text)).GetComponent<Text>(); }

    /// <summary>
    /// 22050 samples of one channel at 44100 Hz make a half-second clip that is not streamed.
    /// </summary>
    protected static AudioClip Clip(string name) { return AudioClip.Create(name, 22050, 1, 44100, false); }

    /// <summary>
    /// Each read looks the layer up again with LayerMask.NameToLayer, which gives -1 for a name not
    /// in the layer list.
    /// </summary>
    protected static int PlayerLayer { get { return LayerMask.NameToLayer("Player"); } }
    protected static int Obstacles { get { return LayerMask.NameToLayer("Obtacles"); } }

    protected static GameObject Player(float x, float y)
    {
        // The player gets the Player tag and layer, and every sound slot of playerScript is
        // filled; the three jump sounds share one clip.
        GameObject p = Make("Player", x, y, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer), typeof(playerScript), typeof(inputScript));
        p.tag = "Player";
        p.layer = PlayerLayer;
        var ps = p.GetComponent<playerScript>();
        ps.custParameters = new playerParameter();
        // Both masks hold only the obstacle layer's bit: were that layer index 8, the mask would
        // be 1 << 8 = 256.
        ps.layerToDetect = ps.pushLayerToDetect = 1 << Obstacles;
        ps.jumpSound1 = ps.jumpSound2 = ps.jumpSound3 = Clip("jump");
        ps.deathSound = Clip("death"); ps.deathFallSound = Clip("deathFall"); ps.uhohSound = Clip("uhoh");
        ps.levelEndSound = Clip("levelEnd"); ps.checkPointSound = Clip("checkPoint"); ps.springSound = Clip("spring");
        ps.highFallSound = Clip("highFall"); ps.highFallEndSound = Clip("highFallEnd"); ps.gruntSound = Clip("grunt");
        return p;
    }

    // A player that gravity does not move: it stays where a test puts it.
    protected static GameObject FloatingPlayer(float x, float y)
    {
        GameObject player = Player(x, y);
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        return player;
    }

    protected static GameObject Box(string name, float x, float y, float width, float height, bool trigger = false, params Type[] components)
    {
        GameObject box = Make(name, x, y, components);
        // A BoxCollider2D already among the given components is reused, otherwise one is added, so
        // size and isTrigger land on the same collider either way.
        BoxCollider2D collider = box.GetComponent<BoxCollider2D>() ?? box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    protected static GameObject Ground(float x, float y, float width)
    {
        GameObject g = Box("Ground", x, y, width, 1);
        g.layer = Obstacles;
        return g;
    }

    // LocalizedScript and LoadingScript, as the menu scene holds them (both survive loads).
    protected static LoadingScript Services()
    {
        Make("Localization", 0, 0, typeof(LocalizedScript));
        GameObject loading = Make("Loading", 0, 0, typeof(LoadingScript));
        GameObject panel = Child("LoadingPanel", loading);
        var script = loading.GetComponent<LoadingScript>();
        script.LoadingText = Label(panel);
        script.afterHowManyStarsToUnlock = new[] { 10, 25, 40, 55 };
        Set(script, "moonAnimator", Child("Moon", panel, typeof(Animator)).GetComponent<Animator>());
        Set(script, "shadowAnimator", Child("Shadow", panel, typeof(Animator)).GetComponent<Animator>());
        Set(script, "mainGameObj", panel);
        return script;
    }

    // A level scene with its HUD, the player at (0, 0.5) on the ground and the dead-player objects;
    // `more` adds the level's own parts (`first` before the camera's scripts). The level is loaded
    // as scene `level`.
    protected static void LoadLevel(int level, Action more = null, Action first = null)
    {
        // The builder is stored rather than run here; Host.LoadScene(level) and one Host.Frame
        // follow, so the test continues one frame after the load.
        Host.scenes[level] = () =>
        {
            if (first != null) first();
            Services();
            GameObject cam = Make("Main Camera", 0, 0.5f, typeof(Camera), typeof(AudioSource), typeof(GameManagerScript), typeof(ResetScript), typeof(CameraFollow), typeof(CameraShake));
            // The MainCamera tag is what lets Camera.main, and so Hud and Resetter, find this
            // camera.
            cam.tag = "MainCamera";
            var gm = cam.GetComponent<GameManagerScript>();
            GameObject hud = Make("HUD", 0, 0);
            gm.pausedLevelTxt = Label(hud);
            gm.pausedTxt = Label(hud);
            gm.popUpTxt = Label(Child("HintPanel", hud));
            // Each panel is switched off only after its labels exist, so hint, error, sound and
            // level-complete views start hidden while the fields still point at them.
            gm.popUpTxt.transform.parent.gameObject.SetActive(false);
            gm.errorMessView = Child("ErrorView", hud);
            gm.errorTxt = Label(gm.errorMessView);
            gm.errorTxt2 = Label(gm.errorMessView);
            gm.errorMessView.SetActive(false);
            gm.sfxBtn = Child("MusicOn", hud);
            gm.sfxBtn.SetActive(false);
            gm.soundBtn = Child("SoundOn", hud);
            gm.soundBtn.SetActive(false);
            gm.toHideButtons = new[] { Child("PauseButton", hud).transform };
            gm.lvlCompletePannel = Child("LevelComplete", hud);
            gm.lvlTxt = Label(gm.lvlCompletePannel);
            gm.scoreTxt = Label(gm.lvlCompletePannel);
            gm.lvlCompletePannel.SetActive(false);
            gm.starsPosition = new RectTransform[3];
            gm.lvlCompltedStars = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                gm.starsPosition[i] = Child("HudStar", hud, typeof(RectTransform)).GetComponent<RectTransform>();
                gm.starsPosition[i].localScale = Vector3.zero;
                gm.lvlCompltedStars[i] = Child("PanelStar", gm.lvlCompletePannel).transform;
                gm.lvlCompltedStars[i].localScale = Vector3.zero;
            }
            gm.btnSound = Clip("button");
            gm.starSound = Clip("star");
            Player(0, 0.5f);
            // The ground spans x -5 to 45 with its top at y 0, under the player made at (0, 0.5).
            Ground(20, -0.5f, 50).name = "Ground";
            // One object per dead-player tag, parked at (-40, 10) with no gravity; only
            // CrushedPlayer gets a trigger collider, and each one but DeadPlayer gets a
            // DeathAnimationScript.
            foreach (string tag in new[] { "DeadPlayer", "CrushedPlayer", "LaserDeath", "PlaneDeath" })
            {
                GameObject dead = Make(tag, -40, 10, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer));
                dead.tag = tag;
                dead.GetComponent<Rigidbody2D>().gravityScale = 0;
                if (tag == "CrushedPlayer") dead.AddComponent<BoxCollider2D>().isTrigger = true;
                if (tag != "DeadPlayer") dead.AddComponent<DeathAnimationScript>();
            }
            if (more != null) more();
        };
        Host.LoadScene(level);
        Host.Frame();
    }

    protected static GameObject ThePlayer { get { return GameObject.FindGameObjectWithTag("Player"); } }
    protected static GameManagerScript Hud { get { return Camera.main.GetComponent<GameManagerScript>(); } }
    protected static ResetScript Resetter { get { return Camera.main.GetComponent<ResetScript>(); } }

    protected static Switch_state Switch(float x, float y, bool sticky = false)
    {
        GameObject sw = Box("Switch", x, y, 1, 1, true, typeof(AudioSource), typeof(Switch_state));
        var state = sw.GetComponent<Switch_state>();
        state.isSticky = sticky;
        state.layers = 1 << PlayerLayer;
        state.switchSound = Clip("switch");
        state.leverSound = Clip("lever");
        return state;
    }

    // What the game printed while `run` ran.
    protected static string Printed(Action run)
    {
        TextWriter old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        // Console.Out is restored in finally, so an action that throws does not leave later output
        // going to this writer.
        try { run(); } finally { Console.SetOut(old); }
        return text.ToString();
    }

    protected static GameObject Named(string name)
    {
        foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) if (go.name == name) return go;
        return null;
    }

    /// <summary>
    /// Takes the first object of type T and throws IndexOutOfRangeException when there is none; the
    /// cast through object lets the found Object become the generic T.
    /// </summary>
    protected static T One<T>() { return (T)(object)Object.FindObjectsOfType(typeof(T))[0]; }

    protected static bool Active(GameObject go) { return go.activeInHierarchy; }

    // A private [SerializeField] as a scene file sets it.
    protected static void Set(object target, string field, object value)
    {
        // GetField returns null for a name it does not find, including private fields declared on
        // a base class, so such a name ends in a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    protected static T Get<T>(object target, string field)
    {
        // Only non-public fields are searched here, unlike Set, so a public field name finds
        // nothing and throws.
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
