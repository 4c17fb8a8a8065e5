// The example host: starts the game on the stand-in engine and turns the touch commands read from
// standard input into frames at 60 a second.
//   wait S | tap TARGET | hold TARGET S | drag X1 Y1 X2 Y2 S | show [NAME] | prefs
// TARGET is "X Y" in pixels from the bottom left, or an object's name.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    static Vector3 touch;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    public static void Start(string prefsFile)
    {
        Layout.Register();
        Host.Start(prefsFile);
    }

    // Carries out one command; false once the game has quit.
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        var rest = words.Skip(1).ToArray();
        switch (words[0])
        {
            case "wait":
                return Frames(Seconds(rest[0]), false, touch);
            case "tap":
                return !Aim(rest) || (Frames(1, true, touch) && Frames(1, false, touch));
            case "hold":
                return !Aim(rest.SkipLast(1).ToArray()) || (Frames(Seconds(rest.Last()), true, touch) && Frames(1, false, touch));
            case "drag":
                var from = new Vector3(Number(rest[0]), Number(rest[1]), 0);
                var to = new Vector3(Number(rest[2]), Number(rest[3]), 0);
                int steps = Math.Max(1, Seconds(rest[4]));
                for (int step = 0; step <= steps; step++)
                    if (!Frames(1, true, from + (to - from) * ((float)step / steps))) return false;
                return Frames(1, false, touch);
            case "show":
                foreach (var shown in Host.Objects.Where(g => rest.Length == 0 || g.name == string.Join(" ", rest))) Host.Output(Host.Describe(shown));
                return true;
            case "prefs":
                foreach (var pref in Host.PrefLines()) Host.Output(pref);
                return true;
            default:
                Host.Output("unknown command " + words[0]);
                return true;
        }
    }

    // Points the touch at the target; false, with a line, when there is no such object.
    static bool Aim(string[] target)
    {
        if (target.Length == 2 && float.TryParse(target[0], CultureInfo.InvariantCulture, out var x) && float.TryParse(target[1], CultureInfo.InvariantCulture, out var y))
        {
            touch = new Vector3(x, y, 0);
            return true;
        }
        var name = string.Join(" ", target);
        var found = GameObject.Find(name);
        if (found == null)
        {
            Host.Output("no object " + name);
            return false;
        }
        touch = Host.TargetOf(found);
        return true;
    }

    // A touch lands on whole pixels.
    static bool Frames(int count, bool held, Vector3 point)
    {
        touch = point = new Vector3((float)Math.Round(point.x), (float)Math.Round(point.y), 0);
        for (int frame = 0; frame < count; frame++)
        {
            Host.Frame(held, point);
            if (Host.Quitting) return false;
        }
        return true;
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
    static int Seconds(string word) { return (int)Math.Round(Number(word) * 60); }
}
