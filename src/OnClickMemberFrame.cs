/*
 * Callback type for a frame click that hands over a MemberItem.
 */
namespace QuavaVan {
    public delegate void OnClickMemberFrame(MemberItem memberItem);
}
