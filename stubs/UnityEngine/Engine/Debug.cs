// Stands for UnityEngine.Debug: log lines go to standard error (standard output is the player's own).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static partial class Debug
    {
        internal static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            // Only writes the line to standard error; Unity also raises
            // Application.logMessageReceived.
            try { Console.Error.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text); } catch { }
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }
}
