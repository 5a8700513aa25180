/*
 * Builds the friend-invite page. The page either shows the full invite screen or a single "not
 * open" hint, depending on whether PlayerGeneralLogicV2.aqpm() has reached MiscData.xcd(). Awake
 * creates the back button and, above that threshold, one share button per platform from
 * ShareManager. Init then fills the localized texts and lays out a row of reward icons. Update
 * polls the buttons each frame unless a blocking dialog is open. Destroy and BackCallBack tear the
 * page down and bring back FriendTopBtnManager, and Destroy relies on Init having created
 * _rewardFrames first.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class MonoInviteCodePageManager : MonoBehaviour
    {
        public const int INVITED_TITLE_TEXT_ID = 10243;

        public const int INVITED_HINT_TEXT_ID = 10244;

        public const int INVITED_ONE_PERSON_TEXT_ID = 10245;

        public const int INVITED_MULTI_PERSON_TEXT_ID = 10247;

        public const int ONE_PERSON_AWARD_TEXT_ID = 10246;

        public const int MULTI_PERSON_AWARD_TEXT_ID = 10248;

        public const int SHARE_YOUR_CODE_TEXT_ID = 10249;

        public const int HAS_INVITED_TEXT_ID = 10250;

        public const int INVITE_NOT_OPEN_ID = 10644;

        public const int FROM_FRIEND_TOP_PAGE = 1;

        private BackButton _backButton;

        private ShareTextButton[] _shareButtons;

        private List<EquipmentOnlyIconFrame> _rewardFrames;

        /// <summary>
        /// Centre of the reward icon row in local space; Init spreads the icons symmetrically
        /// around its x and keeps its y and z.
        /// </summary>
        private Vector3 _rewardOrigin = new Vector3(-250f, -178f, -0.1f);

        /// <summary>
        /// Distance in local units between the centres of neighbouring reward icons.
        /// </summary>
        private int _rewardSpacing = 85;

        public void Awake()
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
            this._backButton = new BackButton(gameObject.transform, new Action(this.BackCallBack));
            // Share buttons exist only above the threshold; otherwise _shareButtons stays null,
            // which is why Update checks it before looping.
            if (PlayerGeneralLogicV2.aqpm() >= MiscData.xcd())
            {
                BasePlatform[] array = ShareManager.anna().arvc();
                this._shareButtons = new ShareTextButton[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    // The prefab must have a child named "ShareButton" plus arva() for every
                    // platform arvc() returns, or Find yields null and the scale assignment
                    // throws.
                    Transform t = base.transform.Find("ShareButton" + array[i].arva());
                    t.localScale = Vector3.one * 1.3f;
                    this._shareButtons[i] = new ShareTextButton(t, array[i]);
                }
            }
        }

        public void Init(int scanior)
        {
            // "#1" is the placeholder token; a text without it is shown unchanged, and Replace
            // substitutes every occurrence it finds.
            Regex regex = new Regex("#1");
            // This is the same test as Awake, so the full layout and the share buttons always
            // appear together.
            if (PlayerGeneralLogicV2.aqpm() >= MiscData.xcd())
            {
                string content = LocalizationGeneralLogicData.wvb(10246);
                if (regex.IsMatch(content))
                {
                    // Concatenating with string.Empty turns the value from PriceData.xol() into
                    // text for the placeholder.
                    content = regex.Replace(content, string.Empty + PriceData.xol());
                }
                string content2 = LocalizationGeneralLogicData.wvb(10247);
                if (regex.IsMatch(content2))
                {
                    content2 = regex.Replace(content2, string.Empty + 6);
                }
                string content3 = LocalizationGeneralLogicData.wvb(10250);
                if (regex.IsMatch(content3))
                {
                    content3 = regex.Replace(content3, string.Empty + 6);
                }
                CommonMenuUIData.jkq(base.transform.Find("InviteTitle"), 10243, CommonMenuUIData.jjp, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("InviteHint"), 10244, CommonMenuUIData.jjp, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("InviteOnePerson"), 10245, CommonMenuUIData.jjp, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("OnePersonAward"), content, CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(base.transform.Find("InviteMultiPerson"), content2, CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(base.transform.Find("MultiPersonAward"), 10248, CommonMenuUIData.jjs, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("ShareYourCode"), 10249, CommonMenuUIData.jjp, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("CodeText"), FriendGeneralLogicV2.aqei(), CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(base.transform.Find("HasInvited"), content3, CommonMenuUIData.jjp, true);
                CommonMenuUIData.jkq(base.transform.Find("InvitedNum"), string.Empty + FriendGeneralLogicV2.yzy(), CommonMenuUIData.jjs, true);
                this._rewardFrames = new List<EquipmentOnlyIconFrame>();
                // One icon frame is created per entry of FriendGeneralLogicDataV2.ReservedIconIds,
                // parented to this page and shrunk to 0.7 scale.
                for (int i = 0; i < FriendGeneralLogicDataV2.ReservedIconIds.Length; i++)
                {
                    this._rewardFrames.Add(new EquipmentOnlyIconFrame(null, FriendGeneralLogicDataV2.ReservedIconIds[i]));
                    this._rewardFrames[i].__ndbc1b4c900ffe48d575b5da5().parent = base.transform;
                    this._rewardFrames[i].__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.one * 0.7f;
                    // The index is shifted so the row is centred on _rewardOrigin: with 3 icons
                    // the offsets are -1, 0 and 1, times 85, giving x = -335, -250 and -165 at y
                    // -178.
                    this._rewardFrames[i].__ndbc1b4c900ffe48d575b5da5().localPosition = this._rewardOrigin + new Vector3((float)i - (float)(FriendGeneralLogicDataV2.ReservedIconIds.Length - 1f) / 2f, 0f, 0f) * (float)this._rewardSpacing;
                    this._rewardFrames[i].aizy();
                }
            }
            else
            {
                // Below the threshold only the title and a hint stay visible, and the hint has
                // xcd() substituted for "#1".
                string content4 = LocalizationGeneralLogicData.wvb(10644);
                if (regex.IsMatch(content4))
                {
                    content4 = regex.Replace(content4, string.Empty + MiscData.xcd());
                }
                CommonMenuUIData.jkq(base.transform.Find("InviteTitle"), 10243, CommonMenuUIData.jjp, true, new object[0]);
                CommonMenuUIData.jkq(base.transform.Find("InviteHint"), content4, CommonMenuUIData.jjp, true);
                base.transform.Find("InviteHint").aopz(0f);
                ((Component)base.transform.Find("InviteHint")).GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter;
                // Unused elements are hidden by zero scale, so they remain in the hierarchy and
                // Find still locates them.
                base.transform.Find("InviteOnePerson").localScale = Vector3.zero;
                base.transform.Find("OnePersonAward").localScale = Vector3.zero;
                base.transform.Find("InviteMultiPerson").localScale = Vector3.zero;
                base.transform.Find("MultiPersonAward").localScale = Vector3.zero;
                base.transform.Find("ShareYourCode").localScale = Vector3.zero;
                base.transform.Find("CodeText").localScale = Vector3.zero;
                base.transform.Find("HasInvited").localScale = Vector3.zero;
                base.transform.Find("InvitedNum").localScale = Vector3.zero;
                base.transform.Find("HardCoinIcon").localScale = Vector3.zero;
                // An empty list is still created so Destroy can loop over it in this branch too.
                this._rewardFrames = new List<EquipmentOnlyIconFrame>();
            }
        }

        public void Start()
        {
        }

        public void Update()
        {
            // No button is polled while a dialog with any of these four tags exists, so input does
            // not reach the page underneath.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null)
            {
                return;
            }
            this._backButton.__n452ba1ddef80246c48be7690();
            if (this._shareButtons != null)
            {
                for (int i = 0; i < this._shareButtons.Length; i++)
                {
                    if (this._shareButtons[i] != null)
                    {
                        this._shareButtons[i].__n452ba1ddef80246c48be7690();
                    }
                }
            }
        }

        public void Destroy()
        {
            this._backButton.ahqy();
            for (int i = 0; i < this._rewardFrames.Count; i++)
            {
                this._rewardFrames[i].ajad();
            }
            this._rewardFrames.Clear();
            // Unity destroys the object at the end of the frame, so BackCallBack continues running
            // after this call.
            UnityEngine.Object.Destroy(base.gameObject);
        }

        public void BackCallBack()
        {
            this.Destroy();
            // FriendTopBtnManager is recreated only when absent, and it is renamed so later Find
            // calls by name locate it.
            if (GameObject.Find("FriendTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
            }
        }
    }
}
