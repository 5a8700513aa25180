namespace QuavaVan {
    /// <summary>
    /// Source side of incubation; its duration and ratio go to the target's StartIncubation.
    /// </summary>
    public interface IIncubatorer {
        float GetIncubationDuration();
        float GetIncubationRatio();
    }
}
