// Stand-in for the Unity engine (namespace UnityEngine): value types, PlayerPrefs, input, time,
// screen, application, debug log, audio and collider, as far as the game's scripts call them.
// Sounds, logs and opened URLs are written to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// Unlike Unity, whose == treats vectors within a tiny distance as equal, this compares the
        /// components exactly.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>Rotation by an angle in radians around an axis.</summary>
        public static Quaternion AxisAngle(Vector3 axis, float angle) {
            float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = (float)Math.Sin(angle / 2f) / length;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(angle / 2f));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0f, 0f, 0f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public enum KeyCode { Escape }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public struct Resolution {
        public int width, height;
    }

    public static class Screen {
        /// <summary>
        /// Always 1080 by 1920, whereas Unity reports the device's current resolution.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = 1080, height = 1920 }; } }
    }

    public static class Time {
        public static float deltaTime = Engine.frameTime;
        public static float time;
    }

    /// <summary>Input that the host feeds: a key pressed for one frame, touches and the mouse button held.</summary>
    public static class Input {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static int touchCount { get; set; }
        public static bool mouseHeld { get; set; }

        public static void PressKey(KeyCode key) { pressed.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        /// <summary>
        /// The button number is ignored, and GetMouseButtonDown is true on every frame the host
        /// holds the button, while Unity gives it only on the frame of the press.
        /// </summary>
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return mouseHeld; }

        internal static void EndFrame() {
            pressed.Clear();
        }

        internal static void Reset() {
            pressed.Clear();
            touchCount = 0;
            mouseHeld = false;
        }
    }

    public static class Application {
        public static bool quitRequested;

        /// <summary>
        /// Always Android, unlike Unity, which reports the platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>Saves PlayerPrefs and asks the host to end.</summary>
        public static void Quit() {
            PlayerPrefs.Save();
            quitRequested = true;
            Console.WriteLine("application quit");
        }

        public static void OpenURL(string url) {
            Console.WriteLine("open url " + url);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Engine.errors.Add(message.ToString());
            Console.WriteLine("error: " + message);
        }
    }

    /// <summary>Key-value store kept in a file whose path the host sets; written on Save.</summary>
    public static class PlayerPrefs {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string path;

        public static void Open(string file) {
            path = file;
            values.Clear();
            if (!File.Exists(file)) {
                return;
            }
            foreach (string line in File.ReadAllLines(file)) {
                string[] parts = line.Split('\t');
                string text = parts[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                values[parts[1]] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        public static void Save() {
            if (path == null) {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values) {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                string text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + pair.Key + "\t" + text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"));
            }
            File.WriteAllLines(path, lines);
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public class AudioClip : Object {
        public float length;

        public AudioClip(string name, float length) {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip) {
            // Plays nothing; it only prints the clip name and the volume.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound {0} (volume {1:0.00})", clip.name, volume));
        }
    }

    public class BoxCollider : Behaviour {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute {
        public AddComponentMenu(string menuName) {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type type;

        public RequireComponent(Type type) {
            this.type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute {
    }
}
