namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to IStimulatee.Stimulate.
    /// </summary>
    public interface IStimulater {
        float GetStimulateDuration();
        float GetStimulateRatio();
    }
}
