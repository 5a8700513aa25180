using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Menu bar over the community rank box. The scanior is where it was opened from (1 the map,
    /// 2 the community pages; the member detail dialog reads it to choose its way back); the
    /// page is the rank type the box first shows. Back returns to the map.
    /// </summary>
    public class MonoCommunityRankBoxPageMenuBar : MonoBehaviour
    {
        private int _scanior;
        private BackButton _backButton;

        public void Init(int scanior, int rankType)
        {
            _scanior = scanior;
            GameObject backButtonGo = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(backButtonGo.transform, BackCallBack);
            if (GameObject.FindWithTag("CommunityRankBoxPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/CommunityRankBoxPageManager")).name = "CommunityRankBoxPageManager";
            }
            GameObject.FindWithTag("CommunityRankBoxPageManager").GetComponent<MonoCommunityRankBoxPageManager>().ShowRankType(rankType);
        }

        public int GetScanior()
        {
            return _scanior;
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("ViewMemberDetailDialog") != null ||
                RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
        }

        public void BackCallBack()
        {
            Destroy();
            if (GameObject.FindWithTag("MapPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(MonoMapPageManager.FROM_TOP_TO_SPECIAL_MAP);
            }
        }

        /// <summary>
        /// The rank box and the back button are not children of the bar, so they go with it.
        /// </summary>
        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            if (GameObject.FindWithTag("CommunityRankBoxPageManager") != null)
            {
                GameObject.FindWithTag("CommunityRankBoxPageManager").GetComponent<MonoCommunityRankBoxPageManager>().Destroy();
            }
            Object.Destroy(gameObject);
        }
    }
}
