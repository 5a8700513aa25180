namespace QuavaVan
{
    /// <summary>
    /// What the level hands an exploding NPC_430 tombstone to instead of letting it turn into a
    /// monster (LevelManagerV2.GetTombstoneOwner).
    /// </summary>
    public interface ITombstoneOwner
    {
        void ExplodeCallback();
    }
}
