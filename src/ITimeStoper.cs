namespace QuavaVan {
    /// <summary>
    /// Source of the duration passed to ITimeStopee.StopTime.
    /// </summary>
    public interface ITimeStoper {
        float GetTimeStopDuration();

        // The members above under the names the interactions call.
        float __n6c166939bbd94a6b63f83d11() => GetTimeStopDuration();
    }
}
