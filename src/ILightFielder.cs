namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to EnterLightField.
    /// </summary>
    public interface ILightFielder {
        float GetLightFieldDuration();
        float GetLightFieldRatio();
    }
}
