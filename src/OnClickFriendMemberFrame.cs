/*
 * Callback type for a member frame click, passing the int memberID.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickFriendMemberFrame(int memberID);
}
