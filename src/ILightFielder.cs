namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to EnterLightField.
    /// </summary>
    public interface ILightFielder {
        float GetLightFieldDuration();
        float GetLightFieldRatio();

        // The members above under the names the interactions call.
        float __n39d286a801db89a2f9790778() => GetLightFieldDuration();
        float __n6d768cf0e3cb5ca8a6dc92e0() => GetLightFieldRatio();
    }
}
