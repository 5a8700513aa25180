namespace QuavaVan {
    /// <summary>
    /// Receives the ratio an IIncAmmoer reports; how it scales ammo is up to implementers.
    /// </summary>
    public interface IIncAmmoee {
        void IncreaseAmmo(float ratio);
    }
}
