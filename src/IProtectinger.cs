/*
 * Supplies the float duration and the float ratio used for protection.
 */
namespace QuavaVan {
    public interface IProtectinger {
        float GetProtectDuration();
        float GetProtectRatio();
    }
}
