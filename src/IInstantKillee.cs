namespace QuavaVan {
    /// <summary>
    /// Target-side resistance, compared against the chance an IInstantKiller reports.
    /// </summary>
    public interface IInstantKillee {
        float GetInstantKillResistance();

        // The members above under the names the interactions call.
        float __n60c2c15bacace4ea1abe2bcf() => GetInstantKillResistance();
    }
}
