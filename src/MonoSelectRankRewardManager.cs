/*
 * A small popup offering two choices, rank and rank reward, over a mask that closes it. Start
 * places the selector toward the lower right and grows it in. Each choice closes the map page and
 * then this popup, and Destroy shrinks the selector before removing the object.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoSelectRankRewardManager : MonoBehaviour
    {
        public const int RANK_TEXT_ID = 10907;
        public const int RANK_REWARD_TEXT_ID = 10908;
        public UILabel _labelRank;
        public UILabel _labelRankReward;
        public GameObject _widgetMask;
        public GameObject _selector;
        public float _tweenDuration;

        public void Start()
        {
            if (GlobalVars.DEVICE_TYPE == GlobalVars.DeviceType.ipad1)
            {
                // X is half the original width less an offset and Y is minus half the height plus
                // one, which, with a centred origin, puts the selector a fixed distance in from
                // the lower right. ipad1 uses larger offsets than every other device.
                _selector.transform.SetX(GlobalVars.ORIG_SCREEN_WIDTH / 2 - 190);
                _selector.transform.SetY(-GlobalVars.ORIG_SCREEN_HEIGHT / 2 + 180);
            }
            else
            {
                _selector.transform.SetX(GlobalVars.ORIG_SCREEN_WIDTH / 2 - 130);
                _selector.transform.SetY(-GlobalVars.ORIG_SCREEN_HEIGHT / 2 + 128);
            }
            UIEventListener.Get(_labelRank.gameObject).onClick = LoadRankManager;
            UIEventListener.Get(_labelRankReward.gameObject).onClick = LoadRankRewardManager;
            UIEventListener.Get(_widgetMask).onClick = Destroy;
            _labelRank.text = LocalizationGeneralLogicData.GetContentById(RANK_TEXT_ID);
            _labelRankReward.text = LocalizationGeneralLogicData.GetContentById(RANK_REWARD_TEXT_ID);
            TweenScale tweenScale = TweenScale.Begin(_selector, _tweenDuration, Vector3.zero);
            tweenScale.from = Vector3.zero;
            tweenScale.to = Vector3.one;
            _selector.transform.localScale = Vector3.zero;
        }

        public void LoadRankManager(GameObject go)
        {
            // Creates and names the menu bar only when none exists; unlike the status panel, no
            // tab is switched here.
            if (GameObject.Find("InsideWorldMenuBar") == null)
            {
                MonoInsideWorldRankBoxPageManager.InitForNormal();
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/InsideWorld/InsideWorldMenuBar")).name = "InsideWorldMenuBar";
            }
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            Destroy();
        }

        public void LoadRankRewardManager(GameObject go)
        {
            // Sends the rank reward request with the rank info type and a fixed array of three
            // values, then closes the map page and this popup.
            RequestStatusManager.ReqInsideWorldRankReward(RankInfoType.rank, new int[] { 1, 2, 3 });
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            Destroy();
        }

        /// <summary>
        /// The optional GameObject parameter lets this method serve directly as the mask's click
        /// handler. The object is removed 0.1 seconds after the tween duration, so the shrink can
        /// finish first; the two-argument Destroy call resolves to Unity's Object.Destroy, not to
        /// this method.
        /// </summary>
        public void Destroy(GameObject go = null)
        {
            TweenScale tweenScale = TweenScale.Begin(_selector, _tweenDuration, Vector3.zero);
            tweenScale.from = Vector3.one;
            tweenScale.to = Vector3.zero;
            _selector.transform.localScale = Vector3.one;
            Destroy(this.gameObject, _tweenDuration + 0.1f);
        }
    }
}
