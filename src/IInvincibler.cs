/*
 * Supplies one float, the duration an invincible state should last.
 */
namespace QuavaVan {
    public interface IInvincibler {
        float GetInvincibleDuration();
    }
}
