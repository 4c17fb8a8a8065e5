/*
 * Drives three scenes through Play and counts the printed lines to show each refusal. A tap during
 * the level select's fade-in opens no level, two jump taps give one jump sound, and two boosts a
 * second apart give one boost sound.
 */
using Xunit;

// The checks that the jobs rest on: what the game refuses.
public class RefusalTests
{
    [Fact]
    public void A_tap_on_the_level_select_during_its_fade_in_is_refused()
    {
        Play.Start(20);
        Play.Run("tap n1", "wait 1.2");
        Assert.DoesNotContain("scene 1 1", Play.Lines);
    }

    [Fact]
    public void A_jump_lifts_the_hero_and_it_lands_but_a_jump_in_mid_air_is_refused()
    {
        Play.Start(2);
        Play.Run("tap b_start", "wait 0.5", "tap b_jump", "wait 0.3");
        Assert.Contains("sound s4", Play.Lines);
        Assert.True(Play.Pos("hero").y > 1.5f);
        Play.Run("wait 0.5", "tap b_jump", "wait 1.5");
        Assert.Equal(1, Play.Count("sound s4"));
        Assert.Equal(0.5f, Play.Pos("hero").y, 3);
    }

    [Fact]
    public void A_boost_cannot_start_again_before_the_last_has_decayed()
    {
        Play.Start(2);
        Play.Run("tap b_start", "tap b_accel", "wait 1", "tap b_accel", "wait 1");
        Assert.Equal(1, Play.Count("sound s2"));
        // The boost button stays dim at 0.1 while a new boost is refused.
        Assert.Equal(0.1f, Play.Alpha("b_accel"));
    }
}
