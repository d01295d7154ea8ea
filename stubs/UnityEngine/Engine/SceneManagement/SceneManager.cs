// Stands for UnityEngine.SceneManagement: one scene held in memory; loading another clears it (but DontDestroyOnLoad objects).
#pragma warning disable CS0067
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal int m_handle;
        internal string m_name;
        public string name { get { return m_name ?? "Main"; } }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public int buildIndex { get { return 0; } }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return true; }
        public int handle { get { return m_handle; } }
        public int rootCount { get { return PlayerLoop.Roots.Count; } }
        public GameObject[] GetRootGameObjects() { return PlayerLoop.Roots.ToArray(); }
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(PlayerLoop.Roots); }
        public static bool operator ==(Scene a, Scene b) { return a.m_handle == b.m_handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_handle != b.m_handle; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return m_handle; }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public partial class SceneManager
    {
        static Scene s_active = new Scene { m_handle = 1, m_name = "Main" };
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return 1; } }
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return s_active; }
        public static bool SetActiveScene(Scene scene) { return true; }
        public static Scene GetSceneAt(int index) { return s_active; }
        public static Scene GetSceneByName(string name) { return s_active; }

        /// <summary>Loads the scene at the start of the next frame, as Unity does: the scene empties but for DontDestroyOnLoad
        /// objects (Single), PlayerLoop.SceneLoader fills it again (the player puts the scene's script in it), and sceneLoaded is sent.</summary>
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { PlayerLoop.QueueSceneLoad(sceneName, mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            PlayerLoop.QueueSceneLoad(sceneName, mode, op);
            return op;
        }

        internal static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            var old = s_active;
            if (mode == LoadSceneMode.Single)
            {
                PlayerLoop.ClearScene(true);
                sceneUnloaded?.Invoke(old);
                s_active = new Scene { m_handle = old.m_handle + 1, m_name = sceneName };
                Time.s_timeSinceLevelLoadStart = Time.time;
                activeSceneChanged?.Invoke(old, s_active);
            }
            PlayerLoop.OnSceneLoaded(sceneName);
            sceneLoaded?.Invoke(s_active, mode);
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return AsyncOperation.Done(); }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { return AsyncOperation.Done(); }
    }
}
