// Stands for UnityEngine.Resources and TextAsset. Resources are read from the folder "Resources" beside the
// running assembly (or $XXGAME_RESOURCES). A prefab is a text layout file (<path>.txt): one line a node,
// indented two spaces a level: the node's name, then its component type names, e.g.
//     fps
//       obj_label UILabel
//       obj_btn UISprite BoxCollider
// A name written "!name" makes the node inactive; a token "Type.member=value" after the components sets
// that member of that component (%20 for a space; an asset member, e.g. AudioSource.clip, gets the resource at
// that path). Other files (.txt .xml .json .bytes ...) load as TextAsset;
// sprites, textures, audio, materials etc. are missing art and load as blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static partial class Resources
    {
        /// <summary>
        /// Load normalizes the path and returns a live cached object keyed by type name and path;
        /// otherwise it calls LoadUncached. LoadUncached tries a .prefab or .txt layout for
        /// GameObject, component and Object requests, then the text extensions for TextAsset and
        /// Object, then a new ScriptableObject or the type's placeholder. BuildPrefab walks the
        /// layout lines with a stack holding the open node at each depth. It adds components found
        /// by FindComponentType and sets members through SetMember and Convert, which loads asset
        /// members by path. Only non-null results enter the cache, and a cached object that tests
        /// false is loaded again.
        /// </summary>
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static int s_typesAsmCount;
        static readonly string[] s_textExt = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt", ".md", ".proto" };

        /// <summary>The Resources folder: $XXGAME_RESOURCES, else "Resources" beside the running assembly.</summary>
        public static string RootFolder
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("XXGAME_RESOURCES");
                return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "Resources") : env;
            }
        }
        internal static void ClearCache() { lock (s_cache) s_cache.Clear(); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var type = systemTypeInstance ?? typeof(Object);
            path = path.Replace('\\', '/').Trim('/');
            string key = type.FullName + "|" + path;
            lock (s_cache)
                if (s_cache.TryGetValue(key, out var cached) && cached) return cached;
            var obj = LoadUncached(path, type);
            if (obj != null) lock (s_cache) s_cache[key] = obj;
            return obj;
        }

        static string FindFile(string path, IEnumerable<string> exts)
        {
            var basePath = Path.Combine(RootFolder, path);
            foreach (var e in exts) if (File.Exists(basePath + e)) return basePath + e;
            return null;
        }

        static Object LoadUncached(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            bool wantsGo = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (wantsGo || type == typeof(Object))
            {
                var file = FindFile(path, new[] { ".prefab", ".txt" });
                if (file != null)
                {
                    var lines = File.ReadAllLines(file, Encoding.UTF8);
                    GameObject go = null;
                    if (wantsGo || file.EndsWith(".prefab") || LooksLikeLayout(lines))
                        go = BuildPrefab(lines, name, path);
                    if (go != null)
                    {
                        if (type == typeof(GameObject) || type == typeof(Object)) return go;
                        return go.GetComponent(type);
                    }
                }
                if (wantsGo) return null;
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var file = FindFile(path, s_textExt.Concat(new[] { "" }));
                if (file != null && !Directory.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
                return null;
            }
            // A concrete Object type with a CreatePlaceholder or parameterless constructor gets a
            // fresh object whether or not a file exists at the path, while Unity's Resources.Load
            // returns null for a missing asset.
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
            // missing art: a blank placeholder of the asked type
            var ph = Placeholder(type);
            if (ph != null) ph.name = name;
            return ph;
        }

        internal static Object Placeholder(Type type)
        {
            var make = type.GetMethod("CreatePlaceholder", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (make != null) return (Object)make.Invoke(null, null);
            try { return (Object)Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return null; }
        }

        static bool LooksLikeLayout(string[] lines)
        {
            var content = lines.Where(l => l.Trim().Length > 0).ToList();
            if (content.Count == 0 || content[0].StartsWith(" ")) return false;
            int prev = 0;
            foreach (var l in content)
            {
                int ind = l.Length - l.TrimStart(' ').Length;
                if (ind % 2 != 0 || ind / 2 > prev + 1) return false;
                prev = ind / 2;
                var tokens = l.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var tok in tokens.Skip(1))
                    if (!tok.Contains("=") && FindComponentType(tok) == null) return false;
            }
            return true;
        }

        /// <summary>Builds the inactive-in-scene template of a layout file (not in the scene; Instantiate makes live copies).</summary>
        internal static GameObject BuildPrefab(string[] lines, string name, string path)
        {
            var stack = new List<GameObject>();
            GameObject root = null;
            foreach (var raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                var tokens = raw.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string nodeName = tokens[0];
                bool inactive = nodeName.StartsWith("!");
                if (inactive) nodeName = nodeName.Substring(1);
                nodeName = Uri.UnescapeDataString(nodeName);
                var go = new GameObject(nodeName, true);
                if (depth == 0)
                {
                    if (root != null) { Debug.LogError("Prefab " + path + ": more than one root"); break; }
                    root = go;
                }
                else
                {
                    // A line indented more than one level past its parent is clamped to become
                    // that parent's child. For example, depth 3 after a root and one child (stack
                    // of 2) becomes depth 2, under the child.
                    if (depth > stack.Count) depth = stack.Count;
                    go.transform.SetParent(stack[depth - 1].transform, false);
                }
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                foreach (var tok in tokens.Skip(1))
                {
                    int eq = tok.IndexOf('=');
                    if (eq > 0) { SetMember(go, tok.Substring(0, eq), Uri.UnescapeDataString(tok.Substring(eq + 1)), path); continue; }
                    var t = FindComponentType(tok);
                    if (t == null) { Debug.LogWarning("Prefab " + path + ": no component type " + tok); continue; }
                    if (go.GetComponent(t) == null || !typeof(Transform).IsAssignableFrom(t)) go.AddComponent(t);
                }
                if (inactive) go.m_activeSelf = false;
            }
            if (root != null) { root.name = name; BindFields(root); }
            return root;
        }

        static void SetMember(GameObject go, string spec, string value, string path)
        {
            int dot = spec.LastIndexOf('.');
            var comp = dot > 0 ? go.GetComponent(spec.Substring(0, dot)) : null;
            object target = (object)comp ?? (dot > 0 ? null : go);
            string member = spec.Substring(dot + 1);
            if (target == null) { Debug.LogWarning("Prefab " + path + ": no component for " + spec); return; }
            const BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var p = target.GetType().GetProperty(member, bf);
            if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
            var f = target.GetType().GetField(member, bf);
            if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
            Debug.LogWarning("Prefab " + path + ": no member " + spec);
        }

        static object Convert(string value, Type t)
        {
            if (t == typeof(string)) return value;
            if (t.IsEnum) return Enum.Parse(t, value, true);
            if (typeof(Object).IsAssignableFrom(t)) return Load(value, t);
            if (t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Color) || t == typeof(Color32))
            {
                var n = value.Trim('(', ')').Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                if (t == typeof(Color32)) return new Color32((byte)n[0], (byte)n[1], (byte)n[2], (byte)(n.Length > 3 ? n[3] : 255));
                if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            }
            return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>A Component type by full or simple name, from every loaded assembly.</summary>
        public static Type FindComponentType(string name)
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            lock (s_types)
            {
                // Cached misses (null entries) are dropped whenever the count of loaded assemblies
                // changes, so a type from a newly loaded assembly can still be found; found types
                // stay cached.
                if (s_typesAsmCount != asms.Length) { foreach (var k in s_types.Where(kv => kv.Value == null).Select(kv => kv.Key).ToList()) s_types.Remove(k); s_typesAsmCount = asms.Length; }
                if (s_types.TryGetValue(name, out var known)) return known;
            }
            Type found = null;
            foreach (var asm in asms)
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (var t in types)
                {
                    if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
                    if (t.FullName == name) { found = t; break; }
                    if (t.Name == name && (found == null || found.Assembly == typeof(Object).Assembly)) found = t;
                }
                if (found != null && found.FullName == name) break;
            }
            lock (s_types) s_types[name] = found;
            return found;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(RootFolder, path ?? "");
            if (!Directory.Exists(dir)) { var one = Load(path, systemTypeInstance); return one != null ? new[] { one } : new Object[0]; }
            var res = new List<Object>();
            foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                var rel = Path.GetRelativePath(RootFolder, f).Replace('\\', '/');
                var noExt = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                var o = Load(noExt, systemTypeInstance);
                if (o != null) res.Add(o);
            }
            return res.ToArray();
        }
    }

    public partial class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text
        {
            get
            {
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public partial class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            var m = Component.FindMethodOn(type, "Awake"); if (m != null) m.Invoke(so, null);
            m = Component.FindMethodOn(type, "OnEnable"); if (m != null) m.Invoke(so, null);
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
