/*
 * Callback type for a rank reward frame click, passing a RankRewardItem.
 */
using UnityEngine;

namespace QuavaVan {
    public delegate void OnClickRankRewardFrame(RankRewardItem item);
}
