/*
 * Callback type for a click on a rank entry, passing a RankPlayerItem.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickRankplayer(RankPlayerItem _rankPlayerBase);
}
