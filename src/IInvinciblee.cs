/*
 * Sets an invincible state for a float duration and reports it as a bool.
 */
namespace QuavaVan {
    public interface IInvinciblee {
        void SetInvincible(float duration);
        bool IsInvincible();
    }
}
