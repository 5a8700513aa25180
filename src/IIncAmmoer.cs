namespace QuavaVan {
    /// <summary>
    /// Source of the ratio handed to IIncAmmoee.IncreaseAmmo.
    /// </summary>
    public interface IIncAmmoer {
        float GetAmmoIncreaseRatio();

        // The members above under the names the interactions call.
        float __na8b1b4fe0930de4baff9b552() => GetAmmoIncreaseRatio();
    }
}
