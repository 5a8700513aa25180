namespace QuavaVan {
    /// <summary>
    /// Single trigger method with no arguments or result.
    /// </summary>
    public interface ISuperConductorer {
        void SuperConduct();
    }
}
