/*
 * Checks the splash, the menu, the upgrade screen and the level select. It opens scenes 0, 19, 21
 * and 20 through Play and asserts on alphas, saved preferences and the printed scene and quit
 * lines.
 */
using UnityEngine;
using Xunit;

// The splash, the main menu, the upgrade screen and the level select.
public class ScreenTests
{
    [Fact]
    public void The_splash_holds_fades_and_opens_the_menu()
    {
        Play.Start();
        Play.Run("wait 5");
        // At five seconds the splash is half faded and the menu is not yet open; by 6.5 seconds it
        // is.
        Assert.InRange(Play.Alpha("splashSOLLAREX"), 0.45f, 0.55f);
        Assert.DoesNotContain("scene 19 menu", Play.Lines);
        Play.Run("wait 1.5");
        Assert.Contains("scene 19 menu", Play.Lines);
    }

    [Fact]
    public void The_first_run_of_the_menu_writes_the_defaults()
    {
        Play.Start();
        Play.Run("wait 7");
        // By seven seconds the splash has opened the menu, whose first run leaves exactly these
        // six preferences.
        Assert.Equal(new[] { "accel=1.1", "jump_d=1.1", "jump_h=1.1", "level=1", "start=1", "weight=1.1" }, Host.PrefLines());
    }

    [Theory]
    [InlineData("play", "scene 20 levels")]
    [InlineData("options", "scene 21 upgrade")]
    [InlineData("help", "scene 1 1")]
    public void The_menu_buttons_open_their_scenes(string button, string scene)
    {
        Play.Start(19);
        Play.Run("tap " + button, "wait 1");
        Assert.Contains(scene, Play.Lines);
    }

    [Fact]
    public void The_menu_fades_before_it_opens_the_level_select()
    {
        Play.Start(19);
        Play.Run("tap play", "wait 0.5");
        // Half a second after play, the bp layer is part way through its fade and the level select
        // is not yet open.
        Assert.InRange(Play.Alpha("bp"), 0.3f, 0.5f);
        Assert.DoesNotContain("scene 20 levels", Play.Lines);
    }

    [Fact]
    public void Credits_open_and_close_and_exit_quits()
    {
        Play.Start(19);
        Play.Run("tap credits");
        Assert.Equal(0.49f, Play.Alpha("credi"));
        Assert.Equal(1, Play.Alpha("close"));
        Play.Run("tap close");
        Assert.Equal(0, Play.Alpha("credi"));
        // Run gives false after exit, and the quit line is printed.
        Assert.False(Play.Run("tap exit"));
        Assert.Contains("quit", Play.Lines);
    }

    [Fact]
    public void The_upgrade_sliders_follow_a_drag_within_range_and_main_menu_saves_them()
    {
        Play.Start(21);
        // The rows from the top: jump height, jump distance, acceleration, weight.
        Play.Run("drag 150 448 900 448 1", "drag 150 352 200 352 0.5", "drag 150 252 340 252 0.5", "drag 300 157 100 157 0.5");
        Assert.InRange(Play.Get<upgrade>("screen").JumpHeight, 1.14f, 1.15f);
        Play.Run("tap main_menu", "wait 1");
        Assert.Contains("scene 19 menu", Play.Lines);
        // Main menu saves all four sliders under jump_h, jump_d, accel and weight.
        Assert.InRange(PlayerPrefs.GetFloat("jump_h"), 1.14f, 1.15f);
        Assert.Equal(1.03125f, PlayerPrefs.GetFloat("jump_d"), 4);
        Assert.Equal(1.075f, PlayerPrefs.GetFloat("accel"), 4);
        Assert.Equal(1f, PlayerPrefs.GetFloat("weight"), 4);
    }

    [Fact]
    public void The_level_select_dims_and_refuses_locked_levels_and_opens_unlocked_ones()
    {
        Play.Start(20, level: 2);
        // Waiting 1.2 seconds passes the fade-in, during which taps are refused.
        Play.Run("wait 1.2");
        Assert.Equal(0.5f, Play.Alpha("n2"));
        Assert.Equal(0.2f, Play.Alpha("n3"));
        // With level 2 reached, n3 is dimmed to 0.2 and its tap opens nothing.
        Play.Run("tap n3");
        Assert.DoesNotContain("scene 3 3", Play.Lines);
        Play.Run("tap n2");
        Assert.Contains("scene 2 2", Play.Lines);
    }

    [Theory]
    [InlineData("main_menu", "scene 19 menu")]
    [InlineData("upgrade", "scene 21 upgrade")]
    public void The_level_select_opens_the_menu_and_the_upgrade_screen(string button, string scene)
    {
        Play.Start(20);
        Play.Run("wait 1.2", "tap " + button);
        Assert.Contains(scene, Play.Lines);
    }
}
