namespace QuavaVan {
    /// <summary>
    /// Starts at 1; 0 is no named member.
    /// </summary>
    public enum StoreType {
        Normal = 1,
        Arena,
        Guild,
        Event,
        Vip,
    }
}
