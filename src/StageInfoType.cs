namespace QuavaVan {
    /// <summary>
    /// Starts at 1; values differ from LevelType, whose Normal is 0.
    /// </summary>
    public enum StageInfoType {
        Normal = 1,
        Elite,
        Boss,
        Event,
    }
}
