namespace QuavaVan {
    /// <summary>
    /// BlockLightning receives the triggering collision; GetLightningBlockChance supplies its
    /// probability.
    /// </summary>
    public interface ILightningBlocker {
        void BlockLightning(ICollision collision);
        float GetLightningBlockChance();
    }
}
