// The engine side of the Unity player stand-in: the scene roots and the frame loop
// (Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end-of-frame coroutines, Destroy).
// stubs/Player and the tests drive the game through this class.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<Component> s_behaviours = new List<Component>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly FrameSynchronizationContext s_sync = new FrameSynchronizationContext();

        class InvokeEntry { public MonoBehaviour mb; public string name; public float at; public float repeat; }

        /// <summary>Frames per second of simulated time that RunFrame() advances by default.</summary>
        public const float DefaultDeltaTime = 1f / 60f;
        public static bool QuitRequested { get; private set; }
        public static int ExitCode { get; private set; }
        /// <summary>The scene roots, in order (objects created with new GameObject() or Instantiate, not prefab templates).</summary>
        public static IReadOnlyList<GameObject> Roots { get { return s_roots; } }
        /// <summary>The synchronization context that runs async continuations on the frame loop, as Unity's does.</summary>
        public static SynchronizationContext SyncContext { get { return s_sync; } }

        /// <summary>Makes the frame loop's context the current one of the calling thread for good (as Unity's main thread has it),
        /// so async continuations started outside a frame also come back on the next frame.</summary>
        public static void InstallSyncContext() { SynchronizationContext.SetSynchronizationContext(s_sync); }

        /// <summary>Turns on PlayerPrefs persistence to PersistentData/PlayerPrefs.txt (the player does; tests keep prefs in memory).</summary>
        public static bool PersistPlayerPrefs { get { return PlayerPrefs.s_persist; } set { PlayerPrefs.s_persist = value; PlayerPrefs.Reset(); } }

        internal static void AddRoot(GameObject go) { if (!s_roots.ContainsRef(go)) s_roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_roots.RemoveRef(go); }
        internal static void Register(Component c) { s_behaviours.Add(c); }
        internal static void Unregister(Component c) { s_behaviours.RemoveRef(c); }

        /// <summary>Runs one frame, advancing Time by deltaTime seconds.</summary>
        public static void RunFrame() { RunFrame(DefaultDeltaTime); }
        public static void RunFrame(float deltaTime)
        {
            var prevCtx = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(s_sync);
            try
            {
                RunSceneLoads();
                Time.Advance(deltaTime);
                var snapshot = s_behaviours.ToArray();
                foreach (var c in snapshot)
                    if (Runs(c) && !c.m_started) { c.m_started = true; c.Call("Start"); }
                // as Unity's synchronization context: what awaits runs after the frame's Start pass
                s_sync.RunPending();
                foreach (var c in snapshot) if (Runs(c) && c.m_started) c.Call("FixedUpdate");
                foreach (var c in snapshot) if (Runs(c) && c.m_started) c.Call("Update");
                RunInvokes();
                RunCoroutines(false);
                s_sync.RunPending();
                foreach (var c in snapshot) if (Runs(c) && c.m_started) c.Call("LateUpdate");
                Physics2D.RunTriggers();
                RunCoroutines(true);
                RunBeforeRender();
                RunDestroys();
            }
            finally { SynchronizationContext.SetSynchronizationContext(prevCtx); }
        }
        public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) RunFrame(); }
        public static void RunFrames(int n, float deltaTime) { for (int i = 0; i < n && !QuitRequested; i++) RunFrame(deltaTime); }
        /// <summary>Runs frames for the given seconds of game time; with realtime, each frame also waits its share of wall time.</summary>
        public static void RunFor(float seconds, bool realtime = false)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end && !QuitRequested)
            {
                RunFrame();
                if (realtime) Thread.Sleep((int)(DefaultDeltaTime * 1000));
            }
        }
        /// <summary>Runs frames until the condition holds (checked after each frame) or maxFrames pass; frames keep wall-time pace when realtime.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 6000, bool realtime = false)
        {
            for (int i = 0; i < maxFrames && !QuitRequested; i++)
            {
                if (condition()) return true;
                RunFrame();
                if (realtime) Thread.Sleep((int)(DefaultDeltaTime * 1000));
            }
            return condition();
        }

        static bool Runs(Component c)
        {
            return !c.m_destroyed && c.m_awakened && c.IsEnabledForCallbacks && c.m_gameObject != null && c.m_gameObject.activeInHierarchy;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            s_coroutines.Add(c);
            c.Step();
            return c;
        }
        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (var c in s_coroutines) if (c.m_owner == (object)owner) c.Stop();
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                var o = c.m_owner;
                if (o.m_destroyed || o.m_gameObject == null || !o.m_gameObject.activeInHierarchy) { c.Stop(); continue; }
                if (!endOfFrame && c.m_lastStepFrame == Time.frameCount) continue;
                if (c.Ready(endOfFrame)) c.Step();
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { mb = mb, name = name, at = Time.time + Math.Max(0f, time), repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            s_invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name));
        }
        static void RunInvokes()
        {
            foreach (var e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e)) continue;
                if (e.mb.m_destroyed) { s_invokes.Remove(e); continue; }
                if (Time.time < e.at) continue;
                if (e.repeat > 0f) e.at += e.repeat; else s_invokes.Remove(e);
                if (e.mb.m_gameObject.activeInHierarchy && !e.mb.Call(e.name))
                    Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called.");
            }
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }
        static void RunDestroys()
        {
            var due = s_destroys.Where(d => d.Value <= Time.time).ToList();
            s_destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (var d in due) if (!d.Key.m_destroyed) d.Key.DestroyNow();
        }

        internal static void NotifyParentChanged(Transform t)
        {
            foreach (var go in t.SelfAndDescendants(true).ToList())
                foreach (var c in go.m_components.ToArray())
                    if (c is MonoBehaviour && c.m_awakened && !c.m_destroyed) c.Call("OnTransformParentChanged");
        }

        /// <summary>Application.Quit: OnApplicationQuit on every script, prefs saved, and the loop asked to stop.</summary>
        internal static void RequestQuit(int code)
        {
            if (QuitRequested) return;
            QuitRequested = true;
            ExitCode = code;
            foreach (var c in s_behaviours.ToArray()) if (!c.m_destroyed) c.Call("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Destroys every scene object, for loading another scene.</summary>
        internal static void ClearScene()
        {
            foreach (var r in s_roots.ToArray()) r.DestroyNow();
        }

        /// <summary>Empties the scene and restarts the clock and in-memory prefs (between tests).</summary>
        public static void Reset()
        {
            ClearScene();
            s_behaviours.Clear(); s_coroutines.Clear(); s_sceneLoads.Clear(); s_invokes.Clear(); s_destroys.Clear();
            s_sync.Clear();
            Time.Reset();
            PlayerPrefs.Reset();
            Resources.ClearCache();
            Input.ResetInputAxes();
            SceneLoader = null;
            QuitRequested = false; ExitCode = 0;
        }

        /// <summary>Finds an object by a path of names from a root ("Canvas/panel/obj_btn"), inactive ones included.</summary>
        public static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (var r in s_roots.ToArray())
            {
                if (r.name != parts[0]) continue;
                if (parts.Length == 1) return r;
                var t = r.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        sealed class FrameSynchronizationContext : SynchronizationContext
        {
            readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> m_queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
            public override void Post(SendOrPostCallback d, object state) { m_queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Current == this) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() { return this; }
            public void RunPending()
            {
                int n = m_queue.Count;
                for (int i = 0; i < n && m_queue.TryDequeue(out var w); i++)
                {
                    try { w.Key(w.Value); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
            public void Clear() { while (m_queue.TryDequeue(out _)) { } }
        }
    }
}

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        /// <summary>Called after SceneManager.LoadScene emptied the scene; the player sets it to fill the scene again.</summary>
        public static Action<string> SceneLoader { get; set; }
        internal static void OnSceneLoaded(string sceneName) { SceneLoader?.Invoke(sceneName); }

        static readonly List<(string name, SceneManagement.LoadSceneMode mode, AsyncOperation op)> s_sceneLoads = new List<(string, SceneManagement.LoadSceneMode, AsyncOperation)>();
        internal static void QueueSceneLoad(string name, SceneManagement.LoadSceneMode mode, AsyncOperation op) { s_sceneLoads.Add((name, mode, op)); }
        static void RunSceneLoads()
        {
            var loads = s_sceneLoads.ToArray();
            s_sceneLoads.Clear();
            foreach (var l in loads)
            {
                SceneManagement.SceneManager.DoLoad(l.name, l.mode);
                l.op?.SetDone();
            }
        }
    }
}
