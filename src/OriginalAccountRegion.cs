/*
 * Two account regions, Domestic and Overseas; Domestic is zero, the default.
 */
namespace QuavaVan {
    public enum OriginalAccountRegion {
        Domestic,
        Overseas,
    }
}
