/*
 * Supplies one float, the san hit amount, through a parameterless getter.
 */
namespace QuavaVan {
    public interface ISanHiter {
        float GetSanHitAmount();
    }
}
