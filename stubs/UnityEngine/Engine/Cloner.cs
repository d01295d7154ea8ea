// Part of the UnityEngine stand-in: the copy behind Object.Instantiate. A tree is copied with its components;
// fields are copied (lists, arrays, dictionaries and [Serializable] objects as new copies), references to
// objects inside the copied tree point at their copies, delegates, UnityEvents and [NonSerialized] fields keep
// the values the new component was constructed with.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        internal static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CreateNode(src, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            PlayerLoop.AddRoot(root);
            return root;
        }

        static GameObject CreateNode(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            // The copy keeps the source's name as it is, whereas Unity's Instantiate appends
            // "(Clone)" to it.
            var go = new GameObject(src.name, true);
            go.m_template = false;
            go.m_activeSelf = src.m_activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            map[src] = go;
            if (src.m_transform.GetType() != typeof(Transform))
            {
                var t = (Transform)Component.Create(src.m_transform.GetType(), go);
                go.m_components[0] = t;
                go.m_transform = t;
            }
            var tr = go.m_transform;
            tr.localPosition = src.m_transform.localPosition;
            tr.localRotation = src.m_transform.localRotation;
            tr.localScale = src.m_transform.localScale;
            map[src.m_transform] = tr;
            pairs.Add(new KeyValuePair<Component, Component>(src.m_transform, tr));
            foreach (var c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var copy = Component.Create(c.GetType(), go);
                if (c is Behaviour b) ((Behaviour)copy).m_enabled = b.m_enabled;
                go.m_components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            if (parent != null) { tr.m_parent = parent; parent.m_children.Add(tr); }
            foreach (var child in src.m_transform.m_children.ToArray())
                if (!child.m_gameObject.m_destroyed) CreateNode(child.m_gameObject, tr, map, pairs);
            return go;
        }

        static List<FieldInfo> CopiedFields(Type type)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(type, out var list)) return list;
                list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                    {
                        if (t == typeof(Transform)) continue;
                        // Private fields, including auto-property backing fields, are copied here
                        // unless they are marked [NonSerialized]. Unity copies only public fields
                        // and fields marked [SerializeField].
                        if (f.IsNotSerialized || f.IsLiteral) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        // UnityEvent fields keep the value the new component was constructed with,
                        // whereas Unity copies their persistent listeners.
                        if (f.FieldType.Name.StartsWith("UnityEvent")) continue;
                        list.Add(f);
                    }
                s_fields[type] = list;
                return list;
            }
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in CopiedFields(src.GetType()))
                f.SetValue(dst, CloneValue(f.GetValue(src), map));
        }

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : uo;
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType || v is Type || v is Delegate) return v;
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array arr)
            {
                var copy = (Array)arr.Clone();
                map[v] = copy;
                if (arr.Rank == 1)
                    for (int i = 0; i < arr.Length; i++) copy.SetValue(CloneValue(arr.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                map[v] = list;
                foreach (var e in (IList)v) list.Add(CloneValue(e, map));
                return list;
            }
            // Dictionaries are copied here even though Unity does not serialize them, so in Unity
            // a clone's dictionary field keeps the value its constructor or initializer gives.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var dict = (IDictionary)Activator.CreateInstance(type);
                map[v] = dict;
                foreach (DictionaryEntry e in (IDictionary)v) dict[CloneValue(e.Key, map)] = CloneValue(e.Value, map);
                return dict;
            }
            if (type.IsSerializable && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && !type.Name.StartsWith("UnityEvent"))
            {
                var copy = Activator.CreateInstance(type, true);
                map[v] = copy;
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                        if (!f.IsNotSerialized && !f.IsLiteral && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            f.SetValue(copy, CloneValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }
}
