// Stand-in for Unity's engine: GameObject, Component and Behaviour: components, activation, messages, lookup by
// path and tag, and the placeholder rules for missing prefabs (see Resources.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        /// <summary>Stands for missing art or a missing prefab (see Resources).</summary>
        internal bool placeholder;
        /// <summary>Loaded from Resources: not in the scene, never woken.</summary>
        internal bool isAsset;
        readonly Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null, false, false) { }

        internal GameObject(string name, Transform parent, bool placeholder, bool asset)
        {
            this.name = name;
            this.placeholder = placeholder;
            isAsset = asset;
            m_transform = (Transform)Attach(new Transform());
            if (parent != null)
            {
                m_transform.m_parent = parent;
                parent.children.Add(m_transform);
            }
            else if (!asset) EngineHost.roots.Add(m_transform);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        internal string tag = "Untagged";
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && !destroyed && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool before = activeInHierarchy;
            activeSelfField = value;
            if (before != activeInHierarchy) HierarchyActivation(!before);
        }

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform child in m_transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        /// <summary>This object's activeInHierarchy just became nowActive: wake or put to sleep its behaviours and
        /// those of the children that follow it.</summary>
        internal void HierarchyActivation(bool nowActive)
        {
            if (isAsset) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    if (nowActive) mb.Activate();
                    else mb.Deactivate();
                }
            foreach (Transform child in m_transform.children.ToArray())
                if (child.gameObject.activeSelfField) child.gameObject.HierarchyActivation(nowActive);
        }

        /// <summary>Wakes a new hierarchy (a clone, a loaded prefab) when it is active.</summary>
        internal void Wake()
        {
            if (activeInHierarchy) HierarchyActivation(true);
        }

        public T AddComponent<T>() where T : Component { return (T)Add(typeof(T), false); }

        /// <summary>Adds the component whose class has that name in any loaded assembly.</summary>
        public Component AddComponent(string className)
        {
            Type t = EngineHost.FindType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: script '" + className + "' not found");
                return null;
            }
            return Add(t, false);
        }

        internal Component Add(Type type, bool byEngine)
        {
            if (type == typeof(Transform)) return m_transform;
            // Only the first type named by each RequireComponent is added, while Unity's attribute
            // can name up to three types and adds every one that is missing.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && Lookup(rc.m_Type0) == null) Add(rc.m_Type0, byEngine);
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (byEngine && placeholder) Resources.FillSerializedFields(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !isAsset) mb.Activate();
            return c;
        }

        internal Component Attach(Component c)
        {
            c.m_gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset) EngineHost.behaviours.Add(mb);
            return c;
        }

        internal Component Lookup(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>The component of that type; on a placeholder, a new one when there is none.</summary>
        internal Component GetComponent(Type type)
        {
            Component c = Lookup(type);
            // On a placeholder a missing concrete component is created and returned, while Unity's
            // GetComponent returns null.
            if (c == null && placeholder && !type.IsAbstract) c = Add(type, true);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            if (!placeholder) return null;
            // On a placeholder, a type of that name found in a loaded assembly is created and
            // returned, while Unity returns null when the object has no such component.
            Type t = EngineHost.FindType(type);
            return t == null ? null : GetComponent(t);
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = FindInChildren<T>(this);
            // On a placeholder a missing component is added to the object itself, while Unity's
            // GetComponentInChildren returns null.
            if (found == null && placeholder && !typeof(T).IsAbstract) found = (T)Add(typeof(T), true);
            return found;
        }

        static T FindInChildren<T>(GameObject go) where T : Component
        {
            if (!go.activeInHierarchy && !go.isAsset) return null;
            if (go.Lookup(typeof(T)) is T c) return c;
            foreach (Transform child in go.m_transform.children)
                if (FindInChildren<T>(child.gameObject) is T d) return d;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            var list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list) where T : Component
        {
            if (!includeInactive && !go.activeInHierarchy && !go.isAsset) return;
            foreach (Component c in go.components)
                if (!c.destroyed && c is T t) list.Add(t);
            foreach (Transform child in go.m_transform.children)
                CollectInChildren(child.gameObject, includeInactive, list);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls the method of that name (with the value if it takes one) on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            int received = 0;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.Receive(methodName, value)) received++;
            if (received == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a path from the roots ("A/B/C").</summary>
        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') < 0)
            {
                foreach (Transform root in EngineHost.roots.ToArray())
                    if (FindByName(root, name) is GameObject g) return g;
                return null;
            }
            string path = name.TrimStart('/');
            int cut = path.IndexOf('/');
            string first = path.Substring(0, cut), rest = path.Substring(cut + 1);
            foreach (Transform root in EngineHost.roots.ToArray())
            {
                if (root.name != first || !root.gameObject.activeInHierarchy) continue;
                Transform t = root.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        static GameObject FindByName(Transform t, string name)
        {
            if (!t.gameObject.activeInHierarchy) return null;
            if (t.name == name) return t.gameObject;
            foreach (Transform child in t.children)
                if (FindByName(child, name) is GameObject g) return g;
            return null;
        }

        /// <summary>
        /// There is no list of defined tags, so an unknown tag gives null in this stub, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (Transform root in EngineHost.roots.ToArray())
                if (FindByTag(root, tag) is GameObject g) return g;
            return null;
        }

        static GameObject FindByTag(Transform t, string tag)
        {
            if (!t.gameObject.activeInHierarchy) return null;
            if (t.gameObject.tag == tag) return t.gameObject;
            foreach (Transform child in t.children)
                if (FindByTag(child, tag) is GameObject g) return g;
            return null;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Finish();
            c.destroyed = true;
            components.Remove(c);
        }

        /// <summary>Destroys this object and its children now: OnDisable and OnDestroy, then out of the hierarchy.</summary>
        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in m_transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Finish();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            m_transform.Detach();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

        public Animation animation { get { return m_gameObject.animation; } }
        public Collider collider { get { return m_gameObject.collider; } }
        public Camera camera { get { return m_gameObject.camera; } }

        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb && m_gameObject != null && m_gameObject.activeInHierarchy && !m_gameObject.isAsset)
                {
                    if (value) mb.Activate();
                    else mb.Deactivate(false);
                }
            }
        }
    }
}
