namespace QuavaVan {
    /// <summary>
    /// Source of the duration passed to ITimeStopee.StopTime.
    /// </summary>
    public interface ITimeStoper {
        float GetTimeStopDuration();
    }
}
