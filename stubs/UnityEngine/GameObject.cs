// Stand-in for the Unity engine's GameObject: the object tree, components, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf { get { return activeSelf_; } internal set { activeSelf_ = value; } }
        public bool activeInHierarchy
        {
            get { return activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (was != activeInHierarchy) activeChanged(value);
        }

        // OnEnable/OnDisable for every component whose object now is, or no longer is, active in the hierarchy.
        internal void activeChanged(bool active)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (active && !mb.awoken) PlayerLoop.awake(mb);
                else if (mb.enabled) PlayerLoop.call(mb, active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf_) child.gameObject.activeChanged(active);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) PlayerLoop.added(mb);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return c as T;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) found.Add(c as T);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            collect(found);
            return found.ToArray();
        }

        // The active objects' components only.
        void collect<T>(List<T> found) where T : class
        {
            if (!activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) child.gameObject.collect(found);
        }

        // A name, or a path from a root with '/'; only active objects are found.
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in all)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
                if (i == 0 && (name[0] != '/' || t.parent == null)) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (!c.destroyed) PlayerLoop.call(c, methodName, value);
        }

        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.collider; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (this is MonoBehaviour && gameObject.activeInHierarchy) PlayerLoop.call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, awoken;
        internal void resetLife() { started = awoken = false; }
        public static void print(object message) { Debug.Log(message); }

        // Runs to the first yield at once; the player loop resumes it each frame.
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine };
            if (PlayerLoop.step(co)) PlayerLoop.coroutines.Add(co);
            return co;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 localPosition;
        /// <summary>
        /// Uses only the local rotation, unlike Unity, whose forward follows the world rotation
        /// through every parent.
        /// </summary>
        public Vector3 forward { get { return localRotation * Vector3.forward; } }
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parent_; }
            set
            {
                // The local position is kept, so the world position moves with the new parent,
                // while Unity's parent setter keeps the world position instead.
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds the parents' positions alone and ignores their rotation and scale, unlike
            // Unity, which applies each parent's full transform, and the setter does likewise.
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }
}
