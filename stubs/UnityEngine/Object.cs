// Stand-in for Unity's engine: UnityEngine.Object, the base of engine objects: null-equality after destruction,
// Instantiate (a clone of a hierarchy with its components), Destroy and DestroyImmediate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = "";
        internal bool destroyed;
        internal bool destroyPending;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Clone(go, null);
            if (original is Component c)
            {
                var map = new Dictionary<Object, Object>();
                Clone(c.gameObject, map);
                return map[c];
            }
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            // Any other engine object is copied with MemberwiseClone here, so reference fields are
            // shared and unserialized fields are copied too. Unity's Instantiate copies only
            // serialized data.
            var copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || obj.destroyPending) return;
            obj.destroyPending = true;
            EngineHost.pendingDestroy.Add(obj);
        }

        /// <summary>Destroys the object at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t <= 0) Destroy(obj);
            else EngineHost.delayedDestroy.Add((obj, Time.now + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Transform t) Debug.LogError("Can't destroy Transform component of '" + t.name + "'.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        /// <summary>
        /// Does nothing in this stub; in Unity it keeps the target's root object alive when a new
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Clones a hierarchy: objects, components, serialized field values (references into the hierarchy
        /// pointing at the clones); the clone is a root in the scene and wakes as Unity's does.</summary>
        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            map = map ?? new Dictionary<Object, Object>();
            GameObject clone = CloneObjects(original, null, map);
            clone.name = original.name + "(Clone)";
            Transform ot = original.transform, ct = clone.transform;
            ct.localPosition = ot.position;
            ct.localRotation = ot.rotation;
            ct.localScale = ot.localScale;
            foreach (var pair in map)
                if (pair.Key is Component oc && !(oc is Transform))
                    CopyFields(oc, (Component)pair.Value, map);
            clone.Wake();
            return clone;
        }

        static GameObject CloneObjects(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name, parent, original.placeholder, false);
            clone.activeSelfField = original.activeSelfField;
            clone.tag = original.tag;
            clone.layer = original.layer;
            map[original] = clone;
            map[original.transform] = clone.transform;
            if (parent != null)
            {
                Transform ot = original.transform, ct = clone.transform;
                ct.localPosition = ot.localPosition;
                ct.localRotation = ot.localRotation;
                ct.localScale = ot.localScale;
            }
            foreach (Component c in original.components)
                if (!(c is Transform) && !c.destroyed)
                    map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children.ToArray())
                CloneObjects(child.gameObject, clone.transform, map);
            return clone;
        }

        /// <summary>Copies the fields Unity would serialize; the engine's own components copy all their state.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !IsSerialized(f)) continue;
                    object v = f.GetValue(from);
                    if (!engine && !CopyValue(f.FieldType, ref v, map)) continue;
                    f.SetValue(to, v);
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        /// <summary>Maps a serialized value for the clone; false where Unity would not serialize the type.</summary>
        static bool CopyValue(Type type, ref object v, Dictionary<Object, Object> map)
        {
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            // A null value stays null in the clone here. Unity's serializer gives a null
            // serialized array, list or Serializable class field an empty array or list or a new
            // instance.
            if (v == null || type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped)) v = mapped;
                return true;
            }
            if (type.IsArray)
            {
                var src = (Array)v;
                Type et = type.GetElementType();
                var dst = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e = src.GetValue(i);
                    if (CopyValue(et, ref e, map)) dst.SetValue(e, i);
                }
                v = dst;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                var dst = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                {
                    object e = item;
                    if (CopyValue(et, ref e, map)) dst.Add(e);
                }
                v = dst;
                return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false)) return false;
            object copy = Activator.CreateInstance(v.GetType(), true);
            foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!IsSerialized(f)) continue;
                object fv = f.GetValue(v);
                if (CopyValue(f.FieldType, ref fv, map)) f.SetValue(copy, fv);
            }
            v = copy;
            return true;
        }
    }
}
