namespace QuavaVan {
    /// <summary>
    /// Exposes its SanManager and controls the haunting state through start and stop calls.
    /// </summary>
    public interface ILHauntedHouse {
        SanManager GetSanManager();
        void StartHaunting();
        void StopHaunting();
        bool IsHaunting();
    }
}
