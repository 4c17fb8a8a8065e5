// Stand-in for the Unity engine, not Unity's code: input, levels, saved preferences, screen and time.
using System.Globalization;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool held, down;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
    }

    // The GUI event that OnGUI is sent for; each frame has a Layout event and then a Repaint event.
    public class Event
    {
        public static Event current { get; } = new Event();

        public EventType type { get; internal set; }
    }

    public enum EventType { Layout, Repaint }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // The level is loaded at the end of the frame.
        public static void LoadLevel(string name)
        {
            int index = Host.Scenes.FindIndex(scene => scene.name == name);
            if (index < 0) Host.Print("no scene " + name);
            else Host.pending = index;
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Host.Scenes.Count) Host.Print("no scene " + index);
            else Host.pending = index;
        }

        public static void Quit()
        {
            if (!Host.Quitting) Host.Print("quit");
            Host.Quitting = true;
        }
    }

    // 0 for a missing key.
    public static class PlayerPrefs
    {
        public static int GetInt(string key)
        {
            return int.TryParse(Host.GetPref(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        public static float GetFloat(string key)
        {
            return float.TryParse(Host.GetPref(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value) { Host.SetPref(key, Host.Text(value)); }
        public static void SetFloat(string key, float value) { Host.SetPref(key, Host.Text(value)); }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1 / 60f; } }
    }
}
