namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to IProtectingee.Protect.
    /// </summary>
    public interface IProtectinger {
        float GetProtectDuration();
        float GetProtectRatio();

        // The members above under the names the interactions call.
        float __n6a8c6e8627af70589f2df105() => GetProtectDuration();
        float __nead8c467f2ebbb42932541c7() => GetProtectRatio();
    }
}
