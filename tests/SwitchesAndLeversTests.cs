using UnityEngine;
using Xunit;

public class SwitchesAndLeversTests : GameTest
{
    [Fact]
    public void Switch_is_pressed_while_the_player_stands_on_it_and_released_after()
    {
        GameObject player = Player(-3, 0.5f);
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        GameObject sw = Make("Switch", 0, 0.5f, typeof(BoxCollider2D), typeof(AudioSource), typeof(Switch_state));
        sw.GetComponent<BoxCollider2D>().isTrigger = true;
        var state = sw.GetComponent<Switch_state>();
        state.layers = 1 << LayerMask.NameToLayer("Player");
        state.SwitchTop = Make("Top", 0, 0.6f);
        state.endPoint = Make("End", 0, 0.3f).transform;
        state.switchSound = AudioClip.Create("switch", 100, 1, 100, false);
        PlayerPrefs.SetInt("SoundSfx", 1);
        Host.Run(0.1f);
        Assert.False(state.isSwitchPressed);

        player.transform.position = new Vector3(0, 0.5f, 0);
        Host.Run(0.5f);
        Assert.True(state.isSwitchPressed);
        Assert.Equal(0.3f, state.SwitchTop.transform.position.y, 2);
        Assert.Contains(state.switchSound, sw.GetComponent<AudioSource>().played);

        player.transform.position = new Vector3(-3, 0.5f, 0);
        Host.Run(0.1f);
        Assert.False(state.isSwitchPressed);
        Assert.Equal(0.6f, state.SwitchTop.transform.position.y, 2);
    }
}
