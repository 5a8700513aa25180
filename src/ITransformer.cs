namespace QuavaVan {
    /// <summary>
    /// Source-side chance, paired with ITransformee's resistance.
    /// </summary>
    public interface ITransformer {
        float GetTransformChance();
    }
}
