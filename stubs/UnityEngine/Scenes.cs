// Stand-in for the Unity engine's scenes, assets and coroutines: a scene is built by the host's scene code, an asset is what the host registered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        public bool allowSceneActivation = true;
        internal string level;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // The host's registration of an asset under its path (stand-in only).
        public static void register(string path, Object asset) { assets[path] = asset; }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) && asset != null ? asset : null;
        }

        public static Object Load(string path, Type type)
        {
            Object asset = Load(path);
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.all.ToArray())
                if (type == typeof(GameObject)) found.Add(go);
                else foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            Array typed = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
            return (Object[])typed;
        }

        /// <summary>
        /// Nothing is unloaded and the operation is already done, whereas Unity frees unused assets
        /// asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
    }

    public class Texture : Object
    {
    }

    public class Material
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string name, Texture texture) { textures[name] = texture; }
        public Texture GetTexture(string name) { Texture t; textures.TryGetValue(name, out t); return t; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Terrain : Component
    {
    }

    public class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, whereas Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine
{
    public class Shader : Object
    {
    }

    // An animation playing: its name, where it is, how long it lasts.
    public class AnimationState
    {
        public string name;
        public float time;
        public float length = 1f;
    }
}
