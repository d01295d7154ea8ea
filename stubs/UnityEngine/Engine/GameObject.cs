// Stands for UnityEngine.GameObject: a node of the scene tree in memory holding its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_template;      // a prefab loaded from Resources: not in the scene
        int m_layer;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool template)
        {
            this.name = name;
            m_template = template;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!template) PlayerLoop.AddRoot(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return !m_destroyed && InScene && ActiveInTree; } }
        public bool isStatic { get; set; }
        /// <summary>
        /// The layer takes any int here, unlike Unity, which rejects values outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer { get { return m_layer; } set { m_layer = value; } }
        /// <summary>
        /// Any string is stored as the tag here, unlike Unity, which throws when the tag is not
        /// defined in the tag manager.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        public bool CompareTag(string tag) { return m_tag == tag; }

        internal bool ActiveInTree
        {
            get
            {
                for (var t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }
        internal bool InScene { get { return !m_transform.root.m_gameObject.m_template; } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            if (!value && was) DeactivateTree();
            m_activeSelf = value;
            if (value && !was) ActivateTree();
        }

        /// <summary>Runs Awake/OnEnable on the components of this tree that just became active in the scene.</summary>
        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            var gos = m_transform.SelfAndDescendants(true).ToList();
            foreach (var go in gos)
                foreach (var c in go.m_components.ToArray())
                    if (go.activeInHierarchy) c.OnBecameActive();
        }

        internal void DeactivateTree()
        {
            var gos = m_transform.SelfAndDescendants(true).ToList();
            foreach (var go in gos)
                foreach (var c in go.m_components.ToArray())
                    c.OnBecameInactive();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a concrete Component");
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && GetComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(m_transform)) return m_transform;
                return ReplaceTransform(type);
            }
            var c = Component.Create(type, this);
            m_components.Add(c);
            if (activeInHierarchy) c.OnBecameActive();
            return c;
        }

        Transform ReplaceTransform(Type type)
        {
            var old = m_transform;
            var t = (Transform)Component.Create(type, this);
            t.CopyFrom(old);
            m_components[m_components.IndexOfRef(old)] = t;
            m_transform = t;
            return t;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_components)
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return m_components.Where(c => !c.m_destroyed && c is T).Cast<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var res = new List<Component>();
            foreach (var go in m_transform.SelfAndDescendants(includeInactive))
                foreach (var c in go.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) res.Add(c);
            return res.ToArray();
        }

        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.ActiveInTree) continue;
                var c = t.m_gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        // ---- messages ----
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in m_components.ToArray())
                if (c is MonoBehaviour && !c.m_destroyed) any |= c.CallMessage(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----
        /// <summary>Finds an active object by name, or by path ("a/b/c") from a root.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string path = name.TrimStart('/');
            foreach (var root in PlayerLoop.Roots.ToList())
            {
                if (!root.activeInHierarchy) continue;
                if (path.Contains("/"))
                {
                    int i = path.IndexOf('/');
                    if (root.name == path.Substring(0, i))
                    {
                        var t = root.transform.Find(path.Substring(i + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                    if (rooted) continue;
                    foreach (var go in root.transform.SelfAndDescendants(false))
                    {
                        var t = go.transform.Find(path);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                }
                else
                {
                    foreach (var go in root.transform.SelfAndDescendants(false))
                        if (go.name == path) return go;
                }
            }
            return null;
        }

        // ---- destroy ----
        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (activeInHierarchy) DeactivateTree();
            foreach (var go in m_transform.SelfAndDescendants(true).Reverse().ToList())
            {
                foreach (var c in go.m_components.ToArray()) c.DestroyComponentNow(true);
                go.m_destroyed = true;
            }
            if (m_transform.m_parent != null) m_transform.m_parent.m_children.RemoveRef(m_transform);
            m_transform.m_parent = null;
            PlayerLoop.RemoveRoot(this);
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
