// The core of the Unity player stand-in (stubs/Player is a thin shell around it; tests drive it in-process):
// makes a scene of one GameObject with a MonoBehaviour found by class name (public GameObject/Transform
// fields get blank GameObjects named after the field, children of that object), and runs the typed commands
// `tree`, `click <path>`, `type <path> <text>`, `press <path> [<x> <y> [<frames>]]`, `slide <path> <value>`,
// `drag <path> <onto path>`, `pinch <from> <to> [<frames>]`, `wait <frames>`, `quit`. A path's name may say
// which of same-named siblings it means, counted from 1: `item(Clone)[2]`; `tree` shows that number where names repeat.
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
            var script = (MonoBehaviour)(go.GetComponent(type) ?? go.AddComponent(type));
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
                case "press":
                    {
                        var a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        float x = 0, y = 0;
                        int hold = 1;
                        if (a.Length == 0 || a.Length == 2 || a.Length > 4 || (a.Length > 1 && !(float.TryParse(a[1], out x) && float.TryParse(a[2], out y)))
                            || (a.Length == 4 && (!int.TryParse(a[3], out hold) || hold < 1)))
                            return "press: <path> [<x> <y> [<frames held>]]";
                        return Press(a[0], new Vector2(x, y), hold);
                    }
                case "slide":
                    {
                        var a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (a.Length != 2 || !float.TryParse(a[1], out float v)) return "slide: <path> <value 0..1>";
                        return Slide(a[0], v);
                    }
                case "drag":
                    {
                        var a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (a.Length != 2) return "drag: <path> <onto path>";
                        return Drag(a[0], a[1]);
                    }
                case "pinch":
                    {
                        var a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        int frames = 10;
                        if (a.Length < 2 || a.Length > 3 || !float.TryParse(a[0], out float from) || !float.TryParse(a[1], out float to)
                            || (a.Length == 3 && (!int.TryParse(a[2], out frames) || frames < 1)))
                            return "pinch: <from> <to> [<frames>] (the fingers' distance in pixels)";
                        Pinch(from, to, frames);
                        return "";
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

        /// <summary>The active objects, two spaces a level, `[n]` after a name that siblings share; an object with a text
        /// (a label, an input) shows it after a colon; a uGUI graphic's mesh shows each vertex's height and colour.</summary>
        public string Tree()
        {
            var sb = new StringBuilder();
            foreach (var r in PlayerLoop.Roots.ToArray()) if (r.activeInHierarchy) Tree(sb, r.transform, 0);
            return sb.ToString().TrimEnd('\n');
        }
        static void Tree(StringBuilder sb, Transform t, int depth)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            int index = NameIndex(t, out int same);
            if (same > 1) sb.Append('[').Append(index).Append(']');
            var text = TextOf(t.gameObject);
            if (text != null) sb.Append(": ").Append(text.Replace("\r", "").Replace("\n", "\\n"));
            var mesh = t.GetComponent<CanvasRenderer>()?.mesh;
            if (mesh != null) sb.Append(mesh.vertices.Length == 0 ? " (no vertices)"
                : " (vertices: " + string.Join(", ", mesh.vertices.Select((v, i) => v.y + " " + mesh.colors32[i])) + ")");
            sb.Append('\n');
            foreach (Transform c in t) if (c.gameObject.activeSelf) Tree(sb, c, depth + 1);
        }
        /// <summary>The text of the first enabled component on the object with a readable string property "text"
        /// (a label), else "value" (an input's or a list's).</summary>
        public static string TextOf(GameObject go)
        {
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                var p = c.GetType().GetProperty("text", BindingFlags.Instance | BindingFlags.Public);
                if (p == null || p.PropertyType != typeof(string)) p = c.GetType().GetProperty("value", BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.PropertyType == typeof(string) && p.CanRead) return (string)p.GetValue(c) ?? "";
            }
            return null;
        }

        /// <summary>The place (from 1) of t among its siblings (or the scene roots) of its name, and how many have that name.</summary>
        static int NameIndex(Transform t, out int same)
        {
            var siblings = t.parent != null ? t.parent.Cast<Transform>() : PlayerLoop.Roots.Select(r => r.transform);
            int index = 0;
            same = 0;
            foreach (var s in siblings)
                if (s.name == t.name) { same++; if (s == t) index = same; }
            return index;
        }
        /// <summary>Whether t is named by a part of a path: its name, or its name and its place among same-named siblings, `name[2]`.</summary>
        static bool Named(Transform t, string part)
        {
            if (t.name == part) return true;
            int open = part.LastIndexOf('[');
            if (open <= 0 || !part.EndsWith("]") || !int.TryParse(part.Substring(open + 1, part.Length - open - 2), out int n)) return false;
            return t.name == part.Substring(0, open) && NameIndex(t, out _) == n;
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
                        if (!Named(go.transform, parts[0])) continue;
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
                if (Named(c, parts[i]))
                    foreach (var g in Match(c, parts, i + 1)) yield return g;
        }

        /// <summary>A click as the game's UI gets it: the NGUI click (UIEventListener.Click(), or another script's public
        /// Click(), which send OnPress/OnClick to the object's scripts; else the OnClick message itself).</summary>
        public string Click(string path)
        {
            var go = Find(path);
            var missed = Unreached(go, path);
            if (missed != null) return missed;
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

        /// <summary>Why NGUI's touch would not reach the object, else null: it is not there or not active, takes no touch
        /// (a disabled collider or button), or is not seen (a widget on it is off, or it shows at alpha 0: its own alpha
        /// times its widgets' and panels' above it), as NGUI's raycast passes over what is not visible.</summary>
        static string Unreached(GameObject go, string path)
        {
            if (go == null) return "no object " + path;
            if (!go.activeInHierarchy) return "inactive " + path;
            if (!UICamera.TakesTouch(go)) return "takes no touch: " + path;
            var widget = go.GetComponent<UIWidget>();
            if (widget != null && !widget.enabled) return "invisible " + path + ": its widget is off";
            float alpha = 1f;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var rect = t.GetComponent<UIRect>();
                if (rect != null) alpha *= rect.alpha;
            }
            return alpha < 0.001f ? "invisible " + path + ": alpha 0" : null;
        }

        /// <summary>Where the point (in the object's own units, from its origin) is on the screen: through the camera that
        /// shows the object (the first camera below it or below the nearest object above it that has one).</summary>
        static Vector2 ScreenPoint(GameObject go, Vector2 point)
        {
            Camera cam = null;
            for (var t = go.transform; t != null && cam == null; t = t.parent) cam = t.GetComponentInChildren<Camera>();
            if (cam == null) cam = UICamera.currentCamera;
            Vector3 world = go.transform.TransformPoint(point);
            return cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world;
        }

        /// <summary>One frame of fingers on the screen at these points, in this phase: Input reports the touches and the
        /// mouse that the first finger moves (button 0 down as they begin, up as they end; UICamera.onMouseMove when it
        /// moved); events reach the game in the frame, before the updates, as UICamera sends them.</summary>
        void Fingers(TouchPhase phase, Vector2[] at, Action events = null)
        {
            Vector2 moved = at[0] - (Vector2)Input.mousePosition;
            if (moved != Vector2.zero && UICamera.onMouseMove != null) events = (Action)(() => UICamera.onMouseMove(moved)) + events;
            Input.mousePosition = at[0];
            if (phase == TouchPhase.Began || phase == TouchPhase.Ended) Input.SimulateKey(KeyCode.Mouse0, phase == TouchPhase.Began);
            Input.SimulateTouches(at.Select((p, i) => new Touch { fingerId = i, phase = phase, position = p, rawPosition = p, tapCount = 1 }).ToArray());
            if (events != null) PlayerLoop.SyncContext.Post(_ => events(), null);
            Wait(1);
            if (phase == TouchPhase.Ended) Input.SimulateTouches();
        }

        /// <summary>A finger (the mouse) goes down on the object at the point (its own units from its origin), stays `hold`
        /// frames, and goes up: OnPress(true), then OnPress(false) and OnClick, each in its frame.</summary>
        public string Press(string path, Vector2 point, int hold = 1)
        {
            var go = Find(path);
            var missed = Unreached(go, path);
            if (missed != null) return missed;
            var at = new[] { ScreenPoint(go, point) };
            Fingers(TouchPhase.Began, at, () => UICamera.Press(go, true));
            for (int i = 1; i < hold; i++) Fingers(TouchPhase.Stationary, at);
            Fingers(TouchPhase.Ended, at, () => UICamera.Press(go, false));
            return "";
        }

        /// <summary>A drag on a slider (the object, or its thumb, below a UISlider/UIProgressBar) that leaves it at the
        /// value: press, drag (OnDragStart, the slider's value set, which calls its onChange, OnDrag), release (OnDragEnd,
        /// OnPress(false), no click).</summary>
        public string Slide(string path, float value)
        {
            var go = Find(path);
            var missed = Unreached(go, path);
            if (missed != null) return missed;
            var slider = go.GetComponentInParent<UIProgressBar>();
            if (slider == null) return "no slider at " + path;
            var at = new[] { ScreenPoint(go, Vector2.zero) };
            Fingers(TouchPhase.Began, at, () => UICamera.Press(go, true));
            Fingers(TouchPhase.Moved, at, () =>
            {
                go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                slider.value = value;
                go.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
            });
            Fingers(TouchPhase.Ended, at, () =>
            {
                go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
                UICamera.Press(go, false, false);
            });
            return "";
        }

        /// <summary>A drag of the object onto another (NGUI's drag and drop): press, drag (OnDragStart, one OnDrag with the
        /// move), release over the other (UICamera.hoveredObject; OnDragEnd, OnPress(false), no click).</summary>
        public string Drag(string path, string onto)
        {
            var go = Find(path);
            var missed = Unreached(go, path);
            if (missed != null) return missed;
            var target = Find(onto);
            if (target == null) return "no object " + onto;
            Vector2 from = ScreenPoint(go, Vector2.zero), to = ScreenPoint(target, Vector2.zero);
            Fingers(TouchPhase.Began, new[] { from }, () => UICamera.Press(go, true));
            Fingers(TouchPhase.Moved, new[] { to }, () =>
            {
                go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                go.SendMessage("OnDrag", to - from, SendMessageOptions.DontRequireReceiver);
            });
            Fingers(TouchPhase.Ended, new[] { to }, () =>
            {
                UICamera.hoveredObject = target;
                go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
                UICamera.Press(go, false, false);
            });
            return "";
        }

        /// <summary>Two fingers on one line through the screen's centre, `from` pixels apart, moving over `frames` frames
        /// until `to` apart, then lifted (apart: a zoom in, together: out, as the code reads the touches).</summary>
        public void Pinch(float from, float to, int frames = 10)
        {
            var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Func<float, Vector2[]> apart = d => new[] { centre - new Vector2(d / 2, 0), centre + new Vector2(d / 2, 0) };
            Fingers(TouchPhase.Began, apart(from));
            for (int i = 1; i <= frames; i++) Fingers(TouchPhase.Moved, apart(from + (to - from) * i / frames));
            Fingers(TouchPhase.Ended, apart(to));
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
