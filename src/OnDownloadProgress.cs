/*
 * Callback type reporting int bytes, a float download speed and a float progress.
 */
namespace QuavaVan {
    public delegate void OnDownloadProgress(int bytes, float downloadingSpeed, float progress);
}
