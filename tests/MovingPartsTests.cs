/*
 * Places fans, platforms, conveyors and springs next to a player made by Player or FloatingPlayer.
 * It then advances the Host clock and checks positions, velocities, collider sizes, animator
 * values and recorded clips. Platform turns a Box into a kinematic body on the Obstacles layer,
 * which several mask fields in the tests include. Sound-related asserts toggle SoundSfx or
 * Time.timeScale between runs. Most tests check one moment, change one input and run again.
 */
using UnityEngine;
using Xunit;

// Jobs 21 to 24 of shared/jobs.md: fans, moving platforms, conveyors and springs.
public class MovingPartsTests : GameTest
{
    static GameObject Platform(string name, float x, float y, params System.Type[] scripts)
    {
        GameObject p = Box(name, x, y, 2, 1, false, scripts);
        // Checked first, since a type passed in scripts may already have added a Rigidbody2D.
        if (p.GetComponent<Rigidbody2D>() == null) p.AddComponent<Rigidbody2D>();
        // Kinematic, so gravity does not move the platform; its motion comes from the script under
        // test.
        p.GetComponent<Rigidbody2D>().isKinematic = true;
        p.layer = Obstacles;
        return p;
    }

    [Fact]
    public void Fans_lift_the_player_inside_their_air_and_hum_only_with_sound_on()
    {
        // The 2 by 4 air box spans y 0 to 4, so the player at (0,1) starts inside it.
        GameObject player = Player(0, 1);
        var fan = Box("Fan", 0, 2, 2, 4, true, typeof(AudioSource), typeof(FanScript)).GetComponent<FanScript>();
        Host.Run(0.1f);
        // Within 0.1 s the player is expected to rise faster than 7 with Transition 9. The hum
        // stays disabled while SoundSfx is unset.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 7);
        Assert.Equal(9, player.GetComponent<Animator>().GetInteger("Transition"));
        Assert.False(fan.GetComponent<AudioSource>().enabled);
        PlayerPrefs.SetInt("SoundSfx", 1);
        Host.Run(1);
        Assert.True(fan.GetComponent<AudioSource>().enabled);
        // Leaving the air returns Transition to 0. Halving timeScale is expected to disable the
        // hum again.
        player.transform.position = new Vector3(10, 1, 0);
        Host.Run(0.1f);
        Assert.Equal(0, player.GetComponent<Animator>().GetInteger("Transition"));
        Time.timeScale = 0.5f;
        Host.Frame();
        Assert.False(fan.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void Side_fans_push_fans_switch_off_and_on_and_boxes_or_stones_block_the_air()
    {
        GameObject player = FloatingPlayer(0, 0);
        var side = Box("SideFan", 0, 0, 2, 2, true, typeof(Animator), typeof(AudioSource), typeof(FanScriptHorizontal)).GetComponent<FanScriptHorizontal>();
        side.pushDirection = FanScriptHorizontal.Direction.Right;
        // A second floating body, tagged FlyBox, sits inside the OnOff box that switches the
        // particles. For the first 0.5 s the sprite is off and the box has no upward speed. For
        // the next 0.5 s the sprite is on and the box rises at 10.
        GameObject box = FloatingPlayer(20, 20);
        box.tag = "FlyBox";
        GameObject particles = Make("Particles", 30, 30, typeof(ParticleSystem), typeof(SpriteRenderer));
        var onOff = Box("OnOff", 20, 20, 2, 2, true, typeof(FanOnandOff)).GetComponent<FanOnandOff>();
        onOff.part = particles;
        Host.Run(0.5f);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 0.5f);
        Assert.False(particles.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0, box.GetComponent<Rigidbody2D>().velocity.y);
        Host.Run(0.5f);
        Assert.False(particles.GetComponent<ParticleSystem>().isPaused);
        Assert.True(particles.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(10, box.GetComponent<Rigidbody2D>().velocity.y);

        GameObject holder = Make("Holder", 40, 0);
        // The blower sits under Holder with the crate between its Left and Right markers. The test
        // expects its air collider and the spray's emission to be off.
        GameObject blower = Box("Blower", 40, 0, 2, 1, false, typeof(Fan_Box), typeof(FanColliAdjust));
        blower.transform.parent = holder.transform;
        blower.GetComponent<FanColliAdjust>().layer = 1 << Obstacles;
        blower.GetComponent<Fan_Box>().Box = Make("Crate", 45, 0);
        blower.GetComponent<Fan_Box>().left = Make("Left", 44, 0).transform;
        blower.GetComponent<Fan_Box>().right = Make("Right", 46, 0).transform;
        blower.GetComponent<Fan_Box>().spray = particles;
        GameObject open = Box("OpenFan", 80, 0, 2, 1, false, typeof(FanColliAdjust));
        open.transform.parent = holder.transform;
        // Ground above x 40 caps the air. The blower's collider is expected to be 4 high, with its
        // offset at half that height, while OpenFan, with nothing over x 80, keeps its height of
        // 1.
        Ground(40, 4.5f, 4);
        Host.Run(0.1f);
        Assert.False(blower.GetComponent<BoxCollider2D>().enabled);
        Assert.False(particles.GetComponent<ParticleSystem>().enableEmission);
        Assert.Equal(4, blower.GetComponent<BoxCollider2D>().size.y, 2);
        Assert.Equal(2, blower.GetComponent<BoxCollider2D>().offset.y, 2);
        Assert.Equal(1, open.GetComponent<BoxCollider2D>().size.y);
    }

    [Fact]
    public void Moving_fans_lift_the_player_above_them_and_a_stone_on_the_light_platform_stretches_the_fan()
    {
        GameObject player = FloatingPlayer(0, 3);
        GameObject holder = Make("Holder", 0, 0);
        GameObject fan = Box("MovingFan", 0, 0, 2, 1, false, typeof(AudioSource), typeof(MovingFan));
        fan.transform.parent = holder.transform;
        // Detecting on the player layer, the moving fan is expected to lift the player above it to
        // an upward speed of 10 within 0.1 s. It should also set the particles' startLifetime
        // between 1.175934 and 2.
        fan.GetComponent<MovingFan>().layer = 1 << PlayerLayer;
        fan.GetComponent<MovingFan>().partSys = Make("Particles", 0, 0, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        // The air column tagged Fan sits under the light platform at y 5, and a Stone rests on the
        // platform. The column is expected to stretch to 9.425858 and return to its built 4 once
        // the stone moves away.
        Box("AirColumn", 20, 0, 2, 4, true).tag = "Fan";
        var light = Box("Light", 20, 5, 2, 1, false, typeof(LightPlatform)).GetComponent<LightPlatform>();
        light.layerMask = 1 << Obstacles;
        Box("Stone", 20, 7, 1, 1).layer = Obstacles;
        Named("Stone").tag = "Stone";
        Host.Run(0.1f);
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.InRange(fan.GetComponent<MovingFan>().partSys.startLifetime, 1.175934f, 2);
        Assert.True(light.stoneOnPlatform);
        Assert.Equal(9.425858f, Named("AirColumn").GetComponent<BoxCollider2D>().size.y);
        Named("Stone").transform.position = new Vector3(40, 40, 0);
        Host.Frame();
        Assert.Equal(4, Named("AirColumn").GetComponent<BoxCollider2D>().size.y);
    }

    [Fact]
    public void A_moving_platform_goes_to_its_end_and_back_carrying_the_player()
    {
        GameObject player = FloatingPlayer(0, 1.01f);
        GameObject platform = Platform("Platform", 0, 0, typeof(MovePlatformVelocity));
        platform.GetComponent<MovePlatformVelocity>().endPoint = Make("End", 4, 0).transform;
        platform.GetComponent<MovePlatformVelocity>().speed = 2;
        // At speed 2 toward x 4, the platform is at x 2 after 1 s and reaches the end at 2 s. By 3
        // s it is back at 2 heading home, carrying the player standing on it.
        Host.Run(1);
        Assert.Equal(2, platform.transform.position.x, 1);
        Assert.Equal(platform.transform.position.x, player.transform.position.x, 1);
        Host.Run(2);
        Assert.Equal(2, platform.transform.position.x, 1);
        // With the player lifted off, the return leg ends at x 0 one second later, and the
        // player's x stays 20.
        player.transform.position = new Vector3(20, 20, 0);
        Host.Run(1);
        Assert.Equal(0, platform.transform.position.x, 1);
        Assert.Equal(20, player.transform.position.x);
    }

    [Fact]
    public void Platforms_wait_at_their_ends_turn_back_swing_and_fall()
    {
        // Five movers start together and are checked three times. At 1.1 s each is expected at its
        // far end: ByVelocity at 5, WithVelo at 2, Three exactly at P2 (1 unit at speed 2 takes
        // 0.5 s), Any between 2.5 and 3, and the pendulum at 30 degrees (30 degrees at 30 per
        // second).
        var byVelocity = Platform("ByVelocity", 0, 10, typeof(MovePlatformByVelocity)).GetComponent<MovePlatformByVelocity>();
        byVelocity.endPointMarker = Make("End", 5, 10).transform;
        var withVelo = Platform("WithVelo", 0, 20, typeof(MoveWithVeloScript)).GetComponent<MoveWithVeloScript>();
        withVelo.points = new[] { Make("P", 2, 20).transform };
        var three = Platform("Three", 0, 30, typeof(ThreePlatform)).GetComponent<ThreePlatform>();
        three.Pt2 = Make("P2", 1, 30); three.Pt3 = Make("P3", 1, 31); three.speed = 2;
        var any = Platform("Any", 0, 40, typeof(AudioSource), typeof(movePlatformInAnyDirectionScript)).GetComponent<movePlatformInAnyDirectionScript>();
        any.endPoint = Make("AnyEnd", 3, 40).transform; any.speed = 3;
        var pendulum = Make("Pendulum", 0, 50, typeof(newPendulumScript)).GetComponent<newPendulumScript>();
        pendulum.upperLimit = 30; pendulum.lowerLimit = 0; pendulum.upSpeed = pendulum.downSpeed = 30; pendulum.timeAfterWhichPlatfromShouldMove = 1;
        Make("Main Camera", 0, 0, typeof(Camera), typeof(ResetScript)).tag = "MainCamera";
        Camera.main.GetComponent<ResetScript>().enabled = false;
        FloatingPlayer(50, 50);
        Host.Run(1.1f);
        Assert.Equal(5, byVelocity.transform.position.x, 0);
        Assert.Equal(2, withVelo.transform.position.x, 0);
        Assert.Equal(new Vector3(1, 30, 0), three.transform.position);
        Assert.InRange(any.transform.position.x, 2.5f, 3);
        Assert.Equal(30, pendulum.transform.eulerAngles.z, 0);
        // Stored to show Any holding still for the next 0.5 s. Meanwhile ByVelocity also waits at
        // 5, Three has left P2 upward and the pendulum holds its upper limit.
        float anyWaits = any.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(5, byVelocity.transform.position.x, 0);
        Assert.True(three.transform.position.y > 30);
        Assert.Equal(anyWaits, any.transform.position.x);
        Assert.Equal(30, pendulum.transform.eulerAngles.z, 0);
        // By 3.5 s in all, ByVelocity and the pendulum are back at 0, and WithVelo and Any are
        // within 0.5 of their start.
        Host.Run(1.9f);
        Assert.Equal(0, byVelocity.transform.position.x, 0);
        Assert.InRange(withVelo.transform.position.x, 0, 0.5f);
        Assert.InRange(any.transform.position.x, 0, 0.5f);
        Assert.Equal(0, pendulum.transform.eulerAngles.z, 0);
    }

    [Fact]
    public void Timed_and_touch_platforms_drop_under_the_player_and_come_back()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        GameObject player = FloatingPlayer(0, 1.01f);
        GameObject timed = Platform("Timed", 0, 0, typeof(timePlatformScript));
        GameObject touch = Platform("Touch", 10, 0, typeof(AudioSource), typeof(OpenOnTouchPlatform));
        touch.GetComponent<OpenOnTouchPlatform>().light = Make("Light", 10, 1, typeof(SpriteRenderer));
        touch.GetComponent<AudioSource>().clip = Clip("beep");
        // The timed platform under the player is still kinematic at 0.9 s and released and below 0
        // by 1.2 s. It is back at y 0 two seconds later.
        Host.Run(0.9f);
        Assert.True(timed.GetComponent<Rigidbody2D>().isKinematic);
        Host.Run(0.3f);
        Assert.False(timed.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(timed.transform.position.y < 0);
        Host.Run(2);
        Assert.Equal(0, timed.transform.position.y);

        // The touch platform takes the player with gravity on. Within 0.3 s it plays its beep
        // while still kinematic; 0.3 s later it drops and its light's sprite goes off.
        player.transform.position = new Vector3(10, 0.99f, 0);
        player.GetComponent<Rigidbody2D>().gravityScale = 1;
        Host.Run(0.3f);
        Assert.True(touch.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Contains(touch.GetComponent<AudioSource>().clip, touch.GetComponent<AudioSource>().played);
        Host.Run(0.3f);
        Assert.False(touch.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(touch.GetComponent<OpenOnTouchPlatform>().light.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Conveyors_carry_what_stands_on_them()
    {
        GameObject player = FloatingPlayer(0, 1.01f);
        GameObject belt = Platform("Belt", 0, 0, typeof(AudioSource), typeof(TreadMill));
        belt.GetComponent<TreadMill>().layer = 1 << PlayerLayer;
        belt.GetComponent<BoxCollider2D>().size = new Vector2(12, 1);
        // The 12-wide belt is scanned by 25 rays on the player layer.
        belt.GetComponent<TreadMill>().numberOfRays = 25;
        Host.Run(1);
        // Expected x after 1 s is -0.08 × 60 = -4.8, to one decimal. The belt's source stays
        // disabled while sound is unset.
        Assert.Equal(-0.08f * 60, player.transform.position.x, 1);
        Assert.False(belt.GetComponent<AudioSource>().enabled);

        PlayerPrefs.SetInt("SoundSfx", 1);
        player.transform.position = new Vector3(10, 1, 0);
        GameObject crate = Box("Crate", 14, 1, 1, 1, false, typeof(Rigidbody2D));
        crate.layer = Obstacles;
        crate.GetComponent<Rigidbody2D>().gravityScale = 0;
        var velocityBelt = Platform("VelocityBelt", 12, 0, typeof(AudioSource), typeof(TreadMillVelocity)).GetComponent<TreadMillVelocity>();
        velocityBelt.GetComponent<BoxCollider2D>().size = new Vector2(6, 1);
        // The velocity belt masks both the player and Obstacles layers. So the crate on it is
        // expected to reach an x speed of 0.5 and the player to pass 10.1, with the belt's sound
        // on now that SoundSfx is 1.
        velocityBelt.layer = 1 << PlayerLayer | 1 << Obstacles;
        velocityBelt.speed = 0.01f;
        Host.Run(0.5f);
        Assert.True(player.transform.position.x > 10.1f);
        Assert.Equal(0.5f, crate.GetComponent<Rigidbody2D>().velocity.x, 2);
        Assert.True(velocityBelt.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void A_spring_throws_the_player_up_and_cools_down_before_the_next_throw()
    {
        PlayerPrefs.SetInt("SoundSfx", 1);
        GameObject player = Player(0, 1);
        Ground(0, -0.5f, 10);
        // The spring pad at x 3 has its ray point at its top, y 0.5. It gets 0.5 s to appear
        // before the player is put on it.
        GameObject pad = Box("Spring", 3, 0.25f, 1, 0.5f, false, typeof(Animator), typeof(springScript));
        var spring = pad.GetComponent<springScript>();
        spring.rayPt = Make("RayPoint", 3, 0.5f).transform;
        spring.afterWhtTimeShouldAppear = 0.5f;
        Host.Run(0.5f);
        // Dropped just above the pad, the player is expected above y 3 within 0.3 s. The player is
        // flagged thrownHero, with JumpLikeSpring set, maxSpringVel 15 and one clip played.
        player.transform.position = new Vector3(3, 1.1f, 0);
        Host.Run(0.3f);
        Assert.True(player.transform.position.y > 3);
        Assert.True(player.GetComponent<playerScript>().thrownHero);
        Assert.True(pad.GetComponent<Animator>().GetBool("JumpLikeSpring"));
        Assert.Equal(15, player.GetComponent<playerScript>().custParameters.maxSpringVel);
        Assert.Single(player.GetComponent<AudioSource>().played);

        // Put back on at once with no speed, the player gets no second throw that frame. The
        // second clip comes within the next 0.5 s, once the spring is ready again.
        player.transform.position = new Vector3(3, 0.6f, 0);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Frame();
        Assert.Single(player.GetComponent<AudioSource>().played);
        Host.Run(0.5f);
        Assert.Equal(2, player.GetComponent<AudioSource>().played.Count);

        Host.Run(0.6f);
        // With DetectOnlyCentre off, the throw still happens after the ray point is moved far
        // away, giving the third clip.
        spring.DetectOnlyCentre = false;
        spring.rayPt.position = new Vector3(30, 30, 0);
        player.transform.position = new Vector3(3, 0.6f, 0);
        Host.Run(1);
        Assert.Equal(3, player.GetComponent<AudioSource>().played.Count);
    }
}
