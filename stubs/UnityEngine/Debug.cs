// Stand-in for the engine's Debug: the log is printed to the Console (and handed to Application's log callbacks).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, message, null); }

        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }

        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }

        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }

        public static void LogError(object message) { Write(LogType.Error, message, null); }

        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }

        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }

        public static void LogException(Exception exception, Object context) { LogException(exception); }

        public static void DrawLine(Vector3 start, Vector3 end) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        public static void DrawRay(Vector3 start, Vector3 dir) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        public static void Break() { }

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (stackTrace != null) Console.WriteLine(stackTrace);
            Application.HandleLog(text, stackTrace ?? "", type);
        }
    }
}
