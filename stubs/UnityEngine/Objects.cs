// Stand-in for the Unity engine, not Unity's code: objects, components, behaviours and the
// translation-only transform hierarchy, with only the members the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string ownName;

        // A component's name is its GameObject's name.
        public string name
        {
            get { return this is Component component ? component.gameObject.name : ownName; }
            set { if (this is Component component) component.gameObject.name = value; else ownName = value; }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public static GameObject Find(string name) { return Host.scene.Find(g => g.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // The messages are sent by name (Host.Send); these are the ones that scripts override.
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public virtual void Main() { }
        public virtual void Start() { }
        public virtual void Update() { }
        public virtual void OnGUI() { }
        public virtual void OnTriggerEnter(Collider other) { }

        public static void print(object message) { Host.Print("log " + Host.Text(message)); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;

        public Vector3 position
        {
            // Only position passes down from a parent, unlike Unity, where a parent's rotation and
            // scale also move and turn its children.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // A new parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set { var world = position; parentTransform = value; position = world; }
        }

        public Vector3 localEulerAngles { get; set; }
        /// <summary>
        /// eulerAngles is just the local rotation here, unlike Unity's world rotation, which
        /// differs under a turned parent.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

        public Vector3 forward
        {
            get { return Rotate(new Vector3(0, 0, 1)); }
            set
            {
                var angles = localEulerAngles;
                angles.x = -(float)Math.Asin(value.y / Vector3.Distance(value, new Vector3(0, 0, 0))) * 180 / (float)Math.PI;
                angles.y = (float)Math.Atan2(value.x, value.z) * 180 / (float)Math.PI;
                localEulerAngles = angles;
            }
        }

        public void Translate(Vector3 translation) { position = position + Rotate(translation); }

        // Turns a vector from the object's own axes into the world's: z, then x, then y.
        Vector3 Rotate(Vector3 v)
        {
            var a = localEulerAngles * ((float)Math.PI / 180);
            float cos = (float)Math.Cos(a.z), sin = (float)Math.Sin(a.z);
            v = new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
            cos = (float)Math.Cos(a.x); sin = (float)Math.Sin(a.x);
            v = new Vector3(v.x, v.y * cos - v.z * sin, v.y * sin + v.z * cos);
            cos = (float)Math.Cos(a.y); sin = (float)Math.Sin(a.y);
            return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
        }
    }
}
