namespace QuavaVan {
    /// <summary>
    /// Source of the amount passed to ISanHitee.HitSan.
    /// </summary>
    public interface ISanHiter {
        float GetSanHitAmount();

        // The members above under the names the interactions call.
        float __nf4419dbf1274a2c4edf174d1() => GetSanHitAmount();
    }
}
