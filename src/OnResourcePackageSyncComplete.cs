/*
 * Callback type receiving a bool result when a resource package sync completes.
 */
namespace QuavaVan {
    public delegate void OnResourcePackageSyncComplete(bool result);
}
