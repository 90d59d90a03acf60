// Stand-in for the Unity engine (not Unity itself): time, input, screen, logging, scene loading,
// the saved profile (PlayerPrefs, kept in a file) and downloads (WWW, over real HTTP).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 480;
        /// <summary>
        /// The new size holds at once; in Unity a resolution change takes effect only when the
        /// current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class Input
    {
        static bool down, held, up;
        static Vector3 position;
        internal static void Set(bool pressed, bool holding, bool released, Vector3 at) { down = pressed; held = holding; up = released; position = at; }
        public static Vector3 mousePosition { get { return position; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        /// <summary>
        /// Always 0 here, and GetTouch always throws; on a touch device Unity reports each finger
        /// on the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index), "no touches here"); }
    }

    public sealed class Event
    {
        // GUI space: y counts down from the top of the screen.
        public static Event current { get { return new Event(); } }
        public Vector2 mousePosition { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.Add(message + "");
            Console.WriteLine(message);
        }
        public static void LogError(object message) { Log("Error: " + message); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        // Loads at the end of the frame: what DontDestroyOnLoad keeps stays, the rest goes.
        public static void LoadLevel(string name) { Host.levelToLoad = name; }
        // Opens nothing: the address is logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    // Kept in the file that PLAYERPREFS_FILE names, else in the user's local application data.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "slots", "playerprefs.txt");
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                    }
                return values;
            }
        }

        /// <summary>
        /// Each set rewrites the whole file at once; Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit, and Save is private in this stub.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, lines);
        }

        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    // Downloads for real over HTTP; a coroutine that yields it resumes when the download ends.
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> download;

        public WWW(string url) { download = client.GetByteArrayAsync(url); }
        public bool isDone { get { return download.IsCompleted; } }
        public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }
        public Texture2D texture { get { return new Texture2D(0, 0) { bytes = download.Result }; } }
    }
}
