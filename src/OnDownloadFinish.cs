/*
 * Callback type that receives a finished DownloadTask and returns nothing.
 */
namespace QuavaVan {
    public delegate void OnDownloadFinish(DownloadTask task);
}
