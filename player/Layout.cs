// The example host's build list: the objects each scene needs, laid out as a Unity scene would
// hold them. Art is missing, so textures and renderers carry no picture.
using UnityEngine;

/// <summary>
/// Fills Host.Scenes with named builders, each of which creates one scene's objects when it is
/// called. A scene's place in the list is its number: splash is 0, level n is n, the menu is 19,
/// the level select is 20 and upgrade is 21, as the tests' scene lines show. The menu screens are
/// GUITexture buttons at 0..1 anchors plus one script object. Level adds the camera and its
/// scripts, a pause menu hung under one parent, the hero, bound marks, solid blocks, movable
/// objects and the ship, plus tutorial objects for level 1 only.
/// </summary>
public static class Layout
{
    public static void Register()
    {
        Host.Scenes.Clear();
        Host.Scenes.Add(("splash", Splash));
        for (int level = 1; level <= 18; level++)
        {
            // A for loop keeps one variable for all its passes, so each lambda captures this copy;
            // capturing level itself would make every entry build level 19.
            int index = level;
            Host.Scenes.Add((level.ToString(), () => Level(index)));
        }
        Host.Scenes.Add(("menu", Menu));
        Host.Scenes.Add(("levels", Levels));
        Host.Scenes.Add(("upgrade", Upgrade));
    }

    static void Splash()
    {
        SetAlpha(Gui("splashSOLLAREX", 0, 0), 1);
        Script<GRBsplash>();
    }

    static void Menu()
    {
        Gui("back", 0, 0);
        Gui("play", 0.05f, 0.75f);
        Gui("options", 0.05f, 0.55f);
        Gui("credits", 0.05f, 0.35f);
        Gui("help", 0.05f, 0.15f);
        Gui("exit", 0.55f, 0.15f);
        Gui("credi", 0.5f, 0);
        Gui("credi2", 0.5f, 0);
        Gui("close", 0.55f, 0.75f);
        Gui("bp", 0, 0);
        Script<menu>();
    }

    static void Upgrade()
    {
        Gui("maino", 0, 0);
        Gui("jump_height", 0.75f, 0.65f);
        Gui("accelerate", 0.75f, 0.5f);
        Gui("jump_distance", 0.75f, 0.35f);
        Gui("weight", 0.75f, 0.2f);
        Gui("main_menu", 0.05f, 0.02f);
        Gui("bp", 0, 0);
        Script<upgrade>();
    }

    static void Levels()
    {
        Gui("stage_1", 0, 0);
        Gui("ar_l", 0, 0.02f);
        Gui("ar_r", 1, 0.02f);
        Gui("main_menu", 0.02f, 0.82f);
        Gui("upgrade", 0.55f, 0.82f);
        SetAlpha(Gui("loading", 0.3f, 0.02f), 0);
        Gui("bpx", 0, 0);
        // This lays the buttons out in six columns and three rows. For k = 8, column 7 % 6 = 1
        // gives x 0.2 and row 7 / 6 = 1 gives y 0.4; k = 18 lands at x 0.8, y 0.2.
        for (int k = 1; k <= 18; k++) Gui("n" + k, 0.05f + ((k - 1) % 6) * 0.15f, 0.6f - ((k - 1) / 6) * 0.2f);
        Script<LevelSelect>();
    }

    static void Level(int index)
    {
        var camera = Place("Main Camera", 0, 1, -15);
        camera.AddComponent<Camera>();
        camera.AddComponent<GameHud>();
        camera.AddComponent<control>();
        camera.AddComponent<CameraZoom>();
        camera.AddComponent<AudioSource>();

        Gui("b_ok", 1, 0.5f);
        Gui("b_rr", 1, 0.5f);
        Gui("b_rl", 1, 0.5f);
        Gui("b_jump", 1, 0);
        Gui("b_accel", 1, 0);
        Gui("b_start", 0, 0);
        Gui("b_stop", 0.12f, 0);
        Gui("b_zoom1", 0, 0.8f);
        Gui("b_zoom2", 0.12f, 0.8f);
        Gui("b_opt", 0.6f, 0.85f);
        // The pause menu stands off screen at x 1 until the HUD moves it to 0; its dim layer bpx
        // comes in and goes with it.
        var pauseMenu = Place("opt_menu", 1, 0);
        var dim = Gui("bpx", 1, 0);
        SetAlpha(dim, 0);
        dim.transform.parent = pauseMenu.transform;
        // Parenting keeps world position, so each button holds an offset of 0.3 from the menu and
        // sits at 0.3 once the menu moves to 0; the dim layer likewise goes from 1 to 0.
        Gui("return", 1.3f, 0.62f).transform.parent = pauseMenu.transform;
        Gui("restart", 1.3f, 0.45f).transform.parent = pauseMenu.transform;
        Gui("main_menus", 1.3f, 0.28f).transform.parent = pauseMenu.transform;
        Gui("exits", 1.3f, 0.11f).transform.parent = pauseMenu.transform;
        // When played, each one prints sound plus its name; the tests read s2 for a boost, s3 for
        // the ship and s4 for a jump.
        foreach (var sound in new[] { "s1", "s2", "s3", "s4" }) Place(sound, 0, 0).AddComponent<AudioSource>();

        var hero = Place("hero", 0, 0.5f);
        var shadow = Place("shadow", 0, 0.5f);
        shadow.transform.parent = hero.transform;
        hero.AddComponent<HeroController>().Shadow = shadow;
        var body = hero.AddComponent<Rigidbody>();
        // Physics.Step skips kinematic bodies and AddForce ignores them, so the hero stays put
        // until the flag is cleared.
        body.isKinematic = true;
        // AddForce divides by mass, so an impulse of 3 adds 1 to the velocity.
        body.mass = 3;
        // The default 1-unit box, centred at y 0.5, rests its bottom on the ground's top at 0.
        hero.AddComponent<Collider>();
        hero.AddComponent<Animation>();
        Place("startpoint", 0, 0.5f);
        Place("finish", 14, 0.5f);
        Gui("bp", 0, 0);
        Gui("win", 0.5f, 0.5f);
        SetAlpha(Gui("next_level", 0.3f, 0.3f), 0);
        SetAlpha(Gui("main_menu", 0.3f, 0.12f), 0);

        Place("objcontrol", 0, 0);
        // The tests' camera drags stop at these marks: x from -15 to 30 and y from -2 to 10.
        Place("l", -15, 0);
        Place("r", 30, 0);
        Place("d", 0, -2);
        Place("u", 0, 10);
        Block("ground", 40, -0.5f, new Vector3(120, 1, 4));
        // The ledge spans y 2 to 3, so the barrel's 1-unit box centred at 3.5 sits on it.
        Block("ledge", -6, 2.5f, new Vector3(2, 1, 2));

        Moveble("box", -3, 0.5f);
        var barrel = Moveble("barrelOil", -6, 3.5f);
        barrel.AddComponent<FireOn>().Fire = Emitter(barrel, "Fire");

        var ship = Place("ship", -12, 1.5f);
        ship.AddComponent<ShipUP>();
        ship.AddComponent<ShipUP_Trig>();
        var shipCollider = ship.AddComponent<Collider>();
        // Physics.Step pushes nothing out of a trigger; overlaps with this 3 by 3 by 2 box only
        // send trigger messages.
        shipCollider.isTrigger = true;
        shipCollider.size = new Vector3(3, 3, 2);
        Gui("hit", 0, 0);

        Place("projector", 0, 3).AddComponent<ProjectorRotate>();
        var follower = Place("follower", 0, 0).AddComponent<FollowTransform>();
        follower.targetTransform = hero.transform;
        follower.faceForward = true;

        if (index != 1) return;
        hero.AddComponent<TutorialHelp>().Destr = Place("Destr", 5, 5);
        Gui("close", 0.3f, 0.05f);
        foreach (var hint in new[] { "h1", "h2", "h3", "h4" }) Gui(hint, 0.5f, 0);
        // The tests find the hero stopped at each of these in turn, at x 3, 6 and 9.
        Place("point2", 3, 0.5f);
        Place("point3", 6, 0.5f);
        Place("point4", 9, 0.5f);
    }

    static GameObject Place(string name, float x, float y, float z = 0)
    {
        var placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    // A GUITexture at a 0..1 screen anchor.
    static GUITexture Gui(string name, float x, float y) { return Place(name, x, y).AddComponent<GUITexture>(); }

    static void SetAlpha(GUITexture texture, float alpha)
    {
        // Color is a struct, so the getter hands back a copy and the new alpha counts only once it
        // is written back.
        var color = texture.color;
        color.a = alpha;
        texture.color = color;
    }

    // The first four scenes keep their script on one object with an AudioSource.
    static void Script<T>() where T : MonoBehaviour, new()
    {
        var screen = new GameObject("screen");
        screen.AddComponent<T>();
        screen.AddComponent<AudioSource>();
    }

    static void Block(string name, float x, float y, Vector3 size)
    {
        Place(name, x, y).AddComponent<Collider>().size = size;
    }

    static GameObject Emitter(GameObject parent, string name)
    {
        // The emitter starts at the parent's x and y with z 0; parented afterwards, it keeps that
        // place and moves with the parent.
        var child = Place(name, parent.transform.position.x, parent.transform.position.y);
        child.transform.parent = parent.transform;
        child.AddComponent<ParticleEmitter>();
        return child;
    }

    static GameObject Moveble(string name, float x, float y)
    {
        var moveble = Place(name, x, y);
        moveble.tag = "moveble";
        moveble.AddComponent<Collider>();
        moveble.AddComponent<Rigidbody>();
        var material = moveble.AddComponent<Renderer>().material;
        material.shader = Shader.Find("Diffuse");
        material.mainTexture = new Texture { name = name };
        var script = moveble.AddComponent<OnObject>();
        // The script stays disabled until the object is picked; the tests see it enabled while the
        // object is held and disabled again after the drop.
        script.enabled = false;
        script.blue = Emitter(moveble, "blue");
        script.red = Emitter(moveble, "red");
        return moveble;
    }
}
