namespace QuavaVan {
    /// <summary>
    /// Starts at 1, so 0 is no named member.
    /// </summary>
    public enum RankInfoType {
        Level = 1,
        Power,
        Arena,
        Friend,
        Guild,
        Event,
    }
}
