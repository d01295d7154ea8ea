// Stands for what a Unity scene or prefab holds and a text layout does not: the references from a script's fields
// to the nodes beside it (tools helper). A GameObject, Transform or component field of a script in a layout
// (public or [SerializeField]) left empty is bound to the node named like the field: in the script's own subtree
// first, else anywhere in the layout. The player builds a scene from the layout "scenes/<class>" when there is
// one; a field no node fills gets the prefab "scenes/<class>/<field>" (the item prefabs a scene points at).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Resources
    {
        internal static void BindFields(GameObject root)
        {
            foreach (var go in root.transform.SelfAndDescendants(true).ToList())
                foreach (var c in go.GetComponents<MonoBehaviour>())
                    foreach (var f in SceneFields(c.GetType()))
                    {
                        if (f.GetValue(c) is Object o && o) continue;
                        var node = FindNode(go, f.Name) ?? FindNode(root, f.Name);
                        if (node != null) f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)node : node.GetComponent(f.FieldType));
                    }
        }

        internal static FieldInfo[] SceneFields(Type type)
        {
            const BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var fields = new System.Collections.Generic.List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                fields.AddRange(t.GetFields(bf).Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))));
            return fields.ToArray();
        }

        static GameObject FindNode(GameObject under, string name)
        {
            return under.transform.SelfAndDescendants(true).FirstOrDefault(g => g != under && g.name == name);
        }
    }

    public partial class PlayerHost
    {
        /// <summary>The scene of the class from its layout "scenes/<class>" (inactive, its nodes bound), or null.</summary>
        static GameObject SceneLayout(Type type)
        {
            var prefab = Resources.Load<GameObject>("scenes/" + type.Name);
            if (prefab == null) return null;
            bool active = prefab.m_activeSelf;
            prefab.m_activeSelf = false;
            var go = Object.Instantiate(prefab);
            prefab.m_activeSelf = active;
            go.name = type.Name;
            return go;
        }

        /// <summary>Binds the scene's fields to its nodes, else to the prefabs "scenes/<class>/<field>".</summary>
        static void BindScene(GameObject go, MonoBehaviour script)
        {
            Resources.BindFields(go);
            foreach (var f in Resources.SceneFields(script.GetType()))
            {
                if (f.GetValue(script) is Object o && o) continue;
                var prefab = Resources.Load<GameObject>("scenes/" + script.GetType().Name + "/" + f.Name);
                if (prefab != null) f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)prefab : prefab.GetComponent(f.FieldType));
            }
        }
    }
}
