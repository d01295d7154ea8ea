// Stands for UnityEngine.Time and UnityEngine.Screen: the clock the frame loop advances, and a 1080x1920 portrait screen.
using System;

namespace UnityEngine
{
    public partial class Time
    {
        internal static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDeltaTime;
        internal static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        /// <summary>
        /// Gives the clamped, scaled frame delta itself, whereas Unity's smoothDeltaTime is a
        /// smoothed average over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }
        public static int frameCount { get { return s_frameCount; } }
        /// <summary>
        /// Sums the frame steps passed to Advance instead of reading a real clock as Unity does, so
        /// it does not move between frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }

        internal static void Advance(float dt)
        {
            s_frameCount++;
            s_unscaledDeltaTime = dt;
            s_unscaledTime += dt;
            s_deltaTime = Math.Min(dt, maximumDeltaTime) * s_timeScale;
            s_time += s_deltaTime;
        }
        internal static void Reset()
        {
            s_time = s_unscaledTime = s_deltaTime = s_unscaledDeltaTime = 0f;
            s_frameCount = 0; s_timeScale = 1f;
        }
    }

    public sealed partial class Screen
    {
        static int s_width = Env("XXGAME_SCREEN_WIDTH", 1080), s_height = Env("XXGAME_SCREEN_HEIGHT", 1920);
        static int Env(string name, int dflt) { int v; return int.TryParse(Environment.GetEnvironmentVariable(name), out v) && v > 0 ? v : dflt; }
        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
    }
}
