namespace QuavaVan {
    /// <summary>
    /// Target side of imprisonment; canBreak is passed straight through from the imprisoner.
    /// </summary>
    public interface IImprisonee {
        bool IsImprisoned();
        void Imprison(float duration, bool canBreak);
    }
}
