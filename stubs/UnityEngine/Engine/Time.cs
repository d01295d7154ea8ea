// Stands for UnityEngine.Time and UnityEngine.Screen: the clock the frame loop advances, and a 1080x1920 portrait screen.
using System;

namespace UnityEngine
{
    public partial class Time
    {
        internal static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDeltaTime, s_timeSinceLevelLoadStart, s_fixedTime;
        internal static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time { get { return s_time; } }
        public static double timeAsDouble { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        public static float timeSinceLevelLoad { get { return s_time - s_timeSinceLevelLoadStart; } }
        public static float fixedTime { get { return s_fixedTime; } }
        public static float fixedUnscaledTime { get { return s_fixedTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }
        public static int frameCount { get { return s_frameCount; } }
        public static int renderedFrameCount { get { return s_frameCount; } }
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }
        public static int captureFramerate { get; set; }

        internal static void Advance(float dt)
        {
            s_frameCount++;
            s_unscaledDeltaTime = dt;
            s_unscaledTime += dt;
            s_deltaTime = Math.Min(dt, maximumDeltaTime) * s_timeScale;
            s_time += s_deltaTime;
            s_fixedTime = s_time;
        }
        internal static void Reset()
        {
            s_time = s_unscaledTime = s_deltaTime = s_unscaledDeltaTime = s_timeSinceLevelLoadStart = s_fixedTime = 0f;
            s_frameCount = 0; s_timeScale = 1f;
        }
    }

    public sealed partial class Screen
    {
        static int s_width = Env("XXGAME_SCREEN_WIDTH", 1080), s_height = Env("XXGAME_SCREEN_HEIGHT", 1920);
        static int Env(string name, int dflt) { int v; return int.TryParse(Environment.GetEnvironmentVariable(name), out v) && v > 0 ? v : dflt; }
        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static float dpi { get { return 440f; } }
        public static bool fullScreen { get; set; } = true;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Rect safeArea { get { return new Rect(0, 0, s_width, s_height); } }
        public static Resolution currentResolution { get { return new Resolution { width = s_width, height = s_height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static void SetResolution(int width, int height, bool fullscreen) { s_width = width; s_height = height; fullScreen = fullscreen; }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
        public static void SetResolution(int width, int height, FullScreenMode mode) { SetResolution(width, height, mode != FullScreenMode.Windowed); }
    }

    public partial struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }
    public sealed partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
}
