namespace QuavaVan {
    /// <summary>
    /// SwordSwirl triggers the effect; the ratio is queried separately.
    /// </summary>
    public interface ISwordSwirler {
        void SwordSwirl();
        float GetSwordSwirlRatio();
    }
}
