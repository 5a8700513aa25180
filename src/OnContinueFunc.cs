/*
 * Callback type taking one bool result and returning nothing to its invoker.
 */
namespace QuavaVan {
    public delegate void OnContinueFunc(bool result);
}
