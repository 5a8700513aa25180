/*
 * Supplies a float imprison duration and a bool for whether imprisonment can break.
 */
namespace QuavaVan {
    public interface IImprisoner {
        float GetImprisonDuration();
        bool CanBreakImprison();
    }
}
