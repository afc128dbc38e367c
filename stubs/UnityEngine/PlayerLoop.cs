// Stand-in for Unity's player loop: the host (the example or a test) runs each frame with Frame; nothing in the game does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        // One frame: Start once for each new enabled component, Update, then the destroys that are due.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            MonoBehaviour[] now = behaviours.ToArray();
            foreach (MonoBehaviour mb in now)
                if (live(mb) && mb.awoken && !mb.started) { mb.started = true; call(mb, "Start"); }
            foreach (MonoBehaviour mb in now)
                if (live(mb) && mb.started) call(mb, "Update");
            foreach (AsyncOperation op in loading.ToArray())
            {
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    loading.Remove(op);
                    Application.LoadLevel(op.level);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !step(co)) coroutines.Remove(co);
            foreach (var pair in toDestroy.ToArray())
                if (pair.Value <= Time.time) { toDestroy.Remove(pair); destroyNow(pair.Key); }
        }

        // The player leaves: every live component hears OnApplicationQuit.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed) call(mb, "OnApplicationQuit");
        }

        // A new scene for the host or a test: every object goes, the clock starts again.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) destroyNow(go);
            behaviours.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            loading.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            PlayerPrefs.unload();
        }

        static bool live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        // Awake and OnEnable once the object is active in the hierarchy: at once, or when it is activated.
        internal static void added(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) awake(mb);
        }

        internal static void awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            call(mb, "Awake");
            if (live(mb)) call(mb, "OnEnable");
        }

        // One step of a coroutine, unless it waits on a load that is not done; false when it has ended.
        internal static bool step(Coroutine co)
        {
            AsyncOperation wait = co.routine.Current as AsyncOperation;
            if (wait != null && !wait.isDone) return true;
            return co.routine.MoveNext();
        }

        internal static void destroyLater(Object obj, float at)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, at));
        }

        internal static void destroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) destroyNow(c);
                go.transform.parent = null;
                go.destroyed = true;
                GameObject.all.Remove(go);
                return;
            }
            Component comp = (Component)obj;
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
            MonoBehaviour mb = comp as MonoBehaviour;
            if (!ReferenceEquals(mb, null))
            {
                behaviours.Remove(mb);
                if (mb.awoken) call(mb, "OnDestroy");
            }
        }

        // Calls a method by name, private ones too, with the value when it takes one; false when there is none.
        internal static bool call(object target, string name, object value = null)
        {
            Type type = target.GetType();
            var key = (type, name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                methods[key] = m;
            }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                if (value == null) args[0] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
                else args[0] = pt.IsInstanceOfType(value) || !(value is IConvertible) ? value : Convert.ChangeType(value, pt);
            }
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }
    }
}
