/*
 * Supplies the float duration, ratio and chance that describe a slow.
 */
namespace QuavaVan {
    public interface ISlower {
        float GetSlowDuration();
        float GetSlowRatio();
        float GetSlowChance();
    }
}
