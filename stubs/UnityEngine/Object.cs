// Stand-in for the Unity engine, written for this project from what the scripts call: objects,
// components and behaviours. Not the engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Object gives each instance a running id and Unity's null rules, under which a destroyed
    /// object equals null and converts to false. GameObject registers itself with Engine when it is
    /// built. GetComponent returns the first match in the order components were attached, and
    /// AddComponent attaches the component before Engine.Awake runs.
    /// </summary>
    public class Object
    {
        static long lastId;
        internal readonly long id = ++lastId;
        internal bool destroyed;

        string objectName;

        // Reading a destroyed object's name throws, as in Unity.
        public virtual string name
        {
            get => destroyed ? throw new MissingReferenceException(
                "The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.") : objectName;
            set => objectName = value;
        }

        internal virtual bool IsDestroyed => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => id.GetHashCode();

        public static GameObject Instantiate(GameObject original) =>
            Engine.Clone(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, rotation);

        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject that is still alive is passed on to Engine.Destroy. A Component
            // passed here stays in place in this stub, unlike Unity, which removes the component
            // from its object.
            if (obj is GameObject gameObject && gameObject)
            {
                Engine.Destroy(gameObject, t);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        /// <summary>Stand-in only: a prefab gets no messages, physics or contacts; only its copies play.</summary>
        public bool isPrefab;

        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal int scene;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Register(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            Engine.Awake(component);
            return component;
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool IsDestroyed => gameObject.destroyed;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool startCalled;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
