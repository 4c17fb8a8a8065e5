/*
 * Plays levels 1 and 2 through Play. Start opens a scene by number, optionally with a reached
 * level saved, and Run feeds tap, drag, hold and wait steps. The asserts read positions, alphas,
 * components and the printed Lines, such as sound and scene entries.
 */
using UnityEngine;
using Xunit;

// A level: the hero, the camera, the objects, the pause menu, the level end, the tutorial and the
// hazards. Level 2 has no tutorial.
public class LevelTests
{
    /// <summary>
    /// DragBoxUp moves 100 pixels right and 100 up, which in this view carries the box 5 units each
    /// way, from (-3, 0.5) to (2, 5.5).
    /// </summary>
    const string PickBox = "tap box", DragBoxUp = "drag 369 302 469 402 1";

    static Vector3 Angles(string name) { return Play.Get<Transform>(name).localEulerAngles; }

    [Fact]
    public void The_hero_walks_right_with_the_camera_boosts_turns_and_stops_at_the_start()
    {
        Play.Start(2);
        var hero = Play.Get<Rigidbody>("hero");
        Play.Run("tap b_start", "wait 1");
        // Walking speed is 1.5, so one second leaves the hero near x 1.5; the range allows for the
        // frame steps.
        Assert.Equal(1.5f, hero.velocity.x);
        Assert.InRange(Play.Pos("hero").x, 1.4f, 1.55f);
        Assert.InRange(Play.Pos("Main Camera").x, 0.5f, 1.5f);

        Play.Run("tap b_accel", "wait 1");
        Assert.Contains("sound s2", Play.Lines);
        Assert.True(hero.velocity.x > 3);

        // A tap on open screen turns the hero to 180 degrees and reverses its speed.
        Play.Run("tap 700 300", "wait 0.5");
        Assert.Equal(180, Angles("hero").y);
        Assert.True(hero.velocity.x < 0);

        Play.Run("tap b_stop");
        Assert.Equal(Play.Pos("startpoint"), Play.Pos("hero"));
        Assert.True(hero.isKinematic);
    }

    [Fact]
    public void The_zoom_buttons_and_a_drag_move_the_camera_within_its_bounds()
    {
        Play.Start(2);
        var zoom = Play.Get<CameraZoom>("Main Camera");
        Play.Run("hold b_zoom1 2");
        // The zoom moves 3 units a second from -15. Two seconds give -21, five more would pass -25
        // and stop there, and ten seconds of zoom2 stop at -8.
        Assert.Equal(-21, zoom.zoom, 1);
        Assert.Equal(-21, Play.Pos("Main Camera").z, 1);
        Play.Run("hold b_zoom1 5");
        Assert.Equal(-25, Play.Pos("Main Camera").z);
        // Zoomed out, the lower bound rises.
        Assert.Equal(3, Play.Pos("Main Camera").y, 1);
        Play.Run("hold b_zoom2 10");
        Assert.Equal(-8, zoom.zoom);

        // The first 500 pixel drag left brings the camera to x 25. The next stops at the r mark's
        // 30, two long drags right stop at l's -15, and the vertical drags stop at d's -2 and u's
        // 10.
        Play.Run("drag 600 300 100 300 1");
        Assert.Equal(25, Play.Pos("Main Camera").x, 1);
        Play.Run("drag 600 300 100 300 1");
        Assert.Equal(30, Play.Pos("Main Camera").x, 1);
        Play.Run("drag 100 300 900 300 1", "drag 100 300 900 300 1");
        Assert.Equal(-15, Play.Pos("Main Camera").x, 1);
        Play.Run("drag 300 100 300 600 1");
        Assert.Equal(-2, Play.Pos("Main Camera").y, 1);
        Play.Run("drag 300 600 300 100 1");
        Assert.Equal(10, Play.Pos("Main Camera").y, 1);
    }

    [Fact]
    public void A_picked_object_moves_turns_refuses_a_blocked_drop_and_falls_when_dropped()
    {
        Play.Start(2);
        var box = Play.Get<OnObject>("box");
        Play.Run(PickBox, DragBoxUp);
        Assert.Equal(2, Play.Pos("box").x, 2);
        Assert.Equal(5.5f, Play.Pos("box").y, 2);
        Assert.True(box.collider.isTrigger);
        Assert.Equal("Particles/Additive", box.renderer.material.shader.name);
        Play.Run("hold b_rr 1");
        // The rotate buttons turn about 40 degrees a second: one second of b_rr gives -40, then
        // two of b_rl give +40, each within 7.
        Assert.InRange(Angles("box").z, -47, -33);
        Play.Run("hold b_rl 2");
        Assert.InRange(Angles("box").z, 33, 47);

        // Into the ground: the red marker, a dim OK, and no drop.
        Play.Run("drag 469 402 469 292 1", "wait 0.1");
        Assert.True(box.red.particleEmitter.emit);
        Assert.Equal(0.1f, Play.Alpha("b_ok"));
        Play.Run("tap b_ok");
        Assert.True(box.enabled);

        // Lowered 40 pixels, the box clears the ground, so the blue marker shows instead of the
        // red one.
        Play.Run("drag 469 292 469 332 1", "wait 0.3");
        Assert.True(box.blue.particleEmitter.emit);
        // After OK and 1.5 seconds the box has been dropped: its script is off, it is solid again,
        // it uses Diffuse and it rests at y 0.5.
        Play.Run("tap b_ok", "wait 1.5");
        Assert.False(box.enabled);
        Assert.False(box.collider.isTrigger);
        Assert.Equal("Diffuse", box.renderer.material.shader.name);
        Assert.Equal(0.5f, Play.Pos("box").y, 3);
    }

    [Theory]
    [InlineData("return", null)]
    [InlineData("restart", "scene 2 2")]
    [InlineData("main_menus", "scene 20 levels")]
    [InlineData("exits", "quit")]
    public void The_pause_menu_comes_in_and_its_buttons_do_what_they_say(string button, string line)
    {
        Play.Start(2);
        // The dim layer fades in at 0.5 a second.
        Play.Run("tap b_opt", "wait 0.5");
        Assert.Equal(0.27f, Play.Alpha("bpx"), 2);
        Play.Run("wait 0.5");
        Assert.Equal(0, Play.Pos("opt_menu").x);
        Assert.Equal(1, Play.Alpha(button));
        // At one second the menu is in at 0 and the dim layer stops at 0.43.
        Assert.Equal(0.43f, Play.Alpha("bpx"));
        Assert.Equal(0, Play.Pos("bpx").x);
        Play.Lines.Clear();
        Play.Run("tap " + button);
        // The return button prints nothing to check, so the proof is the dim layer back at x 1.
        if (line == null) Assert.Equal(1, Play.Pos("bpx").x);
        else Assert.Contains(line, Play.Lines);
    }

    [Theory]
    [InlineData(1, "next_level", "scene 3 3", 3)]
    [InlineData(5, "main_menu", "scene 20 levels", 5)]
    public void Near_the_finish_the_win_panel_opens_a_scene_and_the_saved_level_never_falls(int reached, string button, string scene, int saved)
    {
        Play.Start(2, reached);
        // Eleven seconds at 1.5 a second carry the hero past the finish at x 14, where the HUD and
        // control scripts are switched off.
        Play.Run("tap b_start", "wait 11");
        Assert.False(Play.Get<GameHud>("Main Camera").enabled);
        Assert.False(Play.Get<control>("Main Camera").enabled);
        Assert.True(Play.Alpha("win") > 0.45f);
        Assert.Equal(1, Play.Alpha(button));
        Play.Run("tap " + button);
        Assert.Contains(scene, Play.Lines);
        // Finishing level 2 raises a saved 1 to 3, while a saved 5 stays 5.
        Assert.Equal(saved, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void The_tutorial_stops_at_each_checkpoint_with_its_hint_until_close_is_released()
    {
        Play.Start(1);
        Play.Run("wait 0.1");
        Assert.Equal(0.5f, Play.Alpha("h1"));
        Play.Run("tap close", "wait 0.1");
        Assert.Equal(0, Play.Alpha("h1"));
        foreach (var (hint, point) in new[] { ("h2", "point2"), ("h3", "point3"), ("h4", "point4") })
        {
            // Each start walks the hero to the next checkpoint, and a second start before close
            // leaves it there.
            Play.Run("tap b_start", "wait 2");
            Assert.Equal(Play.Pos(point), Play.Pos("hero"));
            Assert.Equal(0.5f, Play.Alpha(hint));
            Play.Run("tap b_start", "wait 0.5");
            Assert.Equal(Play.Pos(point), Play.Pos("hero"));
            Play.Run("tap close", "wait 0.1");
            Assert.Equal(0, Play.Alpha(hint));
        }
        Assert.Equal(1000, Play.Pos("Destr").y);
    }

    [Fact]
    public void The_ship_bobs_and_stops_the_hero_with_a_flash()
    {
        Play.Start(2);
        Play.Run("wait 0.55");
        // The ship bobs: it is 0.1 below its 1.5 at 0.55 seconds and back at 1.05.
        Assert.Equal(1.4f, Play.Pos("ship").y, 3);
        Play.Run("wait 0.5");
        Assert.Equal(1.5f, Play.Pos("ship").y, 3);

        // The box out of the way, then the hero turned to walk left into the ship.
        Play.Run(PickBox, DragBoxUp, "tap b_ok", "wait 1", "tap b_start", "tap 700 300", "wait 8");
        Assert.Contains("sound s3", Play.Lines);
        Assert.InRange(Play.Alpha("hit"), 0.5f, 0.9f);
        Assert.False(Play.Get<HeroController>("hero").run);
    }

    [Fact]
    public void A_barrel_dragged_through_the_ship_catches_fire_once_dropped()
    {
        Play.Start(2);
        // The drag takes the barrel through the ship's trigger, which sets FireB; the fire only
        // starts after the drop with OK.
        Play.Run("tap barrelOil", "drag 258 412 138 392 1");
        Assert.True(Play.Get<FireOn>("barrelOil").FireB);
        Assert.False(Play.Get<ParticleEmitter>("Fire").emit);
        Play.Run("drag 138 392 198 452 1", "wait 0.3", "tap b_ok");
        Assert.True(Play.Get<ParticleEmitter>("Fire").emit);
    }

    [Fact]
    public void The_projector_spins_and_the_follower_follows_the_hero()
    {
        Play.Start(2);
        Play.Run("tap b_start", "wait 1");
        Assert.InRange(Angles("projector").z, 100, 105);
        Assert.Equal(Play.Pos("hero").x, Play.Pos("follower").x, 0.05f);
        Play.Run("tap 700 300");
        // Turned to 180 degrees, the hero's forward is (0, 0, -1), and the follower faces the same
        // way.
        Assert.Equal(-1, Play.Get<Transform>("follower").forward.z, 3);
    }

    // With nothing picked, OK leaves picking working, and a rotate button is still a button.
    [Fact]
    public void OK_with_nothing_picked_leaves_picking_working()
    {
        Play.Start(2);
        Play.Run("tap b_ok", PickBox, DragBoxUp);
        Assert.Equal(2, Play.Pos("box").x, 2);
        Assert.DoesNotContain(Play.Lines, line => line.StartsWith("error"));
    }

    [Theory]
    [InlineData("b_rr")]
    [InlineData("b_rl")]
    public void A_rotate_button_with_nothing_picked_does_not_turn_the_running_hero(string button)
    {
        Play.Start(2);
        Play.Run("tap b_start", "hold " + button + " 0.5");
        // The hero keeps 0 degrees, so the button did not act as a tap on open screen.
        Assert.Equal(0, Angles("hero").y);
        Assert.DoesNotContain(Play.Lines, line => line.StartsWith("error"));
    }
}
