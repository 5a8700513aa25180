namespace QuavaVan {
    /// <summary>
    /// Weaken takes duration and ratio; GetWeakResistance can include or exclude buffs.
    /// </summary>
    public interface IWeakee {
        void Weaken(float duration, float ratio);
        bool IsWeakened();
        float GetWeakResistance(bool includeBuff);
    }
}
