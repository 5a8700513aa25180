/*
 * Applies a lure for a duration and ratio, and reports lure resistance with or without buffs.
 */
namespace QuavaVan {
    public interface ILureSettee {
        void SetLure(float duration, float ratio);
        float GetLureResistance(bool includeBuff);
    }
}
