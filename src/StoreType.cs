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
        // The exchange page's stores (inside world, the two world bosses, the haunted house) and
        // the market's normal store.
        Insideworld,
        WorldBossFox,
        WorldBossMirror,
        HauntedHouse,
        OUTSOURCE,
    }
}
