namespace QuavaVan {
    /// <summary>
    /// Source of the ratio handed to IIncAmmoee.IncreaseAmmo.
    /// </summary>
    public interface IIncAmmoer {
        float GetAmmoIncreaseRatio();
    }
}
