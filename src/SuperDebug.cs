using QuavaVan;
using UnityEngine;

// In the global namespace: callers name it as global::SuperDebug too.
/// <summary>
/// The game's log. Each message names the section it belongs to (a number); ordinary messages
/// are printed only in debug builds, warnings and errors always.
/// </summary>
public static class SuperDebug
{
    public static class SECTION { public const int DEFAULT = 0; public const int NETWORK = 1; }
    public static class LogMask { public const int GameEntry = 2; }
    public static class Module { public const int Tutorial = 22; }

    public static void Log(int section, object message)
    {
        if (GlobalVars.IsInDebug)
        {
            Debug.Log("[" + section + "] " + message);
        }
    }

    public static void LogWarning(int section, object message)
    {
        Debug.LogWarning("[" + section + "] " + message);
    }

    public static void LogError(int section, object message)
    {
        Debug.LogError("[" + section + "] " + message);
    }
}
