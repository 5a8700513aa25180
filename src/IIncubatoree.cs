namespace QuavaVan {
    /// <summary>
    /// StartIncubation takes the duration and ratio an IIncubatorer reports.
    /// </summary>
    public interface IIncubatoree {
        bool IsIncubating();
        bool CanIncubate();
        void StartIncubation(float duration, float ratio);
    }
}
