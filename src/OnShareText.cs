/*
 * Callback type sharing text through an OpenPlatformBase from the global namespace.
 */
namespace QuavaVan {
    public delegate void OnShareText(global::OpenPlatformBase platform, string text);
}
