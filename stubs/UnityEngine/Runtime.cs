// Stand-in for the Unity engine (not rebuilt): time, screen, console, preferences (in memory),
// registered assets, the application, scenes and the keyboard.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored and the size changes at once, while Unity applies
            // a new resolution once the current frame ends.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return PlayerPrefs.values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return PlayerPrefs.values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return PlayerPrefs.values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            PlayerPrefs.values.Clear();
        }
    }

    /// <summary>
    /// Assets that the host registers by path, as the engine's Resources folders would hold them.
    /// </summary>
    public static class Resources
    {
        internal static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>
        /// Host side: registers an asset; a GameObject becomes a prefab, out of the scene.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            if (asset.name.Length == 0)
            {
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            if (asset is GameObject)
            {
                Resources.Unlist((GameObject)asset);
            }
            Resources.assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        private static void Unlist(GameObject gameObject)
        {
            GameObject.scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Resources.Unlist(child.gameObject);
            }
        }

        public static Object Load(string path)
        {
            KeyValuePair<string, Object> found = Resources.assets.Find(delegate (KeyValuePair<string, Object> p) { return p.Key == path; });
            return found.Value;
        }

        public static Object[] LoadAll(string path)
        {
            return Resources.assets.FindAll(delegate (KeyValuePair<string, Object> p) { return p.Key.StartsWith(path + "/"); }).ConvertAll(delegate (KeyValuePair<string, Object> p) { return p.Value; }).ToArray();
        }
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static string dataPath
        {
            // The host's base folder, not the game data folder that Unity gives.
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string loadedLevelName
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        public static void Quit()
        {
            // Only raises a flag, while Unity closes the running player.
            Application.hasQuit = true;
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        private static readonly List<KeyCode> released = new List<KeyCode>();
        private static readonly List<KeyCode> releasedThisFrame = new List<KeyCode>();

        /// <summary>
        /// Host side: the key is released in the next frame.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            Input.released.Add(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Input.releasedThisFrame.Contains(key);
        }

        internal static void BeginFrame()
        {
            Input.releasedThisFrame.AddRange(Input.released);
            Input.released.Clear();
        }

        internal static void EndFrame()
        {
            Input.releasedThisFrame.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = string.Empty;

        /// <summary>
        /// Makes the scene active and destroys the objects that DontDestroyOnLoad did not keep. The
        /// host then builds the scene's own objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            SceneManager.active = sceneName;
            // Objects go at once, unlike Unity, where a scene load completes in the next frame.
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                if (Object.Alive(gameObject) && !gameObject.kept && gameObject.transform.Root() == gameObject.transform)
                {
                    gameObject.DestroyTree();
                }
            }
        }

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.name = SceneManager.active;
            return scene;
        }
    }
}
