namespace QuavaVan {
    /// <summary>
    /// The chance is handed to the target, so the target performs the roll.
    /// </summary>
    public interface IMortalStrikee {
        void MortalStrike(float chance, float ratio);
    }
}
