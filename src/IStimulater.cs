namespace QuavaVan {
    /// <summary>
    /// Source of the duration and ratio passed to IStimulatee.Stimulate.
    /// </summary>
    public interface IStimulater {
        float GetStimulateDuration();
        float GetStimulateRatio();

        // The members above under the names the interactions call.
        float __nfaed07d98482fa52db5fdef1() => GetStimulateDuration();
        float __n926b874b23287bf3dd1d8c10() => GetStimulateRatio();
    }
}
