namespace QuavaVan {
    /// <summary>
    /// Source-side chance that pairs with IInstantKillee's resistance value.
    /// </summary>
    public interface IInstantKiller {
        float GetInstantKillChance();
    }
}
