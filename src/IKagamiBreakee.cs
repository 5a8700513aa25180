using System.Collections;

namespace QuavaVan {
    /// <summary>
    /// BreakKagami returns an IEnumerator, so callers must run it as a coroutine for the delay to
    /// apply.
    /// </summary>
    public interface IKagamiBreakee {
        bool CanBreakKagami();
        IEnumerator BreakKagami(float delay, float damage, float radius, ICollision collision, IEntity source);

        // The members above under the names the interactions call.
        bool __n988af319139bfea146ca2abd() => CanBreakKagami();
    }
}
