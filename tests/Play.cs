using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game through the player's own start and commands, and keeps what it prints.
static class Play
{
    public static readonly List<string> Lines = new List<string>();

    // Scene 0 starts a first run; another scene of the build list starts with the menu's saved
    // defaults and the given level reached.
    public static void Start(int scene = 0, int level = 1)
    {
        var prefs = Path.GetTempFileName();
        if (scene != 0)
            File.WriteAllText(prefs, "start=1\nlevel=" + level + "\njump_h=1.1\njump_d=1.1\naccel=1.1\nweight=1.1\n");
        Lines.Clear();
        Host.Output = Lines.Add;
        Player.Start(prefs);
        if (scene == 0) return;
        Host.Load(scene);
        // The first frame starts the scripts, which size the buttons.
        Player.Run("wait 0.02");
    }

    // False once the game has quit.
    public static bool Run(params string[] commands) { return commands.All(Player.Run); }

    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    public static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }
    public static float Alpha(string name) { return GameObject.Find(name).guiTexture.color.a; }
    public static int Count(string line) { return Lines.Count(l => l == line); }
}
