// Stands for UnityEngine.Debug: log lines go to standard error (standard output is the player's own).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static partial class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static ILogger unityLogger { get; } = new Logger();

        internal static void Write(LogType type, object message, Object context = null)
        {
            string text = message == null ? "Null" : message.ToString();
            try { Console.Error.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text); } catch { }
            Application.RaiseLog(text, type == LogType.Exception ? Environment.StackTrace : "", type);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), context); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), context); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }
        public static void LogAssertion(object message) { Write(LogType.Assert, message); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message); }
        public static void Break() { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public partial interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(object message);
        void Log(LogType logType, object message);
        void LogError(string tag, object message);
        void LogWarning(string tag, object message);
        void LogException(Exception exception);
    }

    public partial class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public void Log(object message) { if (logEnabled) Debug.Write(LogType.Log, message); }
        public void Log(LogType logType, object message) { if (logEnabled) Debug.Write(logType, message); }
        public void LogError(string tag, object message) { if (logEnabled) Debug.Write(LogType.Error, tag + ": " + message); }
        public void LogWarning(string tag, object message) { if (logEnabled) Debug.Write(LogType.Warning, tag + ": " + message); }
        public void LogException(Exception exception) { if (logEnabled) Debug.Write(LogType.Exception, exception); }
    }
}
