namespace QuavaVan {
    /// <summary>
    /// StartIncubation takes the duration and ratio an IIncubatorer reports.
    /// </summary>
    public interface IIncubatoree {
        bool IsIncubating();
        bool CanIncubate();
        void StartIncubation(float duration, float ratio);

        // The members above under the names the interactions call.
        bool __ndffc5883aeb580c84ea339b2() => IsIncubating();
    }
}
