/*
 * Stand-in for the Unity engine's runtime services (Time, Debug, Application, PlayerPrefs,
 * Resources, Screen, Input, WWW, WWWForm): only the members the game's scripts call.
 * Settings: UNITY_PERSISTENT_DATA_PATH chooses Application.persistentDataPath (default
 * ./persistent); UNITY_OFFLINE=1 makes the internet unreachable. PlayerPrefs live in a file there.
 * Debug.Log and Application.OpenURL print to standard output (there is no browser).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Static classes hand back fixed or file-backed values. PlayerPrefs cache one dictionary per
    /// persistent-data path and reload it when that path changes, Resources read PNG files as
    /// sprites, and WWW finishes its read in the constructor, keeping the innermost exception's
    /// message as error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception e)
        {
            Console.WriteLine("Exception: " + e);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }

        public static string persistentDataPath
        {
            get
            {
                string path = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static NetworkReachability internetReachability
        {
            get { return Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static int loadedLevel { get { return SceneManagement.SceneManager.BuildIndex(SceneManagement.SceneManager.current); } }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.BuildName(index));
        }
    }

    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Write(string key, string value)
        {
            Values[key] = value;
            // Every set rewrites the file at once in this stub; Unity keeps changes in memory
            // until Save or a normal quit.
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Values));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Write(key, value.ToString()); }
        public static void SetString(string key, string value) { Write(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string s) && int.TryParse(s, out int v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string s) ? s : defaultValue;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    /// <summary>Loads PNG files below the Resources folder beside the program; a folder loads as all
    /// the sprites it holds, in name order.</summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Root, path + ".png");
            // Only PNG files load, always as a Sprite, so a T that Sprite does not derive from
            // fails at the cast; Unity loads any asset type.
            return File.Exists(file) ? (T)(Object)Sprite.FromFile(file) : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
                return new T[0];
            return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f => (T)(Object)Sprite.FromFile(f)).ToArray();
        }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>
        /// Always zero in this stub; Unity gives the pointer's current pixel position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    /// <summary>Reads a file:// or http(s) address, finished by the time the constructor returns;
    /// http goes through HttpClient, so the http_proxy setting applies.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly byte[] bytes;
        public readonly string error;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                    bytes = File.ReadAllBytes(uri.LocalPath);
                else
                {
                    HttpResponseMessage response = client.GetAsync(uri).Result;
                    response.EnsureSuccessStatusCode();
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                return bytes != null && tex.LoadImage(bytes) ? tex : null;
            }
        }

        public static string EscapeURL(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, object>(fieldName, value));
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            // fileName is dropped in this stub; Unity sends it as the uploaded part's file name.
            fields.Add(new KeyValuePair<string, object>(fieldName, contents));
        }
    }
}
