/*
 * Callback type reporting the bytes downloaded so far, the total bytes and the speed.
 */
namespace QuavaVan {
    public delegate void OnDownloadResourcePackageProgress(int curDownloadedBytes, int totalBytes, float speed);
}
