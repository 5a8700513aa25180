/*
 * Three button positions valued one to three, so zero matches no named member.
 */
namespace QuavaVan {
    public enum WeaponButtonID {
        LEFT_BOTTOM = 1,
        RIGHT_BOTTOM = 2,
        RIGHT_TOP = 3,
    }
}
