// The core of the Unity player stand-in (stubs/Player is a thin shell around it; tests drive it in-process):
// makes a scene of one GameObject with a MonoBehaviour found by class name (public GameObject/Transform
// fields get blank GameObjects named after the field, children of that object), and runs the typed commands
// `tree`, `click <path>`, `type <path> <text>`, `wait <frames>`, `quit`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public partial class PlayerHost
    {
        /// <summary>When true, each frame of `wait` also takes its 1/60 s of wall time (the player; tests with a server).</summary>
        public bool Realtime { get; set; }
        /// <summary>The class the player was started with (the scene loaded by SceneManager without a class of its own name gets it).</summary>
        public string StartClass { get; private set; }
        /// <summary>The GameObject holding the started script.</summary>
        public GameObject SceneRoot { get; private set; }
        public MonoBehaviour Script { get; private set; }

        /// <summary>A MonoBehaviour class by name or full name: Assembly-CSharp first, then every loaded assembly.</summary>
        public static Type FindScript(string className)
        {
            var asms = new List<Assembly>();
            try { asms.Add(Assembly.Load("Assembly-CSharp")); } catch (Exception) { }
            asms.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => !asms.Contains(a)));
            foreach (var a in asms)
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var t = types.FirstOrDefault(x => (x.FullName == className || x.Name == className) && typeof(MonoBehaviour).IsAssignableFrom(x) && !x.IsAbstract);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>Builds the scene for the class; later SceneManager.LoadScene(name) builds the scene again with the class
        /// named like the scene, or else this one. The calling thread becomes the main thread: its async continuations
        /// come back in the frame loop.</summary>
        public void Start(string className)
        {
            var type = FindScript(className);
            if (type == null) throw new ArgumentException("No MonoBehaviour class named " + className);
            StartClass = className;
            PlayerLoop.InstallSyncContext();
            PlayerLoop.SceneLoader = sceneName => BuildScene(FindScript(sceneName) ?? FindScript(StartClass));
            BuildScene(type);
        }

        void BuildScene(Type type)
        {
            var go = SceneLayout(type) ?? new GameObject(type.Name);
            go.SetActive(false);
            var script = (MonoBehaviour)go.AddComponent(type);
            BindScene(go, script);
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(script) is Object o && o) continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(script, NewChild(go, f.Name));
                else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(RectTransform))
                    f.SetValue(script, NewChild(go, f.Name).AddComponent(f.FieldType));
            }
            SceneRoot = go;
            Script = script;
            go.SetActive(true);
        }

        static GameObject NewChild(GameObject parent, string name)
        {
            var c = new GameObject(name);
            c.transform.SetParent(parent.transform, false);
            return c;
        }

        /// <summary>Runs one command line and returns what it prints (empty for none).</summary>
        public string Execute(string command)
        {
            var line = (command ?? "").Trim();
            if (line.Length == 0) return "";
            int sp = line.IndexOf(' ');
            string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (verb)
            {
                case "tree": return Tree();
                case "click": return Click(rest);
                case "type":
                    {
                        int s2 = rest.IndexOf(' ');
                        return Type(s2 < 0 ? rest : rest.Substring(0, s2), s2 < 0 ? "" : rest.Substring(s2 + 1));
                    }
                case "wait":
                    {
                        if (!int.TryParse(rest, out int n) || n < 0) return "wait: a number of frames";
                        Wait(n);
                        return "";
                    }
                case "quit": Application.Quit(); return "";
                default: return "unknown command: " + verb;
            }
        }

        public void Wait(int frames)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++)
            {
                PlayerLoop.RunFrame();
                if (Realtime)
                {
                    int due = (int)((i + 1) * PlayerLoop.DefaultDeltaTime * 1000) - (int)sw.ElapsedMilliseconds;
                    if (due > 0) Thread.Sleep(due);
                }
            }
        }

        /// <summary>The active objects, two spaces a level; an object with a text (a label) shows it after a colon.</summary>
        public string Tree()
        {
            var sb = new StringBuilder();
            foreach (var r in PlayerLoop.Roots.ToArray()) if (r.activeInHierarchy) Tree(sb, r.transform, 0);
            return sb.ToString().TrimEnd('\n');
        }
        static void Tree(StringBuilder sb, Transform t, int depth)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            var text = TextOf(t.gameObject);
            if (text != null) sb.Append(": ").Append(text.Replace("\r", "").Replace("\n", "\\n"));
            sb.Append('\n');
            foreach (Transform c in t) if (c.gameObject.activeSelf) Tree(sb, c, depth + 1);
        }
        /// <summary>The text of the first enabled component on the object with a readable string property "text".</summary>
        public static string TextOf(GameObject go)
        {
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                var p = c.GetType().GetProperty("text", BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.PropertyType == typeof(string) && p.CanRead) return (string)p.GetValue(c) ?? "";
            }
            return null;
        }

        /// <summary>An object by a path of names: from a scene root, else starting at any object; active objects first.</summary>
        public static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var parts = path.Trim('/').Split('/');
            GameObject inactive = null;
            foreach (var pass in new[] { true, false })
                foreach (var r in PlayerLoop.Roots.ToArray())
                    foreach (var go in r.transform.SelfAndDescendants(true))
                    {
                        if (pass && go.transform.parent != null) continue;
                        if (go.name != parts[0]) continue;
                        foreach (var hit in Match(go.transform, parts, 1))
                        {
                            if (hit.activeInHierarchy) return hit;
                            if (inactive == null) inactive = hit;
                        }
                    }
            return inactive;
        }
        static IEnumerable<GameObject> Match(Transform t, string[] parts, int i)
        {
            if (i == parts.Length) { yield return t.gameObject; yield break; }
            foreach (Transform c in t)
                if (c.name == parts[i])
                    foreach (var g in Match(c, parts, i + 1)) yield return g;
        }

        /// <summary>A click as the game's UI gets it: the NGUI click (UIEventListener.Click(), or another script's public
        /// Click(), which send OnPress/OnClick to the object's scripts; else the OnClick message itself).</summary>
        public string Click(string path)
        {
            var go = Find(path);
            if (go == null) return "no object " + path;
            if (!go.activeInHierarchy) return "inactive " + path;
            bool any = false;
            var scripts = go.GetComponents<MonoBehaviour>().Where(c => c && c.isActiveAndEnabled).ToList();
            MethodInfo click = null;
            MonoBehaviour target = null;
            foreach (var c in scripts.OrderBy(c => c.GetType().Name == "UIEventListener" ? 0 : 1))
            {
                click = c.GetType().GetMethod("Click", BindingFlags.Instance | BindingFlags.Public, null, System.Type.EmptyTypes, null);
                if (click != null) { target = c; break; }
            }
            if (click != null)
            {
                any = true;
                try { click.Invoke(target, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            else if (scripts.Any(c => Component.FindMethod(c.GetType(), "OnClick") != null))
            {
                any = true;
                go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
            return any ? "" : "nothing to click on " + path;
        }

        /// <summary>Sets the text of an input on the object (its "value", else its "text"), then submits it
        /// (its Submit(), else its onEndEdit/onSubmit event with the text).</summary>
        public string Type(string path, string text)
        {
            var go = Find(path);
            if (go == null) return "no object " + path;
            const BindingFlags pub = BindingFlags.Instance | BindingFlags.Public;
            foreach (var c in go.GetComponents<MonoBehaviour>())
            {
                var t = c.GetType();
                var p = t.GetProperty("value", pub);
                if (p == null || p.PropertyType != typeof(string) || !p.CanWrite) p = t.GetProperty("text", pub);
                if (p == null || p.PropertyType != typeof(string) || !p.CanWrite) continue;
                if (t.Name == "Text" || (t.Name == "UILabel")) continue;
                try
                {
                    p.SetValue(c, text);
                    var submit = t.GetMethod("Submit", pub, null, System.Type.EmptyTypes, null);
                    if (submit != null) { submit.Invoke(c, null); return ""; }
                    foreach (var name in new[] { "onEndEdit", "onSubmit" })
                    {
                        object ev = t.GetProperty(name, pub)?.GetValue(c) ?? t.GetField(name, pub)?.GetValue(c);
                        var inv = ev?.GetType().GetMethod("Invoke", new[] { typeof(string) });
                        if (inv != null) { inv.Invoke(ev, new object[] { text }); return ""; }
                    }
                }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return "";
            }
            return "no input on " + path;
        }
    }
}
