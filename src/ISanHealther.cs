/*
 * Supplies one float, the san heal amount, through a parameterless getter.
 */
namespace QuavaVan {
    public interface ISanHealther {
        float GetSanHealAmount();
    }
}
