namespace QuavaVan {
    /// <summary>
    /// Starts at 1; values differ from LevelType, whose Normal is 0.
    /// </summary>
    public enum StageInfoType {
        Normal = 1,
        Elite,
        Boss,
        Event,
        // The stage info dialog's pages for the four kinds, in the same order.
        NpcInfo = Normal,
        EliteInfo = Elite,
        Rule = Boss,
        Intro = Event,
    }
}
