/*
 * Tests for hammers, lasers, ball and block droppers, clean-up triggers and wagons, built from
 * GameTest's helpers. Simple hazards are made straight in the empty world; those needing the
 * level's camera, player, ground or reset are added through LoadLevel's callback. Each test
 * advances time with Host.Run or Host.Frame, then checks positions, angles, enabled flags, clips
 * in an AudioSource's played list, printed text, or how many objects named "Cloned" exist.
 * Switches are pressed by setting isSwitchPressed directly, and resets by setting Resetter.reset.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 25 to 28 of shared/jobs.md: hammers, lasers, droppers and clean-up, wagons.
public class HazardsTests : GameTest
{
    /// <summary>
    /// A Rigidbody2D is added only when the given components lack one, and gravityScale defaults to
    /// 0, so these bodies stay where placed unless a test passes gravity, as the stone and the drop
    /// platform get 1.
    /// </summary>
    static GameObject Body(string name, float x, float y, float gravity = 0, params System.Type[] more)
    {
        GameObject go = Make(name, x, y, more);
        if (go.GetComponent<Rigidbody2D>() == null) go.AddComponent<Rigidbody2D>();
        go.GetComponent<Rigidbody2D>().gravityScale = gravity;
        return go;
    }

    [Fact]
    public void A_hammer_strike_moves_the_platform_and_the_hammer_waits_for_it()
    {
        var hammer = Make("Hammer", 0, 0, typeof(HammerNewScript)).GetComponent<HammerNewScript>();
        hammer.GetComponent<Rigidbody2D>().gravityScale = 0;
        hammer.transform.eulerAngles = new Vector3(0, 0, 90);
        hammer.endAngle = 90; hammer.waitTimeAtUp = 0.2f;
        var mech = Make("Mechanism", 0, 0, typeof(ControlHammerAndPlatformMechanimScript)).GetComponent<ControlHammerAndPlatformMechanimScript>();
        mech.hammerRef = hammer;
        mech.platform = Make("Platform", 0, -3).transform;
        mech.endPoint = Make("End", 2, -3).transform;
        mech.speed = 1;
        hammer.hammMechRef = mech;
        // Splitting on the marker gives one more piece than it has matches, so Length - 1 counts
        // them: "aXbX" split on "X" gives three pieces, two matches.
        string log = Printed(() => Host.Run(1.5f));
        Assert.Equal(1, log.Split("start pe aaya").Length - 1);
        Assert.True(mech.letsMoveHomi);
        Assert.False(hammer.canGoDown);
        // The platform has 2 units to go from (0, -3) to (2, -3) at speed 1; after 1.5 s it is
        // expected only 0.8 to 1.4 along, still short of the end.
        Assert.InRange(mech.platform.position.x, 0.8f, 1.4f);
        log = Printed(() => Host.Run(1));
        Assert.Equal(0, log.Split("start pe aaya").Length - 1);
        // Vector3 equality in the stub allows a distance below 1e-5, so this checks arrival at (2,
        // -3) within that.
        Assert.Equal(new Vector3(2, -3, 0), mech.platform.position);
        Assert.True(hammer.canGoDown);
        // A third second brings one more printed marker while the platform stays at its end and
        // letsMoveHomi turns false.
        log = Printed(() => Host.Run(1));
        Assert.Equal(1, log.Split("start pe aaya").Length - 1);
        Assert.Equal(new Vector3(2, -3, 0), mech.platform.position);
        Assert.False(mech.letsMoveHomi);
    }

    [Fact]
    public void Dropping_hammers_fall_and_rise_and_swinging_hammers_swing_between_their_angles()
    {
        // SoundSfx is set to 1 before building objects whose AudioSource the test checks for
        // playing.
        PlayerPrefs.SetInt("SoundSfx", 1);
        GameObject drop = Box("Dropper", 0, 5, 1, 1, false, typeof(AudioSource), typeof(hammerScript));
        var dropper = drop.GetComponent<hammerScript>();
        dropper.waitTime = 0.5f; dropper.layers = 1 << Obstacles;
        drop.GetComponent<AudioSource>().clip = Clip("bang");
        Ground(0, 0, 4);
        GameObject swing = Box("Swing", 10, 5, 1, 1, false, typeof(HammerSwing));
        // The swing starts at 299 and is checked within 300 to 354 after 0.4 s, then near 271
        // after 0.9 s; the hinge, starting at 300, is checked within 271 to 354 after 1.9 s.
        swing.transform.eulerAngles = new Vector3(0, 0, 299);
        GameObject hinge = Body("Hinge", 20, 5, 0, typeof(HammerHinge));
        hinge.transform.eulerAngles = new Vector3(0, 0, 300);
        Host.Run(0.4f);
        // At 0.4 s, less than the waitTime of 0.5 s, the dropper is expected still at y 5.
        Assert.Equal(5, drop.transform.position.y);
        Assert.InRange(swing.transform.eulerAngles.z, 300, 354);
        Assert.False(swing.GetComponent<BoxCollider2D>().enabled);
        Host.Run(0.5f);
        // The ground box at (0, 0) has its top at 0.5, so the 1-unit dropper resting on it has its
        // centre at 1; precision 1 compares both rounded to one decimal.
        Assert.Equal(1, drop.transform.position.y, 1);
        Assert.True(drop.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(271, swing.transform.eulerAngles.z, 0);
        Host.Run(1);
        Assert.Equal(5, drop.transform.position.y, 0);
        Assert.InRange(hinge.transform.eulerAngles.z, 271, 354);
    }

    [Fact]
    public void A_laser_beam_reaches_the_nearest_wall_and_blinks()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        GameObject emitter = Make("Emitter", 0, 0);
        GameObject beam = Box("Beam", 0, 0, 1, 0.2f, true, typeof(LaserScript));
        beam.transform.parent = emitter.transform;
        beam.GetComponent<LaserScript>().layer = 1 << Obstacles;
        GameObject spark = Make("Spark", 0, 0, typeof(AudioSource), typeof(LaserHit));
        spark.GetComponent<LaserHit>().LaserBeam = beam;
        // The wall spans x 6 to 7, so the beam from the emitter at the origin should end at its
        // near face: beam x scale 6, spark at (6, 0, 0).
        GameObject wall = Ground(6.5f, 0, 1);
        // The blinking box lies far from the beam; its renderer and collider are expected off
        // after the first frame and on after 2.1 s more.
        GameObject blinking = Box("Blinking", 30, 30, 1, 1, true, typeof(SpriteRenderer), typeof(LaserAppear));
        Host.Frame();
        Assert.Equal(6, beam.transform.localScale.x, 3);
        Assert.Equal(new Vector3(6, 0, 0), spark.transform.position);
        Assert.True(spark.GetComponent<AudioSource>().enabled);
        Assert.False(blinking.GetComponent<SpriteRenderer>().enabled);
        Assert.False(blinking.GetComponent<BoxCollider2D>().enabled);
        // Moving the wall's centre to 3.5 puts its near face at 3, so the beam's x scale is
        // expected to shrink to 3.
        wall.transform.position = new Vector3(3.5f, 0, 0);
        Host.Run(2.1f);
        Assert.Equal(3, beam.transform.localScale.x, 3);
        Assert.True(blinking.GetComponent<SpriteRenderer>().enabled);
        Assert.True(blinking.GetComponent<BoxCollider2D>().enabled);
        PlayerPrefs.SetInt("SoundSfx", 0);
        Host.Frame();
        // Turning SoundSfx off is expected to disable the spark's AudioSource within one frame.
        Assert.False(spark.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void A_ball_dropper_with_a_bare_marker_drops_one_ball_per_interval()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        var dropper = Make("Dropper", 0, 0, typeof(AudioSource), typeof(Drop_SpikeBall_n_IronBall)).GetComponent<Drop_SpikeBall_n_IronBall>();
        // Both ball slots share one template far off at (-50, 0) with no gravity.
        dropper.SpikeBall = Body("Spike", -50, 0, 0, typeof(FlameMovingScript));
        dropper.IronBall = dropper.SpikeBall;
        dropper.marker = Make("Marker", 2, 3);
        dropper.playSound = true; dropper.boxDropSound = Clip("drop");
        dropper.objSpeed = 4;
        Host.Run(2.5f);
        GameObject[] balls = System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "Cloned");
        // In 2.5 s three clones and three played drop sounds are expected, each clone spinning and
        // the first moving straight up at objSpeed 4.
        Assert.Equal(3, balls.Length);
        Assert.Equal(3, dropper.GetComponent<AudioSource>().played.Count);
        Assert.All(balls, b => Assert.NotEqual(0, b.GetComponent<Rigidbody2D>().angularVelocity));
        Assert.Equal(new Vector2(0, 4), balls[0].GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void Switch_droppers_stop_at_their_count_and_a_reset_refills_them()
    {
        LoadLevel(1, () =>
        {
            var blocks = Make("Blocks", 0, 0, typeof(AudioSource), typeof(DropBlocks)).GetComponent<DropBlocks>();
            // The switch sits at (30, 30), away from the player, so only the test presses it.
            blocks.Switch = Switch(30, 30).gameObject;
            blocks.original = Body("Block", -50, 0);
            blocks.marker = Make("Marker", 5, 10);
            blocks.noOfBlocks = 2;
            blocks.timeInterval = 0.5f;
        });
        var dropper = One<DropBlocks>();
        System.Func<int> clones = () => System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "Cloned").Length;
        Host.Run(1);
        Assert.Equal(0, clones());
        dropper.Switch.GetComponent<Switch_state>().isSwitchPressed = true;
        Host.Run(2);
        // Two seconds at a 0.5 s interval would fit four drops, so exactly two shows noOfBlocks
        // capping the count.
        Assert.Equal(2, clones());
        Resetter.reset = true;
        Host.Run(4);
        // After a reset and 4 s no clones remain and the switch reads unpressed; pressing again
        // gives two more, so the count was refilled.
        Assert.Equal(0, clones());
        Assert.False(dropper.Switch.GetComponent<Switch_state>().isSwitchPressed);
        dropper.Switch.GetComponent<Switch_state>().isSwitchPressed = true;
        Host.Run(2);
        Assert.Equal(2, clones());
    }

    [Fact]
    public void Stones_rockets_and_stoppers_drop_and_the_clean_up_removes_what_falls()
    {
        LoadLevel(1, () =>
        {
            var stones = Make("Stones", 0, 0, typeof(DropStone)).GetComponent<DropStone>();
            stones.stones = Body("Stone", -50, 0, 1, typeof(CircleCollider2D));
            stones.droppoint = Make("DropPoint", 10, 20);
            Box("Bin", 10, 10, 4, 1, true, typeof(RemoveFallingElements));
            var stopper = Box("Stopper", 20, 0.5f, 1, 1, true, typeof(AudioSource), typeof(WagonStopper)).GetComponent<WagonStopper>();
            stopper.IronBall = Body("Iron", -60, 0);
            stopper.marker = Make("StopMarker", 20, 8);
            // The wagon's right edge starts at 19 and moves at 1 unit per second toward the
            // stopper's left edge at 19.5, reaching it at 0.5 s, before the 0.7 s check that
            // expects the wagon stopped and the stopper solid.
            GameObject wagon = Box("Wagon", 18.5f, 0.5f, 1, 0.5f, true, typeof(Rigidbody2D));
            wagon.tag = "Wagon";
            wagon.GetComponent<Rigidbody2D>().gravityScale = 0;
            wagon.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
            Body("Axle", 0, 0).transform.parent = wagon.transform;
            Body("Rocket", 30, 5, 1, typeof(RocketScript)).GetComponent<RocketScript>().forceAdded = 500;
            // The flame's body keeps its default gravityScale, unlike Body's, and its bottom
            // starts 0.35 above the ground's top at y 0; it and the FlyBox crate inside the
            // shredder are expected gone by 0.7 s.
            Box("Flame", 40, 0.6f, 0.5f, 0.5f, false, typeof(Rigidbody2D), typeof(FlameDestroyer)).GetComponent<FlameDestroyer>().layer = 1 << Obstacles;
            // Far moves at 10 units per second from x 0 toward its edge marker at x 10, reaching
            // it at 1 s; it is checked gone only after 1.2 s.
            var far = Body("Far", 0, 40, 0, typeof(RemoveBlock)).GetComponent<RemoveBlock>();
            far.marker = Make("Edge", 10, 40).transform;
            far.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            Box("Shredder", 50, 0.5f, 2, 2, true, typeof(RemoveBox));
            GameObject crate = Box("Crate", 50, 0.5f, 1, 1, true, typeof(Rigidbody2D));
            crate.tag = "FlyBox";
            crate.GetComponent<Rigidbody2D>().gravityScale = 0;
        });
        Host.Run(0.7f);
        Assert.NotNull(Named("Cloned"));
        Assert.False(One<WagonStopper>().GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(Vector2.zero, Named("Wagon").GetComponent<Rigidbody2D>().velocity);
        Vector2 v = Named("Rocket").GetComponent<Rigidbody2D>().velocity;
        // The expected x speed is 500 * 0.02 * cos 15°, about 9.66.
        Assert.Equal(500 * 0.02f * Mathf.Cos(15 * Mathf.Deg2Rad), v.x, 2);
        // Atan2 gives -180 to 180; adding 360 and taking % 360 maps it to 0 to 360 like
        // eulerAngles, so a heading of -10° compares as 350.
        Assert.Equal((Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg + 360) % 360, Named("Rocket").transform.eulerAngles.z, 1);
        Assert.Null(Named("Flame"));
        Assert.Null(Named("Crate"));
        Host.Run(0.5f);
        Assert.Null(Named("Far"));
        // Exactly one clone is expected on the stopper's marker line at x 20.
        Assert.Single(System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "Cloned" && g.transform.position.x == 20));
        Host.Run(2);
        // The bin at (10, 10) spans y 9.5 to 10.5; after 3.2 s no clone at x 10 may be below y 9,
        // so stones falling from (10, 20) are removed there.
        Assert.DoesNotContain((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "Cloned" && g.transform.position.x == 10 && g.transform.position.y < 9);
        Resetter.reset = true;
        Host.Frame();
        Assert.True(One<WagonStopper>().GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void The_wagon_level_rolls_the_first_wagon_to_its_switch_then_drops_the_chain_and_rolls_the_second()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () =>
        {
            // Wagon1 holds the level script; the three switches sit far off at y 40, and the
            // chain's start and end are its own transform.
            var level = Body("Wagon1", 5, 3, 0, typeof(AudioSource), typeof(wagonMovingLevelScript)).GetComponent<wagonMovingLevelScript>();
            level.refSwitch = Switch(40, 40);
            level.refSecondSwitch = Switch(41, 40);
            level.refSwitchStateForLong = Switch(42, 40);
            level.secondWegon = Body("Wagon2", 5, 8).GetComponent<Rigidbody2D>();
            level.lastPlatformToRotate = Body("Last", 5, 12).GetComponent<Rigidbody2D>();
            level.toDropPlatform = Body("Drop", 5, 15, 1).GetComponent<Rigidbody2D>();
            level.toDropPlatform.isKinematic = true;
            level.longToRotateTransform = Make("Long", 5, 20).transform;
            level.sparkAnim = Make("Sparks", 5, 3);
            level.controlTheChain = Make("Chain", 5, 16, typeof(AudioSource), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(hiddenplatform_withswitch)).GetComponent<hiddenplatform_withswitch>();
            level.controlTheChain.Switch = level.refSwitch.gameObject;
            level.controlTheChain.startPoint = level.controlTheChain.endPoint = level.controlTheChain.transform;
            level.chainSound = Clip("chain"); level.sparkSound = Clip("spark");
            // The detector spans x 2.5 to 3.5 around y 0.5; the player starts at (0, 0.5) outside
            // it and is later moved to (3, 0.5) before the second wagon is checked to move.
            Box("Detector", 3, 0.5f, 1, 1, true, typeof(WagonDetectScript)).GetComponent<WagonDetectScript>().detectPlayer = true;
        });
        var level1 = One<wagonMovingLevelScript>();
        Host.Run(1);
        // After 1 s Wagon1 has gone from x 5 to about 6, compared at one decimal.
        Assert.Equal(6, level1.transform.position.x, 1);
        Assert.False(Active(level1.sparkAnim));
        level1.refSwitch.isSwitchPressed = true;
        level1.refSwitchStateForLong.isSwitchPressed = true;
        Host.Run(1);
        // Within 1 s of both presses the sparks show, the long piece turns to about 2 degrees and
        // the spark clip plays once, while the drop platform stays kinematic.
        Assert.True(Active(level1.sparkAnim));
        Assert.Equal(2, level1.longToRotateTransform.eulerAngles.z, 1);
        Assert.Single(level1.GetComponent<AudioSource>().played, c => c == level1.sparkSound);
        Assert.True(level1.toDropPlatform.isKinematic);
        Host.Run(2.1f);
        // 2.1 s later the drop platform is released, the chain script enabled, the sparks hidden
        // and the chain clip played.
        Assert.False(level1.toDropPlatform.isKinematic);
        Assert.True(level1.controlTheChain.enabled);
        Assert.False(Active(level1.sparkAnim));
        Assert.Contains(level1.chainSound, level1.GetComponent<AudioSource>().played);

        Assert.Equal(5, level1.secondWegon.transform.position.x);
        ThePlayer.transform.position = new Vector3(3, 0.5f, 0);
        Host.Run(1);
        Assert.Equal(6, level1.secondWegon.transform.position.x, 1);
        level1.refSecondSwitch.isSwitchPressed = true;
        Host.Frame();
        // Pressing the second switch stops the second wagon within one frame and makes the last
        // platform non-kinematic.
        Assert.Equal(Vector2.zero, level1.secondWegon.velocity);
        Assert.False(level1.lastPlatformToRotate.isKinematic);
    }

    [Fact]
    public void A_tilted_wagon_kills_once_and_wagon_parts_fall_sound_and_break()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(1, () =>
        {
            var level = Body("Wagon1", 5, 3, 0, typeof(AudioSource), typeof(wagonMovingLevelScript)).GetComponent<wagonMovingLevelScript>();
            // All three switch fields share one switch, and the second wagon and both platforms
            // share one far body at (5, 30).
            level.refSwitch = level.refSecondSwitch = level.refSwitchStateForLong = Switch(40, 40);
            level.secondWegon = level.lastPlatformToRotate = level.toDropPlatform = Body("Other", 5, 30).GetComponent<Rigidbody2D>();
            level.longToRotateTransform = Make("Long", 5, 20).transform;
            level.sparkAnim = Make("Sparks", 5, 3);
            level.controlTheChain = Make("Chain", 50, 50, typeof(hiddenplatform_withswitch)).GetComponent<hiddenplatform_withswitch>();
            GameObject drop = Box("DropWagon", 10, 0.5f, 1, 1, true, typeof(Rigidbody2D), typeof(DropWagon));
            drop.GetComponent<Rigidbody2D>().isKinematic = true;
            drop.transform.eulerAngles = new Vector3(0, 0, 200);
            GameObject platform = Make("WagonPlatform", 20, 5);
            Box("Plank", 20, 5, 1, 1, false, typeof(SpriteRenderer)).transform.parent = platform.transform;
            Box("Cart", 20, 3, 1, 1, false, typeof(WagonBox)).GetComponent<WagonBox>().wagonplat = platform.transform;
            // The Box-tagged box sits on the cart: its bottom at 3.74 - 0.25 = 3.49 is just under
            // the cart's top at 3.5, an overlap of 0.01.
            GameObject box = Box("Box", 20, 3.74f, 1, 0.5f, false, typeof(Rigidbody2D));
            box.tag = "Box";
            box.GetComponent<Rigidbody2D>().gravityScale = 0;
            Body("Rolling", 30, 5, 0, typeof(AudioSource), typeof(WagonSound)).GetComponent<Rigidbody2D>().velocity = new Vector2(8, 0);
        });
        var level1 = One<wagonMovingLevelScript>();
        // A 40-degree tilt is expected, in one frame, to crush the player through the PlaneDeath
        // animator and set already_here1, while the plank hides and the rolling body plays at
        // pitch 5.
        level1.transform.eulerAngles = new Vector3(0, 0, 40);
        Host.Frame();
        Assert.True(GameObject.FindGameObjectWithTag("PlaneDeath").GetComponent<Animator>().GetBool("PlayerIsCrushed"));
        Assert.True(level1.already_here1);
        Assert.False(Named("Plank").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Named("Plank").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(5, Named("Rolling").GetComponent<AudioSource>().pitch);
        Assert.True(Named("Rolling").GetComponent<AudioSource>().isPlaying);

        level1.transform.eulerAngles = Vector3.zero;
        Host.Run(2);
        // Back upright for 2 s, already_here1 clears and the analytics events hold exactly one
        // Player Death entry.
        Assert.False(level1.already_here1);
        Assert.Single(FlurryAnalytics.Instance().events, e => e.Key == "Player Death");
        // The player is put on the DropWagon trigger at (10, 0.5); within 0.2 s its collider is
        // expected off and its body no longer kinematic.
        ThePlayer.transform.position = new Vector3(10, 0.5f, 0);
        Host.Run(0.2f);
        GameObject dropWagon = Named("DropWagon");
        Assert.False(dropWagon.GetComponent<BoxCollider2D>().enabled);
        Assert.False(dropWagon.GetComponent<Rigidbody2D>().isKinematic);
        Resetter.reset = true;
        Host.Frame();
        // A reset puts it back at its starting (10, 0.5) and kinematic again.
        Assert.Equal(new Vector3(10, 0.5f, 0), dropWagon.transform.position);
        Assert.True(dropWagon.GetComponent<Rigidbody2D>().isKinematic);
        dropWagon.transform.eulerAngles = new Vector3(0, 0, 100);
        Host.Frame();
        // Set to 100 degrees, one frame later its z angle is expected at 177.66, to two decimals,
        // with fixedAngle on.
        Assert.Equal(177.66f, dropWagon.transform.eulerAngles.z, 2);
        Assert.True(dropWagon.GetComponent<Rigidbody2D>().fixedAngle);
    }
}
