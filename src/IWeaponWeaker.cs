/*
 * Supplies a float weapon weak ratio and a float duration for it.
 */
namespace QuavaVan {
    public interface IWeaponWeaker {
        float GetWeaponWeakRatio();
        float GetWeaponWeakDuration();
    }
}
