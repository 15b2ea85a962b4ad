// Stand-in for Unity's engine: the hooks by which the player and the tests drive it (Unity's player loop):
// one frame at a time, a reset, where Resources and the persistent data live, and whether Quit was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Game time per frame: a fixed step, so runs repeat.</summary>
        public const float FrameStep = 1f / 30f;

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(Object obj, double at)> delayedDestroy = new List<(Object, double)>();
        internal static readonly List<Animation> animations = new List<Animation>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float rate;
        }

        static string resourcesPath, persistentDataPath;

        /// <summary>The folder Resources.Load reads; by default a "Resources" folder found walking up from the
        /// current directory.</summary>
        public static string ResourcesPath
        {
            get
            {
                if (resourcesPath != null) return resourcesPath;
                for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "Resources")))
                        return resourcesPath = Path.Combine(dir.FullName, "Resources");
                return resourcesPath = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            }
            set { resourcesPath = value; Resources.cache.Clear(); }
        }

        /// <summary>Where the game keeps its own files (PlayerPrefs among them).</summary>
        public static string PersistentDataPath
        {
            get { return persistentDataPath ?? (persistentDataPath = Path.Combine(Path.GetTempPath(), "GamePersistentData")); }
            set { persistentDataPath = value; PlayerPrefs.Forget(); }
        }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }

        /// <summary>The objects at the top of the scene.</summary>
        public static GameObject[] Roots()
        {
            return roots.ConvertAll(t => t.gameObject).ToArray();
        }

        /// <summary>One frame: pending Start, Update, invokes, coroutines, animations, LateUpdate, the destroys of the
        /// frame, then time moves on by one step.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameStep * Time.timeScale;
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && mb.live && !mb.destroyed)
                    {
                        mb.started = true;
                        mb.Call("Start");
                        any = true;
                    }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.live && !mb.destroyed) mb.Call("Update");
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || !Time.Reached(inv.at)) continue;
                if (inv.rate > 0) inv.at += inv.rate;
                else invokes.Remove(inv);
                if (Object.IsNull(inv.owner)) invokes.Remove(inv);
                else if (FindMethod(inv.owner.GetType(), inv.method, false) == null)
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else inv.owner.Call(inv.method);
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && !Object.IsNull(co.owner) && co.Ready) co.Step();
            coroutines.RemoveAll(co => co.done || Object.IsNull(co.owner));
            foreach (Animation a in animations.ToArray()) a.Sample();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.live && !mb.destroyed) mb.Call("LateUpdate");
            foreach (var d in delayedDestroy.FindAll(d => Time.Reached(d.at)))
            {
                delayedDestroy.Remove(d);
                Object.Destroy(d.obj);
            }
            while (pendingDestroy.Count > 0)
            {
                Object[] due = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in due) Object.DestroyImmediate(o);
            }
            Time.frames += Time.timeScale;
            Time.realFrames++;
        }

        /// <summary>Destroys every object and clears the engine's state, for a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (Transform root in roots.ToArray()) root.gameObject.DestroyNow();
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            delayedDestroy.Clear();
            animations.Clear();
            Resources.cache.Clear();
            PlayerPrefs.Forget();
            Time.frames = Time.realFrames = 0;
            Time.frameCount = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            QuitRequested = false;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A component class by name (full or short) in any loaded assembly.</summary>
        internal static Type FindType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out Type known)) return known;
                Type found = null;
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { all = e.Types; }
                    foreach (Type t in all)
                        if (t != null && (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t))
                        {
                            found = t;
                            if (t.FullName == name) break;
                        }
                    if (found != null && found.FullName == name) break;
                }
                if (found != null) types[name] = found;
                return found;
            }
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>The instance method of that name (any access, declared anywhere above MonoBehaviour) taking no
        /// argument, or one when oneArgument is allowed.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool oneArgument)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name, oneArgument), out MethodInfo known)) return known;
                MethodInfo found = null;
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n == 0 || (n == 1 && oneArgument)) { found = m; if (n == 1) break; }
                    }
                methods[(type, name, oneArgument)] = found;
                return found;
            }
        }
    }
}
