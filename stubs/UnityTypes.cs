// Stand-in for the Unity engine's value types and services the game's scripts call: vectors, time,
// audio, resources, levels, PlayerPrefs, WWW and Social (Game Center kept as plain scores).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// Unity's float Range can return max itself; this one scales System.Random.NextDouble,
        /// which stays below 1, so it never reaches max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity reports the real screen height; here it is a settable field that starts at 768 and
        /// changes only if assigned.
        /// </summary>
        public static int height = 768;
        public static int sleepTimeout;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menu) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, isPlaying;
        /// <summary>
        /// Play only marks the source as playing: no sound is made, and isPlaying stays true,
        /// whereas in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        // What the host registered under each path: the game's prefabs and assets.
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }
    }

    public static class Application
    {
        static List<string> levels = new List<string>();
        public static int loadedLevel;
        public static string loadedLevelName = string.Empty;

        /// <summary>
        /// Unlike Unity, which loads only scenes listed in the build settings, any name is accepted
        /// here: an unseen one is appended and takes the next index.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            LoadLevel(levels.IndexOf(name));
        }

        // No scene files: the scene is cleared and the level recorded; the host builds what it shows.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = index < levels.Count ? levels[index] : string.Empty;
            Host.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        // The file the values are kept in, outside the project.
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            return Values.TryGetValue(key, out s) ? int.Parse(s) : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)); }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
    }

    // A real HTTP POST of the form's fields; a coroutine that yields it waits until it is done.
    public class WWW
    {
        static HttpClient client = new HttpClient();
        Task<string> task;
        string failure;

        public WWW(string url, WWWForm form) { task = Post(url, form); }

        async Task<string> Post(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                failure = ex.Message;
                return string.Empty;
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string text { get { return task.Result; } }
        public string error { get { task.Wait(); return failure; } }
    }

    public enum UserState { Online, Offline }

    public class LocalUser
    {
        public UserState state = UserState.Online;
    }

    // Game Center is a sign-in service and is not rebuilt: each board keeps the last score reported.
    public static class Social
    {
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            // The callback always gets true, because nothing here can fail.
            if (callback != null) callback(true);
        }
    }
}
