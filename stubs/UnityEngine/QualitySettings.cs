// Stand-in for the engine's QualitySettings: the project's quality levels (named by its code) and the one chosen;
// nothing is rendered, so a level changes nothing else.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static int level;

        public static string[] names => new[] { "lanraRa-Low", "lanraRa-High" };

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            if (index >= 0 && index < names.Length) level = index;
        }
    }
}
