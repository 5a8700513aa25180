/*
 * Callback type sharing text and an image path through an OpenPlatformBase from the global
 * namespace.
 */
namespace QuavaVan {
    public delegate void OnShareImage(global::OpenPlatformBase platform, string text, string path);
}
