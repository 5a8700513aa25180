namespace QuavaVan
{
    /// <summary>The names of the scenes the game moves between.</summary>
    public class SceneGeneralLogicDataV2
    {
        /// <summary>The main menu, where the title screen leads and where a level returns to.</summary>
        public const string aozg = "MainMenu";
        public const string NextScene = aozg;
    }
}
