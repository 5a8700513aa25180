/*
 * Nine purchase states for a level; Unknown is zero, the default value.
 */
namespace QuavaVan {
    public enum LevelPurchaseStatus {
        Unknown,
        NotPurchased,
        Purchased,
        Locked,
        Unlocked,
        Expired,
        SoldOut,
        Pending,
        Free,
    }
}
