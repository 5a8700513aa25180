namespace QuavaVan {
    /// <summary>
    /// Source of the amount passed to ISanHealthee.HealSan.
    /// </summary>
    public interface ISanHealther {
        float GetSanHealAmount();

        // The members above under the names the interactions call.
        float __n148cb51bf71e7b7f0d12300c() => GetSanHealAmount();
    }
}
