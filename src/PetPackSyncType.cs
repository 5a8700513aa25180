/*
 * Two sync modes, Full and Incremental; Full is zero, the default value.
 */
namespace QuavaVan {
    public enum PetPackSyncType {
        Full,
        Incremental,
    }
}
