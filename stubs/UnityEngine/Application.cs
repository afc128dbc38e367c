// Stand-in for the Unity engine's Application, PlayerPrefs, Debug and Time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public class Application
    {
        // Set by the host; a desktop player by default, so the phones' branches stay off.
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        // There is no browser here: the address is logged and kept.
        public static string lastURL;
        // The host may point the player's folders elsewhere (a test does, to start clean).
        public static string dataRoot = Path.Combine(Path.GetTempPath(), "game-host");

        // The host's scene code: builds the named scene (stand-in only).
        public static Action<string> sceneBuilder;
        public static string loadedLevelName = "";

        // The objects of the old scene go, those kept by DontDestroyOnLoad stay, and the new scene is built.
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) PlayerLoop.destroyNow(go);
            loadedLevelName = name;
            if (sceneBuilder != null) sceneBuilder(name);
        }

        // Loads over the next frames; it holds at 0.9 until allowSceneActivation.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { level = name };
            PlayerLoop.loading.Add(op);
            return op;
        }

        public static void OpenURL(string url)
        {
            lastURL = url;
            Debug.Log("OpenURL " + url);
        }

        // The game's data beside the program.
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string temporaryCachePath { get { return folder("cache"); } }
        public static string persistentDataPath { get { return folder("data"); } }

        static string folder(string name)
        {
            string path = Path.Combine(dataRoot, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    // Kept in a file under persistentDataPath.
    public class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;

        static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, string> load()
        {
            if (prefs == null || loadedFrom != file)
            {
                loadedFrom = file;
                prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            }
            return prefs;
        }

        // What was not saved is lost, as when the player's process ends.
        internal static void unload() { prefs = null; }

        public static string GetString(string key)
        {
            string v;
            return load().TryGetValue(key, out v) && v != null ? v : "";
        }
        public static void SetString(string key, string value) { load()[key] = value; }
        public static void DeleteKey(string key) { load().Remove(key); }
        public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(load())); }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public class Time
    {
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }
}
