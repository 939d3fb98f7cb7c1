// Stand-in of the Unity engine: the static services (random, screen, input, player prefs, device info, render settings).
// No device: no touch or mouse input; keys only as the host presses them; the screen has a fixed size the host can change.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the engine's static services in process memory: a reseedable random source, a screen
    /// size the host sets, and a key queue that only advances when the frame loop calls
    /// Input.NextFrame. Prefs are stored one per line as type, escaped key and escaped value
    /// separated by tabs. A synthetic microphone writes its tone into its clip lazily, whenever it
    /// is queried, based on how far Time.time has moved since Start. The Android bridge classes are
    /// also here.
    /// </summary>
    public static class Random
    {
        static System.Random s_Random = new System.Random();
        static int s_Seed;

        public static int seed
        {
            get { return s_Seed; }
            set
            {
                s_Seed = value;
                s_Random = new System.Random(value);
            }
        }

        // min and max included.
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

        // min included, max excluded (min when max <= min).
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = s_Random.NextDouble() * Math.PI * 2.0;
                double r = Math.Sqrt(s_Random.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static Resolution currentResolution
        {
            get
            {
                Resolution r = new Resolution();
                r.width = width;
                r.height = height;
                return r;
            }
        }

        /// <summary>
        /// The fullscreen argument is ignored and the size changes at once; Unity also switches
        /// fullscreen mode and applies the new resolution only when the current frame finishes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum TouchPhase
    {
        Ended = 3,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // No keyboard: a key the host presses (PressKey, the device's `key` command) is down and held for the next
    // frame and up the frame after.
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }

        public static void PressKey(KeyCode key) { s_Pressed.Add(key); }

        // Called by the frame loop at the start of each frame.
        internal static void NextFrame()
        {
            s_Up.Clear();
            s_Up.UnionWith(s_Down);
            s_Down.Clear();
            s_Down.UnionWith(s_Pressed);
            s_Pressed.Clear();
        }

        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        /// <summary>
        /// The same as GetKeyDown here, true only on the frame after the press; in Unity GetKey
        /// stays true on every frame while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }

    // Kept in memory and written to <persistentDataPath>/PlayerPrefs.txt on Save and on each change (as a device
    // keeps them when the app is closed without quitting), read back on first use.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, object>();
                    string path = FilePath;
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] parts = line.Split(new char[] { '\t' }, 3);
                            if (parts.Length < 3) continue;
                            string key = Uri.UnescapeDataString(parts[1]);
                            string val = Uri.UnescapeDataString(parts[2]);
                            switch (parts[0])
                            {
                                case "i": s_Values[key] = int.Parse(val, System.Globalization.CultureInfo.InvariantCulture); break;
                                case "f": s_Values[key] = float.Parse(val, System.Globalization.CultureInfo.InvariantCulture); break;
                                default: s_Values[key] = val; break;
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(val ?? string.Empty));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Reports the memory the .NET garbage collector counts as available, in MB, rather than
        /// the device's physical memory that Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public enum FogMode
    {
        ExponentialSquared = 3,
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogEndDistance { get; set; } = 300f;
    }

    public enum FontStyle
    {
        Normal = 0,
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>
        /// Draws nothing in this stub; Unity draws a solid sphere in the Scene view.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    // The device's one microphone ("Microphone"): while it records it hears a steady tone (440 Hz at half
    // amplitude), written into the clip that Start returned as the game's clock runs; a recording that does not
    // loop stops when its clip is full. GetPosition is the sample the next one goes to.
    public static class Microphone
    {
        const string Device = "Microphone";
        static AudioClip s_Clip;
        static bool s_Loop;
        static int s_Length;
        static int s_Frequency;
        static float s_Start;
        static long s_Written;

        public static string[] devices { get { return new string[] { Device }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            // Only the exact name "Microphone" starts a recording; Unity also accepts a null or
            // empty name as the default device.
            if (deviceName != Device || lengthSec <= 0 || frequency <= 0) return null;
            s_Clip = AudioClip.Create(Device, lengthSec * frequency, 1, frequency, false, false);
            s_Loop = loop;
            s_Length = lengthSec * frequency;
            s_Frequency = frequency;
            s_Start = Time.time;
            s_Written = 0;
            return s_Clip;
        }

        public static void End(string deviceName)
        {
            Capture();
            s_Clip = null;
        }

        public static bool IsRecording(string deviceName)
        {
            Capture();
            return s_Clip != null;
        }

        public static int GetPosition(string deviceName)
        {
            Capture();
            return s_Clip == null ? 0 : (int)(s_Written % s_Length);
        }

        // Writes the tone's samples heard since the last call.
        static void Capture()
        {
            if (s_Clip == null) return;
            long now = (long)((Time.time - s_Start) * s_Frequency);
            if (!s_Loop && now >= s_Length) now = s_Length;
            if (now > s_Written)
            {
                float[] part = new float[Math.Min(now - s_Written, s_Length)];
                for (int i = 0; i < part.Length; i++)
                {
                    part[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * (s_Written + i) / s_Frequency);
                }
                s_Clip.SetData(part, (int)(s_Written % s_Length));
                s_Written = now;
            }
            if (!s_Loop && s_Written >= s_Length) s_Clip = null;
        }
    }

    // Not on Android: the Java side is absent, calls do nothing and getters answer the default.
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        internal string className { get; private set; }

        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
