namespace QuavaVan
{
    /// <summary>The game modes a friend's record can be shown for.</summary>
    public class ModeMetaData
    {
        public enum eModeType
        {
            NORMAL_MODE,
            ELITE_MODE,
            WABA_MODE,
            T_PIT_MODE,
            GOLD_MODE,
            LAB_MODE,
            DLC_MODE,
            ES_MODE,
            FNLAND_MODE
        }
    }
}
