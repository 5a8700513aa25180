namespace QuavaVan {
    /// <summary>
    /// StopTime takes the duration an ITimeStoper reports.
    /// </summary>
    public interface ITimeStopee {
        void StopTime(float duration);

        // The members above under the names the interactions call.
        void __n4cdcec9c5514b73321b8ae5f(float duration) => StopTime(duration);
    }
}
