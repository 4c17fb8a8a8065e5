// Stand-in for the Unity engine, not Unity's code: the host's side that only the player and the
// tests call. It holds the build list, loads scenes, runs frames with the touch input, prints what
// happens and keeps PlayerPrefs in a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // The build list: a name and the layout that builds the scene's objects.
        public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();

        // Where the output lines go.
        public static Action<string> Output = Console.WriteLine;

        public static bool Quitting { get; internal set; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static int? pending;

        static readonly SortedDictionary<string, string> prefs = new SortedDictionary<string, string>(StringComparer.Ordinal);
        static string prefsFile;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static IReadOnlyList<GameObject> Objects { get { return scene; } }

        // Starts the game: PlayerPrefs from the file, then scene 0.
        public static void Start(string file)
        {
            OpenPrefs(file);
            Quitting = false;
            Load(0);
        }

        static void OpenPrefs(string file)
        {
            prefsFile = file;
            prefs.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0) prefs[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public static IEnumerable<string> PrefLines() { return prefs.Select(pref => pref.Key + "=" + pref.Value); }

        internal static string GetPref(string key) { return prefs.TryGetValue(key, out var value) ? value : null; }

        internal static void SetPref(string key, string value)
        {
            prefs[key] = value;
            File.WriteAllLines(prefsFile, PrefLines());
        }

        // The old objects go, the layout builds the new ones, then every behaviour gets Main.
        public static void Load(int index)
        {
            scene.Clear();
            pending = null;
            Application.loadedLevel = index;
            Print("scene " + index + " " + Scenes[index].name);
            Scenes[index].build();
            foreach (var behaviour in Components<MonoBehaviour>().ToList()) Send(behaviour, "Main");
        }

        // One frame at 60 frames a second, with the touch held or not at a point in pixels.
        public static void Frame(bool touch, Vector3 point)
        {
            Input.down = touch && !Input.held;
            Input.held = touch;
            Input.mousePosition = point;
            var behaviours = Components<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // OnGUI is sent once for each GUI event of the frame, as Unity does, and then Update.
            foreach (var (message, type) in new[] { ("OnGUI", EventType.Layout), ("OnGUI", EventType.Repaint), ("Update", EventType.Repaint) })
            {
                Event.current.type = type;
                foreach (var behaviour in behaviours)
                    if (behaviour.enabled && behaviour.started) Send(behaviour, message);
            }
            Physics.Step(Time.deltaTime);
            if (pending != null) Load(pending.Value);
        }

        // Where a touch lands on an object: a GUITexture's centre, or else the object seen through the camera.
        public static Vector3 TargetOf(GameObject target)
        {
            if (target.guiTexture == null) return Camera.mainCamera.WorldToScreenPoint(target.transform.position);
            var rect = target.guiTexture.ScreenRect;
            return new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
        }

        public static string Describe(GameObject target)
        {
            var line = target.name + " pos=" + Fixed(target.transform.position) + " rot=" + Fixed(target.transform.localEulerAngles);
            var texture = target.guiTexture;
            if (texture != null)
            {
                var rect = texture.ScreenRect;
                line += " alpha=" + Fixed(texture.color.a) + " rect=(" + string.Join(",", new[] { rect.x, rect.y, rect.width, rect.height }.Select(Fixed)) + ")";
            }
            var body = target.rigidbody;
            if (body != null) line += " vel=" + Fixed(body.velocity) + (body.isKinematic ? " kinematic" : "");
            if (target.collider != null && target.collider.isTrigger) line += " trigger";
            var animation = target.GetComponent<Animation>();
            if (animation != null && animation.clip != null) line += " anim=" + animation.clip;
            if (target.particleEmitter != null && target.particleEmitter.emit) line += " emit";
            if (target.renderer != null)
            {
                var material = target.renderer.material;
                material.colors.TryGetValue("_TintColor", out var tint);
                line += " shader=" + (material.shader == null ? "none" : material.shader.name) + " tint=(" + string.Join(",", new[] { tint.r, tint.g, tint.b, tint.a }.Select(Fixed)) + ")";
            }
            var off = target.components.OfType<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToList();
            if (off.Count > 0) line += " off=" + string.Join(",", off);
            return line;
        }

        internal static void Print(string line) { Output(line); }

        internal static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

        // Two decimals, for the show lines.
        static string Fixed(float number) { return Math.Round(number, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace("-0.00", "0.00"); }
        static string Fixed(Vector3 v) { return "(" + Fixed(v.x) + "," + Fixed(v.y) + "," + Fixed(v.z) + ")"; }

        internal static IEnumerable<T> Components<T>() where T : Component { return scene.SelectMany(g => g.components).OfType<T>(); }

        internal static void SendAll(GameObject target, string message, params object[] args)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, args);
        }

        // As Unity does: the first method of that name from the behaviour's type up, of any visibility.
        // An exception in it is printed and the frame goes on.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != null; type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Print("error " + key.Item1.Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }
}
