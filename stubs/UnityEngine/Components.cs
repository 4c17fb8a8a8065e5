// Stand-in for the Unity engine, not Unity's code: the components the scripts use, screen-space
// GUI, the camera's ray and a plain physics step of axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f) { a = 0.5f };
        public Rect pixelInset { get; set; }

        // The object's position is a 0..1 anchor on the screen, the inset is in pixels from it.
        internal Rect ScreenRect
        {
            get
            {
                var anchor = transform.position;
                return new Rect(anchor.x * Screen.width + pixelInset.x, anchor.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector3 screenPosition) { return ScreenRect.Contains(screenPosition.x, screenPosition.y); }
    }

    public static class GUI
    {
        // GUI rects count y from the top of the screen.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            var touch = Input.mousePosition;
            if (!Input.GetMouseButton(0) || !position.Contains(touch.x, Screen.height - touch.y)) return value;
            return leftValue + (touch.x - position.x) / position.width * (rightValue - leftValue);
        }
    }

    // A perspective view with a 60 degree vertical field, looking along +z.
    public class Camera : Behaviour
    {
        static readonly float pixelSlope = (float)Math.Tan(Math.PI / 6) / (Screen.height / 2f);

        /// <summary>
        /// The first Camera found is main here, unlike Unity, which takes an enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera mainCamera { get { return Host.Components<Camera>().FirstOrDefault(); } }
        public static Camera main { get { return mainCamera; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray ignores the camera's rotation, unlike Unity, where a turned camera turns its
            // rays.
            var direction = new Vector3((position.x - Screen.width / 2f) * pixelSlope, (position.y - Screen.height / 2f) * pixelSlope, 1);
            return new Ray(transform.position, direction);
        }

        internal Vector3 WorldToScreenPoint(Vector3 world)
        {
            var v = world - transform.position;
            return new Vector3(Screen.width / 2f + v.x / v.z / pixelSlope, Screen.height / 2f + v.y / v.z / pixelSlope, v.z);
        }
    }

    // A box centred on its object.
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        /// <summary>
        /// The box never turns with its object, unlike Unity's BoxCollider.
        /// </summary>
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal float Overlap(Collider other, int axis)
        {
            float a = transform.position[axis], b = other.transform.position[axis];
            return Math.Min(a + size[axis] / 2, b + other.size[axis] / 2) - Math.Max(a - size[axis] / 2, b - other.size[axis] / 2);
        }

        internal bool Overlaps(Collider other) { return Overlap(other, 0) > 0 && Overlap(other, 1) > 0 && Overlap(other, 2) > 0; }

        // Where the ray enters the box, or -1 where it misses.
        internal float Entry(Ray ray)
        {
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = ray.origin[axis], d = ray.direction[axis];
                float low = transform.position[axis] - size[axis] / 2, high = low + size[axis];
                if (d == 0)
                {
                    if (o < low || o > high) return -1;
                    continue;
                }
                float t1 = (low - o) / d, t2 = (high - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity = velocity + force * (1 / mass);
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            // layerMask is ignored here, unlike Unity, which skips colliders outside the mask.
            foreach (var collider in Host.Components<Collider>())
            {
                float entry = collider.Entry(ray);
                if (entry >= 0 && entry < distance) { distance = entry; hitInfo.collider = collider; }
            }
            return hitInfo.collider != null;
        }

        internal static void Step(float dt)
        {
            var colliders = Host.Components<Collider>().ToList();
            foreach (var body in Host.Components<Rigidbody>().ToList())
            {
                if (body.isKinematic) continue;
                var own = body.collider;
                bool solid = own == null || !own.isTrigger;
                var velocity = body.velocity;
                if (solid && body.useGravity) velocity.y -= 9.81f * dt;
                body.transform.position = body.transform.position + velocity * dt;
                // Only a body with a solid collider of its own is pushed out of others.
                foreach (var other in own != null && solid ? colliders : new List<Collider>())
                {
                    if (other == own || other.isTrigger || !own.Overlaps(other)) continue;
                    // Out along the axis of least overlap; the speed along it stops.
                    int axis = Enumerable.Range(0, 3).OrderBy(a => own.Overlap(other, a)).First();
                    var position = body.transform.position;
                    position[axis] += own.Overlap(other, axis) * (position[axis] >= other.transform.position[axis] ? 1 : -1);
                    body.transform.position = position;
                    velocity[axis] = 0;
                }
                body.velocity = velocity;
            }

            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Trigger pairs get messages here with no Rigidbody on either side, and
                    // OnTriggerExit is never sent, unlike Unity.
                    if ((!a.isTrigger && !b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    foreach (var message in touching.Contains((a, b)) ? new[] { "OnTriggerStay" } : new[] { "OnTriggerEnter", "OnTriggerStay" })
                    {
                        Host.SendAll(a.gameObject, message, b);
                        Host.SendAll(b.gameObject, message, a);
                    }
                }
            touching = now;
        }
    }

    public enum PlayMode { StopAll }

    public class Animation : Behaviour
    {
        internal string clip;

        /// <summary>
        /// Only the clip name is kept and nothing animates, unlike Unity.
        /// </summary>
        public void Play(string animation, PlayMode mode) { clip = animation; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// A line is printed instead of any sound.
        /// </summary>
        public void Play() { Host.Print("sound " + name); }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, unlike Unity, which returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
    }
}
