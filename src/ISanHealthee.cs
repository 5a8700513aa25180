namespace QuavaVan {
    /// <summary>
    /// Takes the amount an ISanHealther reports.
    /// </summary>
    public interface ISanHealthee {
        void HealSan(float amount);
    }
}
