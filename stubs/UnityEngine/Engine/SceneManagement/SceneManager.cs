// Stands for UnityEngine.SceneManagement: one scene held in memory; loading another clears it.
using System;

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal int m_handle;
        public static bool operator ==(Scene a, Scene b) { return a.m_handle == b.m_handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_handle != b.m_handle; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return m_handle; }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public partial class SceneManager
    {
        static Scene s_active = new Scene { m_handle = 1 };

        /// <summary>Loads the scene at the start of the next frame, as Unity does: the scene empties
        /// (Single), PlayerLoop.SceneLoader fills it again (the player puts the scene's script in it).</summary>
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { PlayerLoop.QueueSceneLoad(sceneName, mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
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
                PlayerLoop.ClearScene();
                s_active = new Scene { m_handle = old.m_handle + 1 };
            }
            PlayerLoop.OnSceneLoaded(sceneName);
        }
    }
}
