// Stand-in for Unity's engine: Resources.Load, TextAsset and AssetBundle. The project's data lives in a Resources
// folder; its art and prefabs are missing, so Load gives:
// - a TextAsset where a data file exists (the path with .txt, .xml, .bytes or no extension);
// - a prefab built from a plain description where "<path>.prefab" exists: one line per object, "PATH: ITEM ...",
//   PATH "." for the root or a child path "a/b", each ITEM a component class name, "tag=NAME", "inactive",
//   "Component.field=value" (a value set in the missing prefab's inspector, in double quotes where it holds spaces)
//   or "whole" (the object is described whole: it keeps Unity's rules, so Find and GetComponent on it answer null
//   for a child or component that no line names, as on the objects whose children the code makes);
//   lines starting with '#' are comments;
// - else a blank placeholder: a GameObject, or a blank texture, clip or sound where the caller casts to one (the
//   type is read from the cast after the call in the caller's code), or null where the caller wants a TextAsset.
// A placeholder (and a described prefab) stands for missing art: Find on it or on anything under it gives a blank
// child of that name, GetComponent gives a new component, and a component the stand-in adds there gets its
// serialized fields of GameObject, Transform or component types filled with blank children named after the field
// (and its serialized arrays empty).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] dataExtensions = { ".txt", ".xml", ".bytes", "" };
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object Load(string path)
        {
            return Load(path, CallerCast(new StackFrame(1, false)));
        }

        /// <summary>Loads the asset at that path as the wanted type (null: whatever is there).</summary>
        internal static Object Load(string path, Type wanted)
        {
            string key = path + "|" + wanted;
            if (cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
            Object asset = Find(path, wanted);
            if (asset != null) cache[key] = asset;
            return asset;
        }

        static Object Find(string path, Type wanted)
        {
            string file = Path.Combine(EngineHost.ResourcesPath, path);
            string name = Path.GetFileName(path);
            if (wanted == null || wanted.IsAssignableFrom(typeof(TextAsset)))
                foreach (string ext in dataExtensions)
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
            if (wanted == null || wanted.IsAssignableFrom(typeof(GameObject)))
                return File.Exists(file + ".prefab") ? BuildPrefab(name, file + ".prefab") : new GameObject(name, null, true, true);
            if (typeof(Object).IsAssignableFrom(wanted) && wanted != typeof(TextAsset) && !wanted.IsAbstract
                && wanted.GetConstructor(Type.EmptyTypes) != null)
            {
                var blank = (Object)Activator.CreateInstance(wanted);
                blank.name = name;
                return blank;
            }
            return null;
        }

        static GameObject BuildPrefab(string name, string file)
        {
            var root = new GameObject(name, null, true, true);
            var whole = new List<GameObject>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (line.Length == 0 || line.StartsWith("#") || colon < 0) continue;
                string path = line.Substring(0, colon).Trim();
                GameObject go = path == "." ? root : root.transform.Find(path).gameObject;
                foreach (Match m in Regex.Matches(line.Substring(colon + 1), "(?:\"[^\"]*\"|\\S)+"))
                {
                    string item = m.Value;
                    if (item.StartsWith("tag=")) go.tag = item.Substring(4);
                    else if (item == "inactive") go.activeSelfField = false;
                    else if (item == "whole") whole.Add(go);
                    else if (item.IndexOf('=') > item.IndexOf('.') && item.IndexOf('.') > 0) SetField(root, go, item, file);
                    else if (EngineHost.FindType(item) is Type t) go.Add(t, true);
                    else Debug.LogError(file + ": no component class " + item);
                }
            }
            foreach (GameObject go in whole) go.placeholder = false;
            return root;
        }

        /// <summary>"Component.field=value": a value the missing prefab set in its inspector (a string, number, bool or
        /// enum field of a component listed before it on that object, or a GameObject or component field given as a
        /// path in the prefab, "." for its root, in place of the blank child made for that field).</summary>
        static void SetField(GameObject root, GameObject go, string item, string file)
        {
            int dot = item.IndexOf('.'), eq = item.IndexOf('=');
            Component c = EngineHost.FindType(item.Substring(0, dot)) is Type t ? go.GetComponent(t) : null;
            FieldInfo f = c?.GetType().GetField(item.Substring(dot + 1, eq - dot - 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null)
            {
                Debug.LogError(file + ": no field for " + item);
                return;
            }
            string v = item.Substring(eq + 1).Trim('"');
            GameObject at = f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType) ? (v == "." ? root : root.transform.Find(v).gameObject) : null;
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, at);
            else if (at != null) f.SetValue(c, at.GetComponent(f.FieldType));
            else f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, v) : Convert.ChangeType(v, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            Transform blank = at == null ? null : go.transform.Find(f.Name);
            if (blank != null && blank.gameObject != at && blank.childCount == 0) Object.DestroyImmediate(blank.gameObject);
        }

        static int fillDepth;

        /// <summary>Wires a component that the stand-in adds to a placeholder as the missing prefab would have: its
        /// serialized fields of GameObject, Transform or component types get blank children named after the field.
        /// An Animation gets an empty clip.</summary>
        internal static void FillSerializedFields(Component c)
        {
            if (c is Animation a)
            {
                if (a.clip == null) a.clip = new AnimationClip { name = a.name };
                return;
            }
            if (fillDepth >= 3) return;
            fillDepth++;
            try
            {
                for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Type ft = f.FieldType;
                        if (!Object.IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
                        // A serialized array is never null in Unity: one the prefab left empty is empty.
                        if (ft.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) continue;
                        if (!Object.IsNull(f.GetValue(c) as Object)) continue;
                        Transform child = c.transform.Find(f.Name);
                        if (ft == typeof(GameObject)) f.SetValue(c, child.gameObject);
                        else f.SetValue(c, child.gameObject.GetComponent(ft));
                    }
            }
            finally { fillDepth--; }
        }

        /// <summary>Does nothing: nothing is loaded that could be unloaded.</summary>
        public static void UnloadUnusedAssets() { }

        static readonly Dictionary<(MethodBase, int), Type> casts = new Dictionary<(MethodBase, int), Type>();
        static Dictionary<short, OpCode> opcodes;

        /// <summary>The type the caller casts Load's result to (castclass or isinst right after the call), or null.
        /// Where the caller's Load calls cast to different types, the frame's IL offset tells the call: in code built
        /// without optimization it is the call's own offset or the end of the call before it.</summary>
        static Type CallerCast(StackFrame frame)
        {
            MethodBase m = frame.GetMethod();
            int offset = frame.GetILOffset();
            if (m == null) return null;
            lock (casts)
            {
                if (casts.TryGetValue((m, offset), out Type known)) return known;
                Type found = null;
                try
                {
                    List<(int at, Type cast)> sites = LoadCalls(m);
                    if (sites.Count > 0 && sites.TrueForAll(s => s.cast == sites[0].cast)) found = sites[0].cast;
                    else if (sites.Count > 0)
                    {
                        int i = sites.FindIndex(s => s.at >= offset);
                        found = sites[i < 0 ? sites.Count - 1 : i].cast;
                    }
                }
                catch (Exception) { }
                casts[(m, offset)] = found;
                return found;
            }
        }

        /// <summary>The calls to Load in a method's IL, each with the type cast to right after it (null if none).</summary>
        static List<(int, Type)> LoadCalls(MethodBase m)
        {
            var sites = new List<(int, Type)>();
            byte[] il = m.GetMethodBody()?.GetILAsByteArray();
            if (il == null) return sites;
            if (opcodes == null)
            {
                opcodes = new Dictionary<short, OpCode>();
                foreach (FieldInfo f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.GetValue(null) is OpCode op) opcodes[op.Value] = op;
            }
            MethodInfo load = typeof(Resources).GetMethod("Load", new[] { typeof(string) });
            Type[] typeArgs = m.DeclaringType != null && m.DeclaringType.IsGenericType ? m.DeclaringType.GetGenericArguments() : null;
            Type[] methodArgs = m.IsGenericMethod ? m.GetGenericArguments() : null;
            for (int pos = 0; pos < il.Length;)
            {
                int at = pos;
                short code = il[pos] == 0xFE ? (short)(0xFE00 | il[pos + 1]) : il[pos];
                pos += il[pos] == 0xFE ? 2 : 1;
                OpCode op = opcodes[code];
                int operand = pos;
                pos += OperandSize(op.OperandType, il, pos);
                if (op.Value != OpCodes.Call.Value || m.Module.ResolveMethod(BitConverter.ToInt32(il, operand), typeArgs, methodArgs) != load) continue;
                Type cast = null;
                if (pos < il.Length && (il[pos] == OpCodes.Castclass.Value || il[pos] == OpCodes.Isinst.Value))
                    cast = m.Module.ResolveType(BitConverter.ToInt32(il, pos + 1), typeArgs, methodArgs);
                sites.Add((at, cast));
            }
            return sites;
        }

        static int OperandSize(OperandType t, byte[] il, int pos)
        {
            switch (t)
            {
                case OperandType.InlineNone: return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar: return 1;
                case OperandType.InlineVar: return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR: return 8;
                case OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(il, pos);
                default: return 4;
            }
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] data) { this.data = data; }

        public byte[] bytes { get { return data; } }
        public string text { get { return new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd(); } }
    }

    public class AssetBundle : Object
    {
        /// <summary>The bundle's art is missing: its main asset is a blank placeholder.</summary>
        public Object mainAsset { get; } = new GameObject("mainAsset", null, true, true);

        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            return new AssetBundleCreateRequest { assetBundle = new AssetBundle { name = "AssetBundle" } };
        }

        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleCreateRequest : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : YieldInstruction { }
}
