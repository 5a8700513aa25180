/*
 * Shows a small dialog for a ranked player. InitWithRankPlayerItem fills in the icon, labels and
 * two buttons from a RankPlayerItem and scales GeneralFG up; Destroy removes the dialog and scales
 * GeneralFG back to zero. The first button opens the player's detail page, using friend data from
 * the world boss lookup or the friend list, or sends a GetPlayerMetaWritePacket when neither has
 * the player. ShowPlayerDetail caches the player, closes the dialog and hands the player to a
 * FriendDetailPageManager, closing whichever of the listed menu bars it finds. Update checks the
 * buttons only while no system dialog is showing.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoViewPlayerDetailDialog : MonoBehaviour
    {
        private const int VIP_CASE_FRIENDID = 10112;
        private const int VIP_ASK_FOR_HELP_CASELEVEL = 10024;
        private const int VIP_VIEW_PLAYER_BTN_FACEBOOK_FRIEND = 10014;
        private const int NA_23_27 = 10571;
        private const int VIP_VIEW_PLAYER_BTN_CLOSE = 10012;
        public const int WORLDBOSS_RANK_PLAYER_DETAIL = 1;
        /// <summary>
        /// Player ID taken from the rank item; the ID label shows it, and Button1CallBack looks the
        /// player up by it.
        /// </summary>
        private int playerKey;
        private GeneralFunctionButtonBase _toDetailBtn;
        private GeneralFunctionButtonBase _exitBtn;

        public void InitWithRankPlayerItem(RankPlayerItem rankPlayerItem)
        {
            playerKey = rankPlayerItem.GetPlayerID();
            GameObject gameObject = Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Friend/FriendIcon") as GameObject) as GameObject;
            // The position is set before parenting, so it is a world position, which Unity keeps
            // when the icon becomes a child of the dialog.
            gameObject.transform.position = new Vector3(-80f, 60f, 48.4f);
            gameObject.transform.parent = transform;
            FriendGeneralLogicDataV2.ApplyIcon(gameObject.transform.Find("Icon"), rankPlayerItem.GetHeadTextureID());
            // An empty title moves the name and society lines up by 40 units to fill the gap; a
            // title of any length gives an offset of 0.
            float offset = (rankPlayerItem.GetTitle().Length != 0) ? 0 : 40;
            transform.Find("NameText").position += new Vector3(0.0f, offset, 0.0f);
            transform.Find("SocietyText").position += new Vector3(0.0f, offset, 0.0f);
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("TitleText"), rankPlayerItem.GetTitle(), CommonMenuUIData.VIPDetailPageTitle);
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("NameText"), rankPlayerItem.GetPlayerName(), CommonMenuUIData.GeneralButtonText);
            // The level and ID lines are a localized caption followed directly by the number with
            // no separator, whereas the society line adds ": ".
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("LevelText"), LocalizationGeneralLogicData.GetStringByKeyID(VIP_ASK_FOR_HELP_CASELEVEL) + rankPlayerItem.GetPlayerLevel(), CommonMenuUIData.GeneralButtonText, false);
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("IDText"), LocalizationGeneralLogicData.GetStringByKeyID(VIP_CASE_FRIENDID) + playerKey.ToString(), CommonMenuUIData.GeneralButtonText, true);
            string job = rankPlayerItem.GetArmyGroupName();
            // Without an army group name, the society line is hidden by scaling it to zero instead
            // of being left blank.
            if (job.Length > 0)
            {
                CommonMenuUIData.SetLocalizedUILabel(transform.Find("SocietyText"), LocalizationGeneralLogicData.GetStringByKeyID(NA_23_27) + ": " + job, CommonMenuUIData.ActivityListOrder, true);
            }
            else
            {
                transform.Find("SocietyText").localScale = UnityEngine.Vector3.zero;
            }
            _toDetailBtn = new GeneralShortFunctionButton(transform.Find("Button1"), Button1CallBack);
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("Button1/ButtonText"), VIP_VIEW_PLAYER_BTN_FACEBOOK_FRIEND,
                    CommonMenuUIData.GeneralButtonText);
            _exitBtn = new GeneralShortFunctionButton(transform.Find("Button2"), Button2CallBack);
            CommonMenuUIData.SetLocalizedUILabel(transform.Find("Button2/ButtonText"), VIP_VIEW_PLAYER_BTN_CLOSE,
                CommonMenuUIData.GeneralButtonText);
            // GeneralFG is scaled up here and back to zero in Destroy, so the dialog should always
            // be closed through Destroy.
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.UIFrameScale;
        }

        public void Update()
        {
            // Button input pauses while any system dialog is open; a busy request does not pause
            // this dialog.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
            {
                return;
            }
            if (_toDetailBtn != null)
            {
                _toDetailBtn.RecalculateIfNeeded();
            }
            if (_exitBtn != null)
            {
                _exitBtn.RecalculateIfNeeded();
            }
        }

        public void Button1CallBack()
        {
            // 先从世界BOSS的数据里面找，如果没有找到，再从好友的集合里面去查找
            FriendItemV2 friend = WorldBossGeneralLogic.GetFriendIfNeedByID(playerKey);
            if (friend == null)
            {
                friend = FriendGeneralLogicV2.GetFriendByID(playerKey);
            }
            if (friend != null)
            {
                ShowPlayerDetail(friend);
            } else {//如果数据不完全，发包询问服务器
                // After the packet is sent nothing more happens here, and the dialog stays open.
                GetPlayerMetaWritePacket writePacket = new GetPlayerMetaWritePacket(playerKey);
                MonoNetworkManagerV2.GetInstance().SendPack(writePacket);
            }
        }

        public void ShowPlayerDetail(FriendItemV2 friendBase)
        {
            //缓存对手信息
            WorldBossGeneralLogic.SetNowViewFriend(friendBase);
            // Destroy also hides GeneralFG. Unity removes the GameObject only at the end of the
            // frame, so the lookups below still run.
            Destroy();
            // The page is created only if it is missing, and is found again by tag for each Init
            // call.
            if ((UnityEngine.Object)GameObject.Find("FriendDetailPageManager") == (UnityEngine.Object)null)
            {
                UnityEngine.Object.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/Friend/FriendDetailPageManager")).name = "FriendDetailPageManager";
            }
            // Each menu bar that is found passes its own Init code, 11 to 14, and is then
            // destroyed; the bars are checked in this order and every match runs.
            if ((bool)(UnityEngine.Object)GameObject.Find("WorldBossRankMenuBar"))
            {
                GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Init(friendBase, 11);
                GameObject.Find("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().Destroy();
            }
            if ((bool)(UnityEngine.Object)GameObject.Find("InsideWorldMenuBar"))
            {
                GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Init(friendBase, 12);
                GameObject.Find("InsideWorldMenuBar").GetComponent<MonoInsideWorldMenuBar>().Destroy();
            }
            if ((bool)(UnityEngine.Object)GameObject.Find("FactionBattleMenuBar"))
            {
                GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Init(friendBase, 13);
                GameObject.Find("FactionBattleMenuBar").GetComponent<MonoFactionBattleMenuBar>().Destroy();
            }
            if ((bool)(UnityEngine.Object)GameObject.Find("DeepSeaMenuBar"))
            {
                GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Init(friendBase, 14);
                GameObject.Find("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().Destroy();
            }
        }

        public void Button2CallBack()
        {
            Destroy();
        }

        /// <summary>
        /// Used by both buttons and by ShowPlayerDetail; GeneralFG must exist, because Find is used
        /// here without a null check.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
            GameObject.Find("GeneralFG").transform.localScale = UnityEngine.Vector3.zero;
        }
    }
}
