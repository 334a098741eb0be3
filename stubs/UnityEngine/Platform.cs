// Stand-in for the Unity engine: GUI, input, screen, time, resources, preferences and the
// Android platform calls, as the scripts use them. What Unity would show or do on the device
// is recorded or logged instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture { }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIText : Behaviour { }

    // What one GUI call drew, as recorded for the host.
    public class GUIRecord
    {
        public string kind, content;
        public Rect rect;
        public float alpha;
        public override string ToString() => $"{kind} {content} {rect}" + (alpha < 1 ? $" alpha {alpha:F2}" : "");
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;
        public static Color color = new Color(1, 1, 1, 1);

        public static bool Button(Rect position, string text) => Host.Button(position, "\"" + text + "\"");
        public static bool Button(Rect position, Texture image) => Host.Button(position, Name(image));
        /// <summary>
        /// The style is ignored here, while Unity draws the control with it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image);
        public static void Label(Rect position, string text) => Host.Draw("label", "\"" + text + "\"", position);
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
        public static void DrawTexture(Rect position, Texture image) => Host.Draw("texture", Name(image), position);
        static string Name(Texture t) => t == null ? "null" : t.name;
    }

    public static class Resources
    {
        // Textures are PNG files in a Resources folder beside the program; null when none is there.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file) || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
            byte[] png = File.ReadAllBytes(file);
            return new Texture2D { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1280 by 720, where Unity reports the device's real screen.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds here, while Unity's deltaTime varies from frame
        /// to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // Touch positions have their origin at the bottom left, as on the device.
    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();
        internal static KeyCode keyDown;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
        // The device has no mouse.
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetMouseButton(int button) => false;
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WP8Player = 26 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static void OpenURL(string url) => Host.Print("[url] " + url);
        public static void Quit() { Host.Print("[quit]"); Host.quit = true; }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static void Vibrate() => Host.Print("[vibrate]");
        public static void StartActivityIndicator() => Host.Print("[activity indicator] start");
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Host.Print("[activity indicator] style " + style);
    }

    public class AndroidJavaObject { }
    public class AndroidJavaClass : AndroidJavaObject { }

    // Kept in a plain text file in the working directory: read on first use, written by Save.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs()
        {
            if (prefs != null) return prefs;
            prefs = new Dictionary<string, string>();
            if (System.IO.File.Exists(File))
                foreach (string line in System.IO.File.ReadAllLines(File))
                    if (line.IndexOf('\t') > 0) prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
            return prefs;
        }

        public static string GetString(string key) => Prefs().TryGetValue(key, out string v) ? v : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
        public static void SetString(string key, string value) => Prefs()[key] = value;
        public static void SetInt(string key, int value) => Prefs()[key] = value.ToString();
        public static void DeleteAll() => prefs = new Dictionary<string, string>();
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> e in Prefs()) lines.Add(e.Key + "\t" + e.Value);
            System.IO.File.WriteAllLines(File, lines);
        }
    }
}
