/*
 * Stand-in for the Unity engine's view of the phone, which can't be had here: the app's settings,
 * saved data, the network, vibration, the screen, Android's Java bridge, random numbers and the
 * Resources folder. What the phone would do is printed.
 * Settings: GAME_DATA, the persistent data folder; GAME_OFFLINE=1, a device with no network.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Player settings, set by the start.
        /// </summary>
        public static string identifier { get; set; }
        public static string productName { get; set; }

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;

        public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ballgame")).FullName;

        public static NetworkReachability internetReachability => Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"
            ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Kept in playerprefs.txt in the persistent data folder, a line a key: the key, the kind of
    /// value (i, f or s) and the value, split by tabs.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key, "i");
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value = Get(key, "f");
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "s") ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i\t" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "f\t" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s\t" + value);
        }

        static Dictionary<string, string> Values()
        {
            string path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
            if (path != file)
            {
                file = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static string Get(string key, string kind)
        {
            return Values().TryGetValue(key, out string value) && value.StartsWith(kind + "\t") ? value.Substring(2) : null;
        }

        static void Set(string key, string value)
        {
            if (Values().TryGetValue(key, out string old) && old == value)
            {
                return;
            }
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("vibrate");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width => 360;
        public static int height => 640;
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>
        /// From min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A prefab from the Resources folder beside the build, named by the file; only its tag is read.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file))
            {
                return null;
            }
            GameObject prefab = Engine.Prefab(Path.GetFileName(path));
            foreach (string line in File.ReadLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("m_TagString: ")))
            {
                prefab.tag = line.Substring("m_TagString: ".Length);
            }
            return prefab as T;
        }
    }

    /// <summary>
    /// Records the calls made on a Java object; a static field reads as its class and name. An
    /// activity started with an intent prints the intent.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "startActivity")
            {
                Console.WriteLine("start activity with " + args[0]);
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            string field = className + "." + fieldName;
            return (T)(typeof(T) == typeof(string) ? field : (object)new AndroidJavaObject(field));
        }

        public override string ToString()
        {
            return className + " " + string.Join(" ", calls);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
