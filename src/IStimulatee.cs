namespace QuavaVan {
    /// <summary>
    /// Stimulate takes the duration and ratio an IStimulater reports.
    /// </summary>
    public interface IStimulatee {
        void Stimulate(float duration, float ratio);
    }
}
