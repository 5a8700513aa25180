/*
 * Applies the Kuuhaku power using the given ICollision and a float ratio.
 */
namespace QuavaVan {
    public interface IKuuhakuPoweree {
        void ApplyKuuhakuPower(ICollision collision, float ratio);
    }
}
