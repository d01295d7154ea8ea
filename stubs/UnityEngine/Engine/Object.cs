// Stands for UnityEngine.Object: the base of all engine objects (name, Instantiate, Destroy,
// and Unity's rule that a destroyed object compares equal to null).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        static int s_nextId;
        readonly int m_instanceId = ++s_nextId;
        string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
        public int GetInstanceID() { return m_instanceId; }
        public override int GetHashCode() { return m_instanceId; }

        static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
        static bool Compare(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an && bn) return true;
            if (an || bn) return false;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) { return Compare(a, b); }
        public static bool operator !=(Object a, Object b) { return !Compare(a, b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            var o = other as Object;
            return (object)o != null && Compare(this, o);
        }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
        /// <summary>
        /// No overload here takes a position, rotation and parent together, and there is no
        /// non-generic Instantiate, both of which Unity provides.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, true, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var clone = Cloner.CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            var t = clone.transform;
            if (parent != null) t.SetParent(parent, worldSpace && pos == null);
            if (pos != null) t.position = pos.Value;
            if (rot != null) t.rotation = rot.Value;
            clone.ActivateTree();
            if (original is GameObject) return clone;
            return (Object)map[original];
        }

        /// <summary>Copy of a non-scene object (material, sprite, asset): a shallow member copy.</summary>
        protected virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            typeof(Object).GetField("m_instanceId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(c, ++s_nextId);
            return c;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored: any live object, asset or not, is destroyed here,
        /// whereas Unity refuses to destroy an asset unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { m_destroyed = true; }

        // ---- Find ----
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var res = new List<Object>();
            foreach (var root in PlayerLoop.Roots)
                foreach (var go in root.transform.SelfAndDescendants())
                {
                    if (!includeInactive && !go.activeInHierarchy) continue;
                    if (type.IsInstanceOfType(go)) res.Add(go);
                    foreach (var c in go.m_components)
                        if (type.IsInstanceOfType(c) && !c.m_destroyed && (includeInactive || !(c is Behaviour b) || b.enabled)) res.Add(c);
                }
            return res.ToArray();
        }
    }

    /// <summary>List operations by reference: Unity's equality makes all destroyed objects equal to each other.</summary>
    internal static class RefList
    {
        internal static int IndexOfRef<T>(this List<T> l, T item) where T : class { for (int i = 0; i < l.Count; i++) if (ReferenceEquals(l[i], item)) return i; return -1; }
        internal static bool RemoveRef<T>(this List<T> l, T item) where T : class { int i = l.IndexOfRef(item); if (i >= 0) l.RemoveAt(i); return i >= 0; }
        internal static bool ContainsRef<T>(this List<T> l, T item) where T : class { return l.IndexOfRef(item) >= 0; }
    }
}
