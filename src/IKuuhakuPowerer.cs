namespace QuavaVan {
    /// <summary>
    /// Supplies a power ratio and a duration; ApplyKuuhakuPower accepts only the ratio.
    /// </summary>
    public interface IKuuhakuPowerer {
        float GetKuuhakuPowerRatio();
        float GetKuuhakuPowerDuration();
    }
}
