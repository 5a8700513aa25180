namespace QuavaVan {
    /// <summary>
    /// Chance gates the lure; duration and ratio are passed to SetLure.
    /// </summary>
    public interface ILureSetter {
        float GetLureDuration();
        float GetLureRatio();
        float GetLureChance();
    }
}
