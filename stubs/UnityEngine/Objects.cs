// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in Unity, an object is false when it is null or destroyed.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj != null) Host.Destroy(obj, t); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; a Component argument throws
            // InvalidCastException, while Unity clones the component's game object and returns the
            // copied component.
            GameObject source = (GameObject)original;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone is always made active, even when the original is inactive, whereas Unity
            // keeps the original's active state.
            copy.active = false;
            copy.SetActive(true);
            return copy;
        }

        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            List<Behaviour> before = Host.Live(this);
            active = value;
            Host.Changed(this, before);
        }

        public void SetActiveRecursively(bool value)
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
            SetActive(value);
        }

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.FindAll(c => type.IsInstanceOfType(c)).ToArray();

        public Component AddComponent(Type type)
        {
            List<Behaviour> before = Host.Live(this);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.Changed(this, before);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        /// <summary>
        /// The copy is shallow, so a field that refers to another object in the original hierarchy
        /// still points into the original; Unity's Instantiate redirects such references to the
        /// clone's own objects.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;
        public bool enabled
        {
            get => on;
            set { List<Behaviour> before = Host.Live(gameObject); on = value; Host.Changed(gameObject, before); }
        }
        internal override Component Copy() { Behaviour b = (Behaviour)base.Copy(); b.started = false; return b; }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
        public Coroutine StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); return new Coroutine(); }
        public static void print(object message) => Host.Print(message?.ToString() ?? "Null");
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Like Unity, a new parent keeps the world position and rotation.
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        // Finds children by a path of names, inactive ones too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part && !c.gameObject.destroyed);
                if (t == null) return null;
            }
            return t;
        }
    }
}
