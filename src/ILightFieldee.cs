namespace QuavaVan {
    /// <summary>
    /// EnterLightField takes the duration and ratio an ILightFielder reports.
    /// </summary>
    public interface ILightFieldee {
        void EnterLightField(float duration, float ratio);
    }
}
