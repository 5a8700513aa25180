namespace QuavaVan {
    /// <summary>
    /// Takes the amount an ISanHiter reports.
    /// </summary>
    public interface ISanHitee {
        void HitSan(float amount);
    }
}
