/*
 * Callback type that receives a bool result once a resource package download completes.
 */
namespace QuavaVan {
    public delegate void OnDownloadResourcePackageComplete(bool result);
}
