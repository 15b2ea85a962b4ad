// Stand-in for Unity's engine: Time on a fixed step, Debug to standard output, Application, Screen, Input, Camera,
// colliders, Animation (clips play on game time and fire their events), ParticleSystem, textures, sounds, GUI,
// SystemInfo, PlayerPrefs in a file, the attributes and enums the code names, and the Android bridge (no phone here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Frames run, counted in game time (each scaled by timeScale) and in real time.</summary>
        internal static double frames, realFrames;
        const double Step = 1.0 / 30; // EngineHost.FrameStep, exactly

        internal static double now { get { return frames * Step; } }
        internal static double real { get { return realFrames * Step; } }
        /// <summary>Whether game time has come to a moment (within rounding).</summary>
        internal static bool Reached(double at) { return now >= at - 1e-6; }

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)real; } }
        public static float timeScale { get; set; } = 1f;
        internal static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void LogWarning(object message) { Console.WriteLine("WARNING: " + message); }
        /// <summary>Pauses the editor in Unity; there is no editor here.</summary>
        public static void Break() { }
        internal static void LogException(Exception e) { Console.WriteLine("EXCEPTION: " + e); }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>Ends the player (it watches EngineHost.QuitRequested).</summary>
        public static void Quit() { EngineHost.QuitRequested = true; }

        /// <summary>No browser here: the address is only logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>No keyboard or touch screen: no key is ever pressed.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };

        /// <summary>The layer's number, -1 for a name no layer has (only Unity's built-in layers exist here).</summary>
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name) { }
    }

    /// <summary>Adding the component adds the required one first where the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The layers this camera draws, one bit each.</summary>
        public int cullingMask { get; set; } = -1;
        public float orthographicSize { get; set; } = 1f;
        /// <summary>The viewport in screen fractions.</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

        /// <summary>The enabled cameras on active objects.</summary>
        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (Transform root in EngineHost.roots.ToArray())
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                        if (c.enabled) list.Add(c);
                return list.ToArray();
            }
        }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                    if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>An orthographic projection: 0..1 across the viewport, z the distance in front.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = pixelRect.height == 0 ? 1 : pixelRect.width / pixelRect.height;
            return new Vector3(v.x / (orthographicSize * aspect) / 2 + 0.5f, v.y / orthographicSize / 2 + 0.5f, v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }
    }

    /// <summary>Where a ray met a collider; nothing is hit here, so it keeps its defaults.</summary>
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>Seconds; a clip standing for missing art is empty (0).</summary>
        public float length { get; internal set; }

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    /// <summary>Plays clips on game time: each event calls its function on the object (SendMessage) when its time
    /// is reached, and the clip stops at its end (or starts again under WrapMode.Loop).</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        double startedAt;
        int nextEvent;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return playing != null; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip != null) clips[newName] = clip;
        }

        public bool Play() { return Start(clip); }
        public void Stop() { playing = null; }

        public bool Play(string animation)
        {
            clips.TryGetValue(animation, out AnimationClip c);
            return Start(c);
        }

        bool Start(AnimationClip c)
        {
            if (c == null) return false;
            playing = c;
            startedAt = Time.now;
            nextEvent = 0;
            if (!EngineHost.animations.Contains(this)) EngineHost.animations.Add(this);
            return true;
        }

        /// <summary>One frame: fires the events that are due, then ends or loops the clip.</summary>
        internal void Sample()
        {
            if (playing == null || destroyed) { EngineHost.animations.Remove(this); return; }
            if (!enabled || !gameObject.activeInHierarchy) return;
            AnimationClip c = playing;
            double t = Time.now - startedAt;
            var due = c.events.FindAll(e => e.time <= t);
            due.Sort((a, b) => a.time.CompareTo(b.time));
            for (; nextEvent < due.Count; nextEvent++)
                gameObject.SendMessage(due[nextEvent].functionName, null, SendMessageOptions.RequireReceiver);
            if (t < c.length || playing != c) return;
            if (wrapMode == WrapMode.Loop && c.length > 0)
            {
                startedAt += c.length;
                nextEvent = 0;
            }
            else playing = null;
        }
    }

    public class ParticleSystem : Component
    {
        public bool loop { get; set; } = true;
        public void Play() { }
    }

    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    /// <summary>A texture standing for missing art: blank, no pixels.</summary>
    public class Texture2D : Texture { }

    public class Shader : Object { }
    public class AudioClip : Object { }

    public class GUIStyle
    {
        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn here and nothing is pressed.</summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
    }

    /// <summary>Keeps its values in a file under the persistent data path, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(EngineHost.PersistentDataPath);
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Forget() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Write(); }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); Write(); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
    }

    /// <summary>A Java object on the phone; there is no phone: calls do nothing and answer the type's default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        /// <summary>A static Java object (the activity) is another object whose calls do nothing.</summary>
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T); }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
    }

    public delegate void AndroidJavaRunnable();
}
