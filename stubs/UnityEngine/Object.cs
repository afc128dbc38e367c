// Stand-in for the Unity engine's Object: names, Unity's null rule, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string name_;
        public virtual string name { get { return name_; } set { name_ = value; } }
        internal bool destroyed;
        internal bool keepOnLoad;

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            Component c = original as Component;
            GameObject go = c != null ? c.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>();
            GameObject copy = cloneTree(go, null, map);
            var comps = new List<Component>();
            foreach (var pair in map)
                if (pair.Value is Component && !(pair.Value is Transform)) comps.Add((Component)pair.Value);
            foreach (Component comp in comps) remap(comp, map);
            foreach (Component comp in comps)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null) PlayerLoop.added(mb);
            }
            copy.name = go.name + "(Clone)";
            return c != null ? (Object)map[c] : copy;
        }

        static GameObject cloneTree(GameObject go, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(go.name);
            copy.activeSelf = go.activeSelf;
            map[go] = copy;
            map[go.transform] = copy.transform;
            copy.transform.localPosition = go.transform.localPosition;
            copy.transform.localScale = go.transform.localScale;
            copy.transform.localRotation = go.transform.localRotation;
            if (parent != null) copy.transform.parent = parent;
            foreach (Component comp in go.components)
            {
                if (comp is Transform) continue;
                // Every field is copied here, including private and non-serialized ones, and any
                // reference other than a copied object, list or array stays shared with the
                // original. Unity's Instantiate copies only serialized fields.
                Component cc = (Component)comp.MemberwiseClone();
                cc.gameObject = copy;
                cc.destroyed = false;
                cc.keepOnLoad = false;
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null) mb.resetLife();
                copy.components.Add(cc);
                map[comp] = cc;
            }
            foreach (Transform child in go.transform.children.ToArray())
                cloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Fields that point into the copied tree point at the copy; lists and arrays are copied as Unity serializes them.
        static void remap(Component comp, Dictionary<object, object> map)
        {
            for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(comp);
                    if (v == null || f.Name == "gameObject") continue;
                    object mapped;
                    if (v is Object && map.TryGetValue(v, out mapped)) f.SetValue(comp, mapped);
                    else if (v is Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out mapped)) a.SetValue(mapped, i);
                        f.SetValue(comp, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object o in (IList)v) l.Add(o != null && map.TryGetValue(o, out mapped) ? mapped : o);
                        f.SetValue(comp, l);
                    }
                }
            }
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj != null) PlayerLoop.destroyLater(obj, Time.time + t);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyImmediate(Object obj) { PlayerLoop.destroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, whereas Unity refuses to destroy an asset unless
        /// it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { PlayerLoop.destroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            // There is no check that the object is a root, so a child is marked too. Unity's
            // DontDestroyOnLoad works only on root GameObjects.
            Component c = obj as Component;
            (c != null ? c.gameObject : obj).keepOnLoad = true;
        }

        // The active objects of the type, in an array of that type.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                {
                    if (type == typeof(GameObject)) found.Add(go);
                    else foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
                }
            Array typed = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
            return (Object[])typed;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Only the constructor runs, even a non-public one, whereas Unity's CreateInstance
            // also calls Awake and OnEnable.
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
