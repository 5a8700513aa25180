// Stand-in for the engine's Application: the loaded level (LoadLevel destroys what DontDestroyOnLoad does
// not keep, at the end of the frame), the data and persistent paths, the log callback, URLs, reachability.
// dataPath is "<app base directory>/Assets" (env STANDIN_DATA_PATH may point elsewhere); data files that
// the game loads as resources ship under dataPath + "/Resources/" (see Resources).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback logCallback;
        static bool inLogCallback;

        public static string loadedLevelName { get; private set; } = "";
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string dataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("STANDIN_DATA_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "Assets").Replace('\\', '/') : env;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("STANDIN_PERSISTENT_PATH");
                string path = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "QuavaVan") : env;
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }

        public static void LoadLevel(string name) { StandIn.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            StandIn.pendingLevel = name;
            StandIn.pendingLevelOperation = new AsyncOperation();
            return StandIn.pendingLevelOperation;
        }

        internal static void LevelLoaded(string name)
        {
            loadedLevelName = name;
        }

        internal static void ResetLevel()
        {
            loadedLevelName = "";
        }

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

        internal static void HandleLog(string condition, string stackTrace, LogType type)
        {
            if (logCallback == null || inLogCallback) return;
            inLogCallback = true;
            try { logCallback(condition, stackTrace, type); }
            catch (Exception e) { Console.WriteLine("Exception in log callback: " + e.Message); }
            finally { inLogCallback = false; }
        }

        // Opens nothing on this machine: the URL is logged.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        // There is no screen to capture: the stand-in writes no file.
        public static void CaptureScreenshot(string filename) { }

        public static void Quit()
        {
            StandIn.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
    }
}
