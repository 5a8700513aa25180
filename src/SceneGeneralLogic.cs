namespace QuavaVan
{
    /// <summary>
    /// Which scene the loading screen opens next, and whether the asset update scene must come
    /// first.
    /// </summary>
    public class SceneGeneralLogic
    {
        private static string sceneName = SceneGeneralLogicDataV2.aozg;

        /// <summary>Records the scene that the loading screen loads next.</summary>
        public static void aagx(string nextSceneName)
        {
            sceneName = nextSceneName;
        }

        public static string GetSceneName()
        {
            return sceneName;
        }

        /// <summary>
        /// True while new assets wait to be updated before play goes on. This build takes its
        /// assets from Resources, so nothing waits.
        /// </summary>
        public static bool IsInCCU()
        {
            return GlobalVars.RELEASEASSETBUNDLE && !AssetBundleData.apbb();
        }

    }
}
