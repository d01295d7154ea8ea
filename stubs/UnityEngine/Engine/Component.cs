// Stands for UnityEngine.Component / Behaviour / MonoBehaviour: components of a GameObject, and the
// script lifecycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) called by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Component : Object
    {
        [ThreadStatic] static GameObject s_creating;
        internal GameObject m_gameObject;
        internal bool m_awakened, m_started, m_enabledCalled;

        public Component() { m_gameObject = s_creating; }

        internal static Component Create(Type type, GameObject go)
        {
            var prev = s_creating;
            s_creating = go;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.m_gameObject = go;
                return c;
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { s_creating = prev; }
        }

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject?.m_transform; } }
        public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

        // ---- lifecycle plumbing ----
        internal virtual bool IsEnabledForCallbacks { get { return true; } }

        internal void OnBecameActive()
        {
            if (m_destroyed) return;
            if (!m_awakened)
            {
                m_awakened = true;
                if (this is MonoBehaviour || HasFrameMethods(GetType())) PlayerLoop.Register(this);
                Call("Awake");
                if (m_destroyed || !m_gameObject.activeInHierarchy) return;
            }
            if (IsEnabledForCallbacks && !m_enabledCalled)
            {
                m_enabledCalled = true;
                Call("OnEnable");
            }
        }

        internal void OnBecameInactive()
        {
            if (m_enabledCalled)
            {
                m_enabledCalled = false;
                Call("OnDisable");
            }
            if (this is MonoBehaviour mb) PlayerLoop.StopCoroutinesOf(mb);
        }

        internal void DestroyComponentNow(bool withGameObject)
        {
            if (m_destroyed) return;
            if (this is Transform && !withGameObject) return;
            if (!withGameObject && m_enabledCalled) { m_enabledCalled = false; Call("OnDisable"); }
            if (m_awakened) Call("OnDestroy");
            m_destroyed = true;
            if (this is MonoBehaviour mb) { PlayerLoop.StopCoroutinesOf(mb); mb.CancelInvoke(); }
            PlayerLoop.Unregister(this);
            if (!withGameObject) m_gameObject.m_components.RemoveRef(this);
        }

        internal override void DestroyNow()
        {
            if (this is Transform) { m_gameObject.DestroyNow(); return; }
            DestroyComponentNow(false);
        }

        /// <summary>True for engine components that run in the frame loop themselves (VideoPlayer, ...).</summary>
        static bool HasFrameMethods(Type t)
        {
            return FindMethod(t, "Start") != null || FindMethod(t, "Update") != null || FindMethod(t, "LateUpdate") != null || FindMethod(t, "FixedUpdate") != null;
        }

        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int argc = 0)
        {
            var key = (type, argc == 0 ? name : name + "/" + argc);
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out var m)) return m;
                for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                {
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
                    if (m != null) break;
                }
                s_methods[key] = m;
                return m;
            }
        }

        /// <summary>Calls a lifecycle message (e.g. "Update") if the script defines it; errors are logged, as Unity does.</summary>
        internal bool Call(string message)
        {
            var m = FindMethod(GetType(), message);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(this, null);
                // Any message that returns an IEnumerator is started as a coroutine in this stub.
                // In Unity only some messages, such as Start, may be coroutines, and messages like
                // Awake or Update are not run as coroutines.
                if (r is IEnumerator e && this is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal bool CallMessage(string message, object arg)
        {
            var m = FindMethod(GetType(), message, 1);
            object[] args = null;
            if (m != null) args = new[] { arg };
            else { m = FindMethod(GetType(), message, 0); if (m == null) return false; }
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
    }

    public partial class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_gameObject == null || !m_gameObject.activeInHierarchy || !m_awakened) return;
                if (value && !m_enabledCalled) { m_enabledCalled = true; Call("OnEnable"); }
                else if (!value && m_enabledCalled) { m_enabledCalled = false; Call("OnDisable"); }
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
        internal override bool IsEnabledForCallbacks { get { return m_enabled; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_gameObject == null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
        public void CancelInvoke() { PlayerLoop.CancelInvoke(this, null); }
    }
}

namespace UnityEngine
{
    public partial class Component
    {
        internal static MethodInfo FindMethodOn(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }
    }
}
