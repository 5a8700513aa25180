namespace QuavaVan {
    /// <summary>
    /// Supplies immunity duration, ratio and cooldown values; units are set by implementers.
    /// </summary>
    public interface IImmunityLover {
        float GetImmunityDuration();
        float GetImmunityRatio();
        float GetImmunityCooldown();
    }
}
