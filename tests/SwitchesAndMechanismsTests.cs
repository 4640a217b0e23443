/*
 * Tests switches, levers and the parts they drive, each built directly in the scene without
 * loading a level. A test creates a Switch_state, either with a player standing on it or forced
 * through isSwitchPressed. It wires that switch into the part's fields, then runs Host time and
 * checks the angles, scales, positions, motor speeds, enabled flags and played clips that result.
 * Two helpers build a switch kept pressed far from any player and a part carrying an AudioSource
 * with the component under test.
 */
using UnityEngine;
using Xunit;

// Jobs 17 to 20 of shared/jobs.md: switches and levers, the parts they drive, nut, spanner and
// gear mechanisms, and the fist.
public class SwitchesAndMechanismsTests : GameTest
{
    /// <summary>
    /// The switch sits at (50, 50), away from every player placed here, so it stays pressed until a
    /// test clears isSwitchPressed.
    /// </summary>
    static Switch_state PressedSwitch() { Switch_state s = Switch(50, 50); s.isSwitchPressed = true; return s; }

    /// <summary>
    /// The list copies the extra types first, and the collection initializer then appends
    /// AudioSource and T. The object is named after T's type name.
    /// </summary>
    static T Part<T>(float x, float y, params System.Type[] more) where T : Component
    {
        var types = new System.Collections.Generic.List<System.Type>(more) { typeof(AudioSource), typeof(T) };
        return Make(typeof(T).Name, x, y, types.ToArray()).GetComponent<T>();
    }

    [Fact]
    public void Switch_is_pressed_while_the_player_stands_on_it_and_released_after()
    {
        // The player starts at -3, off the switch at 0.
        GameObject player = FloatingPlayer(-3, 0.5f);
        Switch_state state = Switch(0, 0.5f);
        state.SwitchTop = Make("Top", 0, 0.6f);
        state.endPoint = Make("End", 0, 0.3f).transform;
        PlayerPrefs.SetInt("SoundSfx", 1);
        Host.Run(0.1f);
        Assert.False(state.isSwitchPressed);

        player.transform.position = new Vector3(0, 0.5f, 0);
        Host.Run(0.5f);
        Assert.True(state.isSwitchPressed);
        // Pressing moves the switch top down to the end point's y of 0.3, and the switch sound
        // plays exactly once.
        Assert.Equal(0.3f, state.SwitchTop.transform.position.y, 2);
        Assert.Equal(new[] { state.switchSound }, state.GetComponent<AudioSource>().played);

        player.transform.position = new Vector3(-3, 0.5f, 0);
        Host.Run(0.1f);
        // Stepping off releases a plain switch and puts the top back at 0.6.
        Assert.False(state.isSwitchPressed);
        Assert.Equal(0.6f, state.SwitchTop.transform.position.y, 2);
    }

    [Fact]
    public void Sticky_switches_and_levers_stay_on_and_selectors_enable_the_pressed_switch()
    {
        GameObject player = FloatingPlayer(0, 0.5f);
        Switch_state lever = Switch(0, 0.5f, true);
        lever.Lever = Make("Lever", 0, 1);
        lever.Lever.transform.eulerAngles = new Vector3(0, 0, 20);
        Switch_state other = Switch(9, 0.5f);
        // With the lever as Switch1 and the other switch as Switch2, only the lever is expected to
        // be enabled.
        var selector = Make("Selector", 0, 0, typeof(SwitchSelector)).GetComponent<SwitchSelector>();
        selector.Switch1 = lever.gameObject;
        selector.Switch2 = other.gameObject;
        GameObject plus = Make("Plus", 0, 0);
        plus.transform.eulerAngles = new Vector3(0, 0, 45);
        // The EnableSwitch collider starts off. It is expected to turn on only once plus is
        // rotated from 45 to 5 degrees.
        GameObject enabled = Box("Enabled", 20, 20, 1, 1, false, typeof(EnableSwitch));
        enabled.GetComponent<BoxCollider2D>().enabled = false;
        enabled.GetComponent<EnableSwitch>().plus = plus;
        Host.Run(0.1f);
        // With the player already on the sticky lever, no sound has played after 0.1 seconds.
        Assert.Empty(lever.GetComponent<AudioSource>().played);
        Assert.True(lever.enabled);
        Assert.False(other.enabled);

        player.transform.position = new Vector3(-5, 0.5f, 0);
        Host.Run(1);
        // After the player leaves, the sticky lever stays pressed and its handle goes from 20 to
        // 340 degrees, the same tilt the other way.
        Assert.True(lever.isSwitchPressed);
        Assert.Equal(340, lever.Lever.transform.eulerAngles.z, 0);
        Assert.False(enabled.GetComponent<BoxCollider2D>().enabled);
        plus.transform.eulerAngles = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.True(enabled.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void Parts_driven_by_a_switch_expand_while_it_is_pressed_and_shrink_after()
    {
        GameObject player = FloatingPlayer(-3, 0.5f);
        Switch_state state = Switch(0, 0.5f);
        var expand = Make("Platform", 5, 5, typeof(ExpandPlatformBySwitch)).GetComponent<ExpandPlatformBySwitch>();
        expand.Switch = state.gameObject;
        Host.Frame();
        player.transform.position = new Vector3(0, 0.5f, 0);
        Host.Run(2);
        // Two seconds after the press the platform's x scale is about 1.97. Ten seconds in total
        // brings it to 5, and ten seconds after release it is back to 1.
        Assert.Equal(1.97f, expand.transform.localScale.x, 1);
        Host.Run(8);
        Assert.Equal(5, expand.transform.localScale.x);
        player.transform.position = new Vector3(-3, 0.5f, 0);
        Host.Run(10);
        Assert.Equal(1, expand.transform.localScale.x);
    }

    [Fact]
    public void Switch_driven_parts_turn_lift_flip_open_drop_and_carry()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        // on is pressed from the start and off is not. Halfway through, the two swap, so each part
        // is checked in both states.
        Switch_state on = PressedSwitch(), off = Switch(60, 60);
        var rotate = Part<RotatePlatformOnSwitch>(0, 0);
        rotate.Switch = on.gameObject; rotate.upperLimit = 30; rotate.speed = 20; rotate.openingSound = Clip("open");
        var flip = Part<FlipSpringOnSwitch>(0, 0);
        flip.Switch = off.gameObject; flip.rotateSound = Clip("flip");
        flip.transform.eulerAngles = new Vector3(0, 0, 90);
        // Two BoxColliders are added, so the wagon lock has two to turn off.
        var wagonLock = Part<RemoveWagonLock>(0, 0, typeof(BoxCollider2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
        wagonLock.Switch = on.gameObject;
        var drop = Part<DropPlatform>(0, 0, typeof(Rigidbody2D));
        drop.Switch = on.gameObject;
        drop.GetComponent<Rigidbody2D>().fixedAngle = true;
        var hidden = Part<hiddenplatform_withswitch>(0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
        hidden.GetComponent<Rigidbody2D>().isKinematic = true;
        hidden.Switch = on.gameObject; hidden.speed = hidden.revSpeed = 2; hidden.openingSound = hidden.closingSound = Clip("slide");
        hidden.startPoint = Make("Start", 0, 0).transform; hidden.endPoint = Make("End", 0, 3).transform;
        var spring = Part<rotaingSpringOnEvent>(0, 0);
        spring.refSwitchState = on; spring.rotateSound = Clip("spring");
        Make("Pad", 0, 0, typeof(Animator), typeof(springScript)).transform.parent = spring.transform;
        var hinge = Make("Hinge", 0, 0, typeof(HingeJoint2D)).GetComponent<HingeJoint2D>();
        Make("Level16", 0, 0, typeof(Level_16_Script)).GetComponent<Level_16_Script>().switchRef = on;
        One<Level_16_Script>().hingJointrRef = hinge;
        FloatingPlayer(30, 30);
        Host.Run(2.5f);
        // Rotating at 20 with an upper limit of 30, the platform reads 29 degrees after 2.5
        // seconds.
        Assert.Equal(29, rotate.transform.eulerAngles.z, 0);
        Assert.Contains(rotate.openingSound, rotate.GetComponent<AudioSource>().played);
        // With its switch unpressed, the flip spring turns from 90 to 0. It turns to between 170
        // and 180 once the switch is pressed.
        Assert.Equal(0, flip.transform.eulerAngles.z);
        Assert.All(wagonLock.GetComponents<BoxCollider2D>(), c => Assert.False(c.enabled));
        Assert.False(wagonLock.GetComponent<SpriteRenderer>().enabled);
        Assert.False(drop.GetComponent<Rigidbody2D>().fixedAngle);
        // The hidden platform slides from the start point to the end point's y of 3, then back to
        // 0 after release.
        Assert.Equal(3, hidden.transform.position.y);
        Assert.Equal(180, spring.transform.eulerAngles.z);
        Assert.False(spring.transform.GetChild(0).GetComponent<springScript>().enabled);
        // Level_16_Script sets the hinge motor to 100 while its switch is pressed and -100 after.
        Assert.Equal(100, hinge.motor.motorSpeed);

        on.isSwitchPressed = false;
        off.isSwitchPressed = true;
        Host.Run(2.5f);
        Assert.InRange(rotate.transform.eulerAngles.z, 0, 1);
        Assert.InRange(flip.transform.eulerAngles.z, 170, 180);
        Assert.Contains(flip.rotateSound, flip.GetComponent<AudioSource>().played);
        Assert.True(wagonLock.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0, hidden.transform.position.y);
        Assert.Equal(-100, hinge.motor.motorSpeed);
    }

    [Fact]
    public void A_lift_tilts_up_fast_while_pressed_and_back_slowly()
    {
        Switch_state s = PressedSwitch();
        var lift = Part<LiftPlatform>(0, 0);
        lift.Switch = s.gameObject; lift.upperLimit = 30; lift.lowerLimit = 0; lift.speed = 5;
        lift.openingSound = lift.closingSound = Clip("lift");
        lift.transform.eulerAngles = new Vector3(0, 0, 29.5f);
        Host.Run(0.5f);
        // Starting at 29.5, half a second pressed raises the lift 10 degrees to 39.5, a rate of 20
        // per second. One second released lowers it 5 degrees to 34.5, matching speed 5.
        Assert.Equal(39.5f, lift.transform.eulerAngles.z, 1);
        s.isSwitchPressed = false;
        Host.Run(1);
        Assert.Equal(34.5f, lift.transform.eulerAngles.z, 1);
        // No opening or closing clip plays over these moves.
        Assert.Empty(lift.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void A_plane_flies_its_path_with_the_player_and_toggles_stop_it()
    {
        Switch_state s = PressedSwitch();
        // The player floats above the plane, which is expected to carry it along the path.
        GameObject player = FloatingPlayer(0, 1.1f);
        var plane = Box("Plane", 0, 0, 2, 1, false, typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(PlaneMove)).GetComponent<PlaneMove>();
        plane.GetComponent<Rigidbody2D>().isKinematic = true;
        plane.tag = "Plane";
        plane.switchState = s; plane.speed = 2;
        plane.pathPoint = new[] { Make("P1", 4, 0), Make("P2", 4, 4) };
        var toggle = Box("Toggle", 6, 0, 1, 1, true, typeof(ToggleScript)).GetComponent<ToggleScript>();
        toggle.Plane = plane.gameObject;
        Host.Run(1);
        // At speed 2 for one second, the plane and its rider both reach x 2 on the way to the
        // first path point at (4, 0).
        Assert.Equal(2, plane.transform.position.x, 1);
        Assert.Equal(2, player.transform.position.x, 1);

        s.isSwitchPressed = false;
        Host.Frame();
        // Releasing the switch puts the plane back at x 0 within one frame.
        Assert.Equal(0, plane.transform.position.x);
        s.isSwitchPressed = true;
        // Moving the pressed plane onto the toggle at 6 disables it, stops its animator and mutes
        // its audio.
        plane.transform.position = new Vector3(6, 0, 0);
        Host.Run(0.1f);
        Assert.False(plane.enabled);
        Assert.False(plane.GetComponent<Animator>().enabled);
        Assert.Equal(0, plane.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void A_scaling_arm_grows_while_pressed_stops_a_gear_and_trips_the_lever()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        Switch_state s = PressedSwitch();
        Switch_state lever = Switch(3, 0);
        lever.name = "Lever";
        // The gear sits at 1.5, between the arm's tip at 1 and the lever at 3. The arm reaches the
        // gear first, then the lever.
        var gear = Box("Gear", 1.5f, 0, 0.2f, 1, false, typeof(rotationMechScript)).GetComponent<rotationMechScript>();
        Make("Tooth", 0, 0).transform.parent = gear.transform;
        Make("Tooth", 0, 0).transform.parent = gear.transform;
        var gate = Make("Gate", 40, 40, typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        gate.isKinematic = true;
        var arm = Part<scalingScript>(0, 0);
        arm.swStateRef = s; arm.moveSpeed = 1; arm.gateRigidBody = gate; arm.Lever = lever.gameObject;
        arm.toPassThroughName = "Gear"; arm.spikeColliderName = "Spike";
        arm.rayOrigin = Make("Tip", 1, 0).transform;
        arm.rayOrigin.parent = arm.transform;
        // ~0 sets every layer bit, so the arm's ray hits anything.
        arm.collideWith = ~0;
        Host.Run(0.5f);
        // At moveSpeed 1, half a second grows the x scale from 1 to 1.5. That reaches the gear,
        // which stops rotating and keeps its angle over the next frame.
        Assert.Equal(1.5f, arm.transform.localScale.x, 1);
        Assert.False(gear.canRotate);
        float stopped = gear.transform.eulerAngles.z;
        Host.Frame();
        Assert.Equal(stopped, gear.transform.eulerAngles.z);
        Host.Run(1.5f);
        // 1.5 seconds more reaches the lever. It is marked touched, the gate becomes dynamic and
        // the lever sound plays.
        Assert.True(lever.isLeverTouched);
        Assert.False(gate.isKinematic);
        Assert.Contains(lever.leverSound, lever.GetComponent<AudioSource>().played);
        s.isSwitchPressed = false;
        Host.Run(3);
        // Three seconds after release, the arm is back to a scale between 1 and 1.1. The gear
        // turns again with its collider set as a trigger.
        Assert.InRange(arm.transform.localScale.x, 1, 1.1f);
        Assert.True(gear.canRotate);
        Assert.True(gear.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void The_level_lever_turns_gears_and_conveyors_one_way_or_the_other()
    {
        var control = Make("Control", 0, 0, typeof(level50ControlScript)).GetComponent<level50ControlScript>();
        control.refLeverScript = Switch(40, 5);
        RotateElement[] gears = new RotateElement[4];
        for (int i = 0; i < 4; i++) gears[i] = Make("Gear", 0, 9, typeof(RotateElement)).GetComponent<RotateElement>();
        control.Gear1 = gears[0]; control.Gear2 = gears[1]; control.Gear3 = gears[2]; control.Gear4 = gears[3];
        for (int i = 0; i < 2; i++) control.tradMil[i] = Make("TreadMill", 0, 9, typeof(AudioSource), typeof(TreadMillVelocity)).GetComponent<TreadMillVelocity>();
        Host.Run(0.5f);
        // With the lever unpressed, gear 0 reaches 50 degrees in half a second and gear 2 reaches
        // 310, the same 50 the other way. Treadmill 0 runs at -0.1.
        Assert.Equal(50, gears[0].transform.eulerAngles.z, 0);
        Assert.Equal(310, gears[2].transform.eulerAngles.z, 0);
        Assert.Equal(-0.1f, control.tradMil[0].speed);
        control.refLeverScript.isSwitchPressed = true;
        Host.Run(0.5f);
        // Pressing the lever turns gear 0 back to 0 over the next half second and reverses the
        // treadmill to 0.1.
        Assert.Equal(0, gears[0].transform.eulerAngles.z, 0);
        Assert.Equal(0.1f, control.tradMil[0].speed);
    }

    [Fact]
    public void A_spanner_turns_the_nut_one_step_per_press()
    {
        Switch_state s = Switch(40, 5);
        var nut = Make("Nut", 0, 0, typeof(NutRotationScript_nel)).GetComponent<NutRotationScript_nel>();
        var spanner = Make("Spanner", 0, 0, typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(SpannerScript_nel)).GetComponent<SpannerScript_nel>();
        spanner.refSwitchState = s; spanner.refNutRotat = nut;
        spanner.spannerRigidBody2D = spanner.GetComponent<Rigidbody2D>();
        spanner.spannerHingJoint = spanner.GetComponent<HingeJoint2D>();
        spanner.spannerRigidBody2D.gravityScale = 0;
        Host.Frame();
        // After the first frame the nut reads 359 degrees.
        Assert.Equal(359, nut.transform.eulerAngles.z);
        s.isSwitchPressed = true;
        Host.Run(2);
        // Each press turns the nut 30 degrees, 359 to 329 and then 329 to 299. The spanner motor
        // runs at 5 while pressed and -5000 right after release.
        Assert.Equal(329, nut.transform.eulerAngles.z);
        Assert.Equal(5, spanner.spannerHingJoint.motor.motorSpeed);
        s.isSwitchPressed = false;
        Host.Frame();
        Assert.Equal(-5000, spanner.spannerHingJoint.motor.motorSpeed);
        s.isSwitchPressed = true;
        Host.Run(2);
        Assert.Equal(299, nut.transform.eulerAngles.z);
    }

    [Fact]
    public void Nuts_and_gears_turn_in_steps_and_reset()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        var nut = Make("Nut", 0, 0, typeof(AudioSource), typeof(nutRotationScript)).GetComponent<nutRotationScript>();
        nut.speed = 60; nut.nutSound = Clip("nut");
        var stepper = Make("Stepper", 0, 0, typeof(nutRotateNewScript)).GetComponent<nutRotateNewScript>();
        // The test reads the stepper's Rigidbody2D without adding one, so nutRotateNewScript is
        // expected to bring one with it.
        stepper.GetComponent<Rigidbody2D>().gravityScale = 0;
        stepper.toAddTorque = 500;
        var fixedNut = Make("Fixed", 0, 0, typeof(rotatenut)).GetComponent<rotatenut>();
        var gear = Make("Gear", 0, 0, typeof(RotateElement)).GetComponent<RotateElement>();
        Host.Run(1.5f);
        // At speed 60, the nut reaches 30 degrees after 1.5 seconds with one nut sound, and is
        // back at 0 one second later.
        Assert.Equal(30, nut.transform.localEulerAngles.z, 0);
        Assert.Single(nut.GetComponent<AudioSource>().played);
        Assert.Equal(60, stepper.transform.localEulerAngles.z, 0);
        Assert.Equal(0, stepper.transform.position.x);
        Assert.Equal(30, fixedNut.transform.eulerAngles.z, 1);
        // The gear is expected at 360 - 37.5 = 322.5, having turned 37.5 degrees the negative way
        // in 1.5 seconds, which is 25 per second.
        Assert.Equal(360 - 37.5f, gear.transform.eulerAngles.z, 0);
        Host.Run(1);
        Assert.Equal(0, nut.transform.localEulerAngles.z, 0);
    }

    [Fact]
    public void The_wrench_turns_the_nut_and_tips_the_bin_for_the_player()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        LoadLevel(5, () =>
        {
            var bin = Make("Bin", 0, 0, typeof(AudioSource), typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(fekdeKachareKeDabbeMaiScript)).GetComponent<fekdeKachareKeDabbeMaiScript>();
            bin.switchStateRef = Switch(40, 5);
            bin.leftPlatform = Box("Left", 10, 5, 2, 0.2f).transform;
            bin.rightPlatform = Box("Right", 12, 5, 2, 0.2f).transform;
            bin.nutTransform = Make("Nut", 11, 6).transform;
            bin.spannerRigidBody2D = bin.GetComponent<Rigidbody2D>();
            bin.spannerHingJoint = bin.GetComponent<HingeJoint2D>();
            bin.spannerRigidBody2D.gravityScale = 0;
            bin.wrenchSound = Clip("wrench");
            Box("Last", 3, 0.5f, 1, 1, true, typeof(Level55LastMechScript)).GetComponent<Level55LastMechScript>().refFekDe = bin;
        });
        var mech = One<fekdeKachareKeDabbeMaiScript>();
        // Right after loading level 5, the bin's nut reads 300 degrees locally.
        Assert.Equal(300, mech.nutTransform.localEulerAngles.z, 1);
        // The spanner motor is given a negative speed before the press.
        mech.spannerHingJoint.motor = new JointMotor2D { motorSpeed = -1 };
        mech.switchStateRef.isSwitchPressed = true;
        Host.Run(4);
        // Four seconds pressed turns the nut to 270. The left platform tilts to 15 and the right
        // to 345, mirror images of each other, and the wrench sound plays.
        Assert.Equal(270, mech.nutTransform.localEulerAngles.z, 1);
        Assert.Equal(15, mech.leftPlatform.eulerAngles.z, 0);
        Assert.Equal(345, mech.rightPlatform.eulerAngles.z, 0);
        Assert.Contains(mech.wrenchSound, mech.GetComponent<AudioSource>().played);

        // Reaching the Level55LastMechScript trigger at 3 sets move. The left platform then turns
        // to 270 with its collider off.
        ThePlayer.transform.position = new Vector3(3, 0.5f, 0);
        Host.Run(1);
        Assert.True(mech.move);
        Assert.Equal(270, mech.leftPlatform.eulerAngles.z, 0);
        Assert.False(mech.leftPlatform.GetComponent<BoxCollider2D>().enabled);

        // One frame after Resetter.reset, the nut is back at 300 and the left platform at 0.
        Resetter.reset = true;
        Host.Frame();
        Assert.Equal(300, mech.nutTransform.localEulerAngles.z, 1);
        Assert.Equal(0, mech.leftPlatform.eulerAngles.z);
    }

    [Fact]
    public void The_fist_punches_until_it_hits_then_returns_and_pushes_boxes()
    {
        Switch_state s = PressedSwitch();
        var fist = Make("Fist", 0, 0, typeof(AudioSource), typeof(FistScript_nel)).GetComponent<FistScript_nel>();
        fist.GetComponent<Rigidbody2D>().gravityScale = 0;
        // The fist is turned -90 degrees and the ray origin is parented to it, so the two move
        // together.
        fist.transform.eulerAngles = new Vector3(0, 0, -90);
        fist.refSwitchState = s; fist.speed = 3; fist.detectLayer = 1 << Obstacles;
        fist.rayOrigin = Make("Knuckles", 0, 0).transform;
        fist.rayOrigin.parent = fist.transform;
        fist.springs = Make("Springs", 0, 0);
        fist.tradeMillAnim = Make("Belt", 0, 0, typeof(Animator)).GetComponent<Animator>();
        fist.refRotateElem = Make("Gear", 0, 0, typeof(RotateElement)).GetComponent<RotateElement>();
        fist.GetComponent<AudioSource>().clip = Clip("punch");
        // The ground at x 4 is what the fist's detect layer is expected to hit, through the
        // one-bit Obstacles mask.
        Ground(4, 0, 1).transform.eulerAngles = Vector3.zero;
        Box("Push", 2, 0, 1, 1, true, typeof(FistBlockPush));
        GameObject block = Box("Block", 2, 0, 1, 1, true, typeof(Rigidbody2D));
        block.tag = "FlyBox";
        block.GetComponent<Rigidbody2D>().gravityScale = 0;
        Host.Run(1.1f);
        // After 1.1 seconds the fist stops near x 3 with its audio playing and the gear enabled.
        Assert.Equal(3, fist.transform.position.x, 0);
        Assert.True(fist.GetComponent<AudioSource>().isPlaying);
        Assert.True(fist.refRotateElem.enabled);
        // The spring's y scale follows -0.1051 * x + 0.517. At x 3 that is about 0.2017.
        Assert.Equal(-0.1051f * fist.transform.position.x + 0.517f, fist.springs.transform.localScale.y, 3);
        // The FistBlockPush trigger has pushed the FlyBox block from 2 to past 5.
        Assert.True(block.transform.position.x > 5);
        Host.Run(1);
        // One more second brings the fist back below x 1.
        Assert.True(fist.transform.position.x < 1);
        s.isSwitchPressed = false;
        Host.Run(1);
        // Once released, the fist stops the belt's animator.
        Assert.False(fist.tradeMillAnim.enabled);
    }
}
