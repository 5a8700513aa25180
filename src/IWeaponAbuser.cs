/*
 * Supplies the float duration and the float ratio of a weapon abuse.
 */
namespace QuavaVan {
    public interface IWeaponAbuser {
        float GetWeaponAbuseDuration();
        float GetWeaponAbuseRatio();
    }
}
