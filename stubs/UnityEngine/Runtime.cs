// Stand-in for the Unity engine's static services: Time, Input, Screen, Application, Debug,
// PlayerPrefs, GUI, SceneManager and the attributes the scripts carry. The host sets the input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Static state that EngineHost and the host program read and write between frames: input flags
    /// that EngineHost.Step clears through EndFrame, scaled frame time, saved values and GUI text.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public enum KeyCode { None, Escape, UpArrow }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseHeld, mousePressed;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }
        /// <summary>
        /// Only button 0 is modelled; other buttons always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void EndFrame()
        {
            keysDown.Clear();
            mousePressed = false;
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080, sleepTimeout;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Application
    {
        public static int loadedLevel = -1;

        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
    }

    /// <summary>Prints to stdout; a line that repeats the one before is collapsed, as the console's Collapse does.</summary>
    public static class Debug
    {
        static string last;

        public static void Log(object message)
        {
            string line = Convert.ToString(message, CultureInfo.InvariantCulture);
            if (line != last) Console.WriteLine(line);
            last = line;
        }
    }

    /// <summary>
    /// Has no members, unlike Unity's Random.
    /// </summary>
    public static class Random { }

    /// <summary>Saved values; the example keeps them in a file, tests in memory.</summary>
    public static class PlayerPrefs
    {
        static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(kv => kv.Length == 3))
                values[kv[0]] = kv[1] == "f" ? (object)float.Parse(kv[2], CultureInfo.InvariantCulture) : int.Parse(kv[2]);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            // Every change writes the file at once, while Unity writes saved values to disk on
            // PlayerPrefs.Save or on quit.
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + (kv.Value is float ? "\tf\t" : "\ti\t") + Format(kv.Value)));
        }

        static string Format(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture); }

        public static string Describe() { return string.Join(" ", values.Select(kv => kv.Key + "=" + Format(kv.Value))); }
    }

    public sealed class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>Keeps what was drawn in the last frame's OnGUI for the host to show.</summary>
    public static class GUI
    {
        public static List<string> drawn = new List<string>();

        /// <summary>
        /// Records the text only; nothing is drawn.
        /// </summary>
        public static void Box(Rect position, string text) { drawn.Add("Box at " + position.x + "," + position.y + " " + text); }
        public static void Label(Rect position, string text) { drawn.Add("Label at " + position.x + "," + position.y + " " + text); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            EngineHost.RequestLoad(sceneBuildIndex);
        }
    }
}
