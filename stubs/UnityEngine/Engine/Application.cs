// Stands for UnityEngine.Application: paths of the run (under the player's folder, or $XXGAME_DATA), platform, quit.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed partial class Application
    {
        static string Dir(string path) { Directory.CreateDirectory(path); return path.Replace('\\', '/'); }
        static string Root
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("XXGAME_DATA");
                return Path.GetFullPath(string.IsNullOrEmpty(env) ? AppContext.BaseDirectory : env).TrimEnd('/', '\\');
            }
        }
        /// <summary>The game's data folder: $XXGAME_DATA, else the folder of the running player.</summary>
        public static string dataPath { get { return Dir(Root); } }
        public static string streamingAssetsPath { get { return Dir(Path.Combine(Root, "StreamingAssets")); } }
        public static string persistentDataPath { get { return Dir(Path.Combine(Root, "PersistentData")); } }

        static RuntimePlatform? s_platform;
        public static RuntimePlatform platform
        {
            get
            {
                if (s_platform == null)
                {
                    RuntimePlatform p;
                    // The platform is read once from XXGAME_PLATFORM, by enum name or number,
                    // falling back to LinuxPlayer; Unity reports the machine it actually runs on.
                    s_platform = Enum.TryParse(Environment.GetEnvironmentVariable("XXGAME_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
                }
                return s_platform.Value;
            }
        }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This stub always reports a local-network connection, whereas Unity reports the device's
        /// actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void Quit() { Quit(0); }
        public static void Quit(int exitCode)
        {
            PlayerLoop.RequestQuit(exitCode);
        }
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20,
        PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32, Lumin = 33, Stadia = 34
    }
}
