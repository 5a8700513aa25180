using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend rank scroller of the infinite stage's rank box on the map. Init takes the friend
    /// ranking and the player's own place in it, and lists it one row a player, top down: the rank,
    /// the name (the player's own or the friend's) and the level.
    /// </summary>
    public class MonoFriendRankBoxManager : MonoBehaviour
    {
        private const float ROW_HEIGHT = 60f;

        private List<RankItem> _ranks = new List<RankItem>();
        private List<GameObject> _rows = new List<GameObject>();

        public void Init()
        {
            _ranks = FriendRankDataLogic.GetFriendRankList();
            CommonMenuUIData.SetupText(transform.Find("SelfRankText"), string.Empty + FriendRankDataLogic.GetSelfRank(), CommonMenuUIData.TEXT_SIZE_1, true);
            for (int i = 0; i < _rows.Count; i++)
            {
                Object.Destroy(_rows[i]);
            }
            _rows.Clear();
            for (int i = 0; i < _ranks.Count; i++)
            {
                GameObject row = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/InfiniteStage/FriendRankFrame")) as GameObject;
                row.transform.parent = transform;
                row.transform.localPosition = new Vector3(0f, -i * ROW_HEIGHT, 0f);
                int playerId = _ranks[i].GetPlayerId();
                FriendItemV2 friend = FriendGeneralLogicV2.GetFriend(playerId);
                string name = playerId == PlayerGeneralLogicV2.GetPlayerUid() || friend == null ? PlayerGeneralLogicV2.GetNickName() : friend.GetNickName();
                CommonMenuUIData.SetupText(row.transform.Find("RankText"), string.Empty + _ranks[i].GetRank());
                CommonMenuUIData.SetupText(row.transform.Find("NameText"), name);
                CommonMenuUIData.SetupText(row.transform.Find("LevelText"), "Lv." + _ranks[i].GetLevel());
                _rows.Add(row);
            }
        }
    }
}
