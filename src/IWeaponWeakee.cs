/*
 * Receives one float ratio through a single void member with no result.
 */
namespace QuavaVan {
    public interface IWeaponWeakee {
        void __n835caae41adc78fb8fd05768(float ratio);
    }
}
