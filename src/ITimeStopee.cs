namespace QuavaVan {
    /// <summary>
    /// StopTime takes the duration an ITimeStoper reports.
    /// </summary>
    public interface ITimeStopee {
        void StopTime(float duration);
    }
}
