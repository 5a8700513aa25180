/*
 * Four weapon hint states; None is zero, so the default means no hint.
 */
namespace QuavaVan {
    public enum WeaponHint {
        None,
        Available,
        Attack,
        Danger,
    }
}
