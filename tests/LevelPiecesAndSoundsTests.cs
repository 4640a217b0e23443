/*
 * Builds small scenes of level pieces and sound scripts, moves the player or sets transforms,
 * advances the shared Host clock, and checks visible effects and the clips each AudioSource
 * records in its played list. The first two tests build their pieces inside the callback passed to
 * LoadLevel(1), then reach them again through Named or One. SoundSfx is set to 1 before anything
 * loads; the third test shows the ambient and exit sounds staying silent while it is unset.
 * Setting Resetter.reset and running one Host.Frame is how the tests check that pieces return to
 * their start state.
 */
using UnityEngine;
using Xunit;

// Jobs 29 and 30 of shared/jobs.md: the level pieces, and the sounds that follow the setting.
public class LevelPiecesAndSoundsTests : GameTest
{
    /// <summary>
    /// Moves the player onto the line y = 0.5, where every piece of the first test sits, then runs
    /// the clock. Pieces lie three units apart, so each visit reaches one piece. The clock visit
    /// passes 0.05 s to catch the lock's state before the longer run that follows.
    /// </summary>
    static void Visit(float x, float seconds = 0.2f)
    {
        ThePlayer.transform.position = new Vector3(x, 0.5f, 0);
        Host.Run(seconds);
    }

    /// <summary>
    /// For objects the pieces switch on and off. They sit at x 30 and beyond, off the player's
    /// path, and the asserts read their renderer and their BoxCollider2D.
    /// </summary>
    static GameObject Shown(string name, float x, float y, params System.Type[] renderers)
    {
        GameObject go = Box(name, x, y, 1, 1, true, renderers);
        return go;
    }

    [Fact]
    public void Level_pieces_react_to_the_player_and_a_reset_puts_them_back()
    {
        // Sound goes on before the level loads, or the played lists checked below would stay
        // empty, as the third test shows for the unset preference.
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () =>
        {
            // The kinematic body keeps the lock from falling while the test still reads the spin
            // it is given. The mask limits what it reacts to to the player's layer.
            var clock = Box("Lock", 3, 0.5f, 1, 1, true, typeof(Rigidbody2D), typeof(AudioSource), typeof(Lock_Clock)).GetComponent<Lock_Clock>();
            clock.GetComponent<Rigidbody2D>().isKinematic = true;
            clock.layers = 1 << PlayerLayer;
            // Key at (3,5) and keyhole at (3,2): visiting x 3 is expected to move the key onto the
            // keyhole, and the reset at the end puts it back at (3,5).
            clock.abc_c = Make("Key", 3, 5);
            clock.marker = Make("Keyhole", 3, 2).transform;
            clock.clock_c = Shown("Clock", 30, 30, typeof(MeshRenderer));
            clock.tick1 = Clip("tick");
            // Glass is a solid box, not a trigger. Its Pane sprite starts disabled, so the visit
            // at 6.02 can show it being turned on.
            GameObject glass = Box("Glass", 6, 0.5f, 1, 1, false, typeof(AudioSource), typeof(Transparent));
            Child("Pane", glass, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
            // The hiding piece has its own PolygonCollider2D. The visit at x 9 expects that
            // collider, the In renderer and the Visible collider all off.
            var hide = Box("Hide", 9, 0.5f, 1, 1, true, typeof(MeshRenderer), typeof(PolygonCollider2D), typeof(Visible_Invisible)).GetComponent<Visible_Invisible>();
            hide.layers = 1 << PlayerLayer;
            hide._in = Shown("In", 40, 40, typeof(MeshRenderer));
            hide._isible = Shown("Visible", 42, 40, typeof(MeshRenderer));
            Box("HighFall", 12, 0.5f, 1, 1, true, typeof(HighFall));
            // With PS_enable false, this piece is expected to switch the player's playerScript
            // off.
            Box("NoInput", 15, 0.5f, 1, 1, true, typeof(EnableInput)).GetComponent<EnableInput>().PS_enable = false;
            // The crate is far away, so the topple piece reaches it by reference. fixedAngle is
            // expected off while the player is at 18 and on again once the player moves to 21.
            Box("Topple", 18, 0.5f, 1, 1, true, typeof(ToppleBox)).GetComponent<ToppleBox>().box = Make("Crate", 50, 50, typeof(Rigidbody2D));
        });
        // Looked up after loading, because the variable inside the builder is not reachable here.
        var clockScript = One<Lock_Clock>();
        var audio = ThePlayer.GetComponent<AudioSource>();
        var ps = ThePlayer.GetComponent<playerScript>();
        Visit(3, 0.05f);
        Assert.Equal(new Vector3(3, 2, 0), clockScript.abc_c.transform.position);
        Assert.True(clockScript.clock_c.GetComponent<MeshRenderer>().enabled && clockScript.clock_c.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(50, clockScript.GetComponent<Rigidbody2D>().angularVelocity);
        Host.Run(1.2f);
        // After a further 1.2 s, the lock's AudioSource holds three recorded plays.
        Assert.Equal(3, clockScript.GetComponent<AudioSource>().played.Count);
        Visit(6.02f);
        Assert.True(Named("Pane").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Named("Glass").GetComponent<AudioSource>().isPlaying);
        Visit(9);
        // One False over an OR, so both the In renderer and the Visible collider must be off.
        Assert.False(Named("In").GetComponent<MeshRenderer>().enabled || Named("Visible").GetComponent<BoxCollider2D>().enabled);
        Assert.False(Named("Hide").GetComponent<PolygonCollider2D>().enabled);
        Visit(12);
        // Transition 2 and the high-fall clip are the expected effects of HighFall. The matching
        // end clip appears at the next visit.
        Assert.Equal(2, ThePlayer.GetComponent<Animator>().GetInteger("Transition"));
        Assert.Contains(ps.highFallSound, audio.played);
        Visit(15);
        Assert.Contains(ps.highFallEndSound, audio.played);
        Assert.False(ps.enabled);
        // Turned back on by hand so the remaining visits run with the player's script active.
        ps.enabled = true;
        Visit(18);
        Assert.False(Named("Crate").GetComponent<Rigidbody2D>().fixedAngle);
        Visit(21);
        Assert.True(Named("Crate").GetComponent<Rigidbody2D>().fixedAngle);

        // The reset is requested through the static flag and applied within one frame. The asserts
        // below are the start values from the builder.
        Resetter.reset = true;
        Host.Frame();
        Assert.Equal(new Vector3(3, 5, 0), clockScript.abc_c.transform.position);
        Assert.False(clockScript.clock_c.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(0, clockScript.GetComponent<Rigidbody2D>().angularVelocity);
        Assert.False(Named("Pane").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Level_pieces_turn_count_swap_and_hold_their_place()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () =>
        {
            // Starts at 57 degrees. The turns below swing it down from 57 and later from 59, and
            // each swing adds one recorded clip, not one per frame.
            Make("Door", 0, 20, typeof(AudioSource), typeof(Level21StartDoor)).transform.eulerAngles = new Vector3(0, 0, 57);
            GameObject gate = Make("Gate", 5, 20, typeof(Rigidbody2D), typeof(Level_28_script));
            gate.GetComponent<Rigidbody2D>().gravityScale = 0;
            gate.GetComponent<Level_28_script>().angleToChk = 90;
            gate.transform.eulerAngles = new Vector3(0, 0, 10);
            Box("Counter", 10, 20, 1, 1, true, typeof(Rigidbody2D), typeof(StoneCount)).GetComponent<Rigidbody2D>().isKinematic = true;
            // Read right after loading, before any frame or stone: the scale is expected to have
            // set its own angle to 150.
            Make("Scale", 15, 20, typeof(MeasureStones));
            GameObject r = Make("R", 20, 1);
            GameObject wall = Box("Wall", 20, 20, 1, 1, true, typeof(EdgeCollider2D), typeof(Transparent_R));
            wall.GetComponent<Transparent_R>().R = r.transform;
            Box("Entrance", 25, 20, 1, 1, false, typeof(Trans_ENT)).GetComponent<Trans_ENT>().obj = wall;
            // Expected to be moved to x 12.47 during the load itself, since no frame has run yet.
            Make("Stray", 5, 3, typeof(Place_R_Transparent));
            // Starts with first active and second inactive. By the 1.1 s run below, the pair is
            // expected to be swapped and the flip clip played.
            var swap = Make("Swap", 0, 30, typeof(AudioSource), typeof(UpDownActDecScript)).GetComponent<UpDownActDecScript>();
            swap.first = Make("Up", 0, 31);
            swap.second = Make("Down", 0, 29);
            swap.timeAfterSwitch = 1;
            swap.flipSound = Clip("flip");
        });
        GameObject door = Named("Door"), gate = Named("Gate"), wall = Named("Wall");
        var swapper = One<UpDownActDecScript>();
        Assert.Equal(150, Named("Scale").transform.eulerAngles.z);
        Assert.Equal(12.47f, Named("Stray").transform.position.x);
        Assert.False(wall.GetComponent<BoxCollider2D>().isTrigger);
        Assert.False(wall.GetComponent<EdgeCollider2D>().enabled);
        Assert.False(Named("Entrance").GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(Active(swapper.first) && !Active(swapper.second));

        door.transform.eulerAngles = new Vector3(0, 0, 50);
        Host.Frame();
        door.transform.eulerAngles = new Vector3(0, 0, 45);
        Host.Frame();
        Assert.Single(door.GetComponent<AudioSource>().played);
        door.transform.eulerAngles = new Vector3(0, 0, 59);
        Host.Frame();
        door.transform.eulerAngles = new Vector3(0, 0, 50);
        Host.Frame();
        Assert.Equal(2, door.GetComponent<AudioSource>().played.Count);

        // Spinning at 90 degrees per second from 10, the gate is expected to stop exactly at
        // angleToChk 90 and turn kinematic within 1.1 s.
        gate.GetComponent<Rigidbody2D>().angularVelocity = 90;
        // A body tagged Stone on the counter is expected to lower the counter from y 20 to 19.
        GameObject stone = Box("Stone", 10, 20, 0.5f, 0.5f, true, typeof(Rigidbody2D));
        stone.tag = "Stone";
        stone.GetComponent<Rigidbody2D>().gravityScale = 0;
        Named("R").transform.position = new Vector3(20, 5, 0);
        Host.Run(1.1f);
        Assert.Equal(90, gate.transform.eulerAngles.z);
        Assert.True(gate.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(19, Named("Counter").transform.position.y, 2);
        Assert.True(Active(swapper.second) && !Active(swapper.first));
        Assert.Contains(swapper.flipSound, swapper.GetComponent<AudioSource>().played);

        Named("R").transform.position = new Vector3(20, 1, 0);
        // The reset is requested with R lowered and the gate nudged to 10.5. One frame then shows
        // the gate free and the entrance a trigger again. The wall turns into a trigger with its
        // edge collider on only after R is raised in the next frame.
        Resetter.reset = true;
        gate.transform.eulerAngles = new Vector3(0, 0, 10.5f);
        Host.Frame();
        Assert.False(gate.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(Named("Entrance").GetComponent<BoxCollider2D>().isTrigger);
        Named("R").transform.position = new Vector3(20, 5, 0);
        Host.Frame();
        Assert.True(wall.GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(wall.GetComponent<EdgeCollider2D>().enabled);
    }

    [Fact]
    public void Sounds_follow_the_sound_setting_and_the_pause()
    {
        // SoundSfx is unset here, so the first frame is expected to leave the ambient source
        // disabled and the exit sound silent.
        var ambient = Make("Ambient", 0, 0, typeof(AudioSource), typeof(SoundScript)).GetComponent<AudioSource>();
        var exit = Make("Exit", 0, 0, typeof(AudioSource), typeof(ExitSignSound)).GetComponent<ExitSignSound>();
        exit.Sound1 = Clip("one"); exit.Sound2 = Clip("two"); exit.Sound3 = Clip("three"); exit.Sound4 = Clip("four");
        Host.Frame();
        Assert.False(ambient.enabled);
        ambient.Play(); // as the fist plays, whatever the setting
        Assert.Empty(ambient.played);
        exit.PLayExitSound(1);
        Assert.Empty(exit.GetComponent<AudioSource>().played);
        PlayerPrefs.SetInt("SoundSfx", 1);
        Host.Frame();
        Assert.True(ambient.enabled);
        // Three requests record two clips, Sound2 then Sound4.
        exit.PLayExitSound(1);
        exit.PLayExitSound(3);
        exit.PLayExitSound(4);
        Assert.Equal(new[] { exit.Sound2, exit.Sound4 }, exit.GetComponent<AudioSource>().played);
        // Pausing through timeScale 0 is expected to disable the ambient source again, even with
        // sound on.
        Time.timeScale = 0;
        Host.Frame();
        Assert.False(ambient.enabled);
    }

    [Fact]
    public void Rolling_seesaw_and_swinging_sounds_play_once_per_roll_or_swing()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        // With no gravity, the ball keeps its spin of 100, and 1.1 s of that is expected to record
        // two roll clips.
        var ball = Make("Ball", 0, 0, typeof(Rigidbody2D), typeof(AudioSource), typeof(RollingSound)).GetComponent<RollingSound>();
        ball.GetComponent<Rigidbody2D>().gravityScale = 0;
        ball.GetComponent<Rigidbody2D>().angularVelocity = 100;
        ball.rollSound = Clip("roll");
        var seeSaw = Make("SeeSaw", 0, 0, typeof(AudioSource), typeof(SeeSawSound)).GetComponent<SeeSawSound>();
        seeSaw.leftSound = Clip("creak");
        var swing = Make("Swing", 0, 0, typeof(AudioSource), typeof(SwingingPlatformSound)).GetComponent<SwingingPlatformSound>();
        swing.leftSound = Clip("left"); swing.rightSound = Clip("right");
        // Swing poses: 342 records left, a jump straight to 17 adds nothing, and going back to 2
        // and out to 17 adds right.
        swing.transform.eulerAngles = new Vector3(0, 0, 342);
        // The seesaw records one creak at 3 degrees. The tilts to 20, 357, 359.5 and back to 2 add
        // exactly one more between them.
        seeSaw.transform.eulerAngles = new Vector3(0, 0, 3);
        Host.Run(1.1f);
        Assert.Equal(2, ball.GetComponent<AudioSource>().played.Count);
        Assert.Single(seeSaw.GetComponent<AudioSource>().played);
        Assert.Equal(new[] { swing.leftSound }, swing.GetComponent<AudioSource>().played);
        swing.transform.eulerAngles = new Vector3(0, 0, 17);
        seeSaw.transform.eulerAngles = new Vector3(0, 0, 20);
        Host.Frame();
        Assert.Single(swing.GetComponent<AudioSource>().played);
        swing.transform.eulerAngles = new Vector3(0, 0, 2);
        seeSaw.transform.eulerAngles = new Vector3(0, 0, 357);
        Host.Frame();
        swing.transform.eulerAngles = new Vector3(0, 0, 17);
        seeSaw.transform.eulerAngles = new Vector3(0, 0, 359.5f);
        Host.Frame();
        seeSaw.transform.eulerAngles = new Vector3(0, 0, 2);
        Host.Frame();
        Assert.Equal(new[] { swing.leftSound, swing.rightSound }, swing.GetComponent<AudioSource>().played);
        Assert.Equal(2, seeSaw.GetComponent<AudioSource>().played.Count);
    }
}
