// Stands for UnityEngine.Application: paths of the run (under the player's folder, or $XXGAME_DATA), platform, quit, log events.
#pragma warning disable CS0067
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
        public static string temporaryCachePath { get { return Dir(Path.Combine(Root, "Temp")); } }
        public static string consoleLogPath { get { return ""; } }

        static RuntimePlatform? s_platform;
        public static RuntimePlatform platform
        {
            get
            {
                if (s_platform == null)
                {
                    RuntimePlatform p;
                    s_platform = Enum.TryParse(Environment.GetEnvironmentVariable("XXGAME_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
                }
                return s_platform.Value;
            }
        }
        public static bool isEditor { get { var p = platform; return p == RuntimePlatform.WindowsEditor || p == RuntimePlatform.OSXEditor || p == RuntimePlatform.LinuxEditor; } }
        public static bool isMobilePlatform { get { var p = platform; return p == RuntimePlatform.Android || p == RuntimePlatform.IPhonePlayer; } }
        public static bool isConsolePlatform { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static bool isBatchMode { get { return true; } }
        public static bool genuine { get { return true; } }
        public static bool genuineCheckAvailable { get { return true; } }
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static string productName { get { return "XXGame"; } }
        public static string companyName { get { return "XXGame"; } }
        public static string identifier { get { return "com.xxgame"; } }
        public static string installerName { get { return ""; } }
        public static string absoluteURL { get { return ""; } }
        public static string buildGUID { get { return ""; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; } = true;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Func<bool> wantsToQuit;
        public static event Action<bool> focusChanged;
        public static event Action lowMemory;
        [Obsolete] public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static void Quit() { Quit(0); }
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null) foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return;
            PlayerLoop.RequestQuit(exitCode);
            quitting?.Invoke();
        }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        public static bool CanStreamedLevelBeLoaded(int levelIndex) { return true; }
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return AsyncOperation.Done(); }
    }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20,
        PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32, Lumin = 33, Stadia = 34
    }
    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
        English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Icelandic = 19,
        Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27,
        Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35,
        Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hungarian = 18
    }
}
