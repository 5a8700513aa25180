using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Keeps the verdict of the protected numbers: once a SafeInt, SafeFloat or SafeList finds its
    /// value changed from outside, the game counts as cheated on until it is shut down.
    /// </summary>
    public class MonoAntiCheatManager : MonoBehaviour
    {
        private static bool _cheating;

        public static bool IsCheating()
        {
            return _cheating;
        }

        public static void ReportCheating()
        {
            if (!_cheating)
            {
                _cheating = true;
                SuperDebug.LogWarning(0, "A protected value was changed from outside.");
            }
        }

        public static void ShutDownTheGame()
        {
            Application.Quit();
        }
    }
}
