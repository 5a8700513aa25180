using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend rank scroller of the infinite stage's rank box on the map. Init takes the friend
    /// ranking and the player's own place in it.
    /// </summary>
    public class MonoFriendRankBoxManager : MonoBehaviour
    {
        private List<RankItem> _ranks = new List<RankItem>();

        public void Init()
        {
            _ranks = FriendRankDataLogic.GetFriendRankList();
            CommonMenuUIData.SetupText(transform.Find("SelfRankText"), string.Empty + FriendRankDataLogic.GetSelfRank(), CommonMenuUIData.TEXT_SIZE_1, true);
        }
    }
}
