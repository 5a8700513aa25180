/*
 * Callback type for a frame click that passes the int friendID.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickFriendFrame(int friendID);
}
