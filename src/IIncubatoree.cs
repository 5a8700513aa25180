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
        bool __nd4742fc9b7592275e32b20f7() => CanIncubate();
        void __n1caf79a37337b53c4f3ae0d0(float duration, float ratio) => StartIncubation(duration, ratio);
    }
}
