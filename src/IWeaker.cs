namespace QuavaVan {
    /// <summary>
    /// Chance gates the effect; duration and ratio go to Weaken.
    /// </summary>
    public interface IWeaker {
        float GetWeakDuration();
        float GetWeakRatio();
        float GetWeakChance();
    }
}
