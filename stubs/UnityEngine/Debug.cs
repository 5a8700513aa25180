// Stand-in for the engine's Debug: the log is printed to the Console (and handed to Application's log callback).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, null); }

        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }

        public static void LogError(object message) { Write(LogType.Error, message, null); }

        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (stackTrace != null) Console.WriteLine(stackTrace);
            // StandIn.Logged is an extra listener that only this stub has; Unity's Debug offers no
            // such hook.
            if (StandIn.Logged != null) StandIn.Logged(text, stackTrace ?? "", type);
            Application.HandleLog(text, stackTrace ?? "", type);
        }
    }
}
