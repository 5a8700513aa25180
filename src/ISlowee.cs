namespace QuavaVan {
    /// <summary>
    /// stackCount is passed alongside duration and ratio; how stacks combine is up to implementers.
    /// </summary>
    public interface ISlowee {
        void Slow(float duration, float ratio, int stackCount);
        float GetSlowResistance(bool includeBuff);
    }
}
