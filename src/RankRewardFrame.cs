/*
 * Builds one row of a vertical reward scroller for a ranked or score reward, shared by several
 * features selected through __scanior. The constructor fills the description from localized
 * templates split on 'X'. For condition 3 it compares the player's feature score with the item's
 * rank and shows an active claim button, a disabled one or the already-gotten icon; for conditions
 * 1, 2 and 4 it shows a cup sprite picked by group. Up to four reward icons are created and kept
 * in __itemButtonList, which updateFrameViewV3 refreshes and destroyFrame tears down. Claiming
 * sends a fetch packet and switches the row to the gotten icon at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class RankRewardFrame : IVerticalScrollerFrame
    {
        /// <summary>
        /// Content ids passed to LocalizationGeneralLogicData.GetContentsData for the button label
        /// and the description templates.
        /// </summary>
        private const int kYiQiDi = 10889;

        private const int kGeBuFo = 10899;

        private const int kDaBaiJian = 10898;

        private const int kJieShou = 10197;

        private const int kChongZhiJiangLi = 19924;

        private const int kWeiMianJiangLi0 = 19920;

        private const int kWeiMianJiangLi1 = 19921;

        private const int kWeiMianJiangLi2 = 19922;

        private const int kShenHaiJiangLi = 14352;

        private const int kActicityLuoBoJiangLi = 19921;

        private const int Landmask = 135;

        /// <summary>
        /// Root object of the row; every Find in this class is relative to it.
        /// </summary>
        private GameObject __frame;

        /// <summary>
        /// Owns the reward icon frames. updateFrameViewV3 refreshes each one, and destroyFrame
        /// calls destroy on each and empties the list.
        /// </summary>
        private List<SimpleRectButtonBase> __itemButtonList;

        /// <summary>
        /// Source of the condition, rank, level, number and reward list used throughout.
        /// </summary>
        private RankRewardItem __rankRewardItem;

        /// <summary>
        /// Picks the cup sprite and doubles as the row's name, returned as a string by
        /// getGroupNameV3.
        /// </summary>
        private int __groupNo;

        /// <summary>
        /// Non-null only while the row shows an active claim button. getButtonScriptV3 and
        /// destroyFrame set it back to null.
        /// </summary>
        private GeneralFunctionButtonBase __getButton;

        /// <summary>
        /// One of the public feature constants below. It decides which score, template, packet type
        /// and MenuBarType the row uses.
        /// </summary>
        private int __scanior;

        /// <summary>
        /// Values for the scanior argument.
        /// </summary>
        public const int InsideWorld = 1;

        public const int RunRunRunRandom = 2;

        public const int FactionBattle = 3;

        public const int WorldBossRank = 4;

        public const int Carnival = 5;

        public const int Manjuu = 6;

        public RankRewardFrame(int groupNo, RankRewardItem rankRewardItem, int scanior)
        {
            __itemButtonList = new List<SimpleRectButtonBase>();
            __rankRewardItem = rankRewardItem;
            __groupNo = groupNo;
            __scanior = scanior;

            __frame = (GameObject) GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/Map/InsideWorld/RewardFrame"));

            // The claim button label is set even on rows where the button stays hidden.
            CommonMenuUIData.CommonMenuUIDataSetV3(__frame.transform.Find("GetButton/ButtonText"), kJieShou, CommonMenuUIData.button, true);

            string[] data = null;
            // Conditions 1 and 2 use fixed templates and condition 4 uses fixed text. Every other
            // condition takes its template from the feature, and only InsideWorld,
            // RunRunRunRandom, FactionBattle, WorldBossRank and Manjuu are mapped; any other
            // scanior value throws.
            if (__rankRewardItem.GetCondition() == 1) {
                data = LocalizationGeneralLogicData.GetContentsData(kDaBaiJian).Split('X');
            } else if (__rankRewardItem.GetCondition() == 2) {
                data = LocalizationGeneralLogicData.GetContentsData(kGeBuFo).Split('X');
            } else if (__rankRewardItem.GetCondition() == 4) {
                // Condition 4 writes the description directly and leaves data null, so neither
                // fill-in branch below runs.
                CommonMenuUIData.CommonMenuUIDataSetV3(__frame.transform.Find("DespText"), LocalizationGeneralLogicData.GetContentsData(kChongZhiJiangLi), CommonMenuUIData.normal, true);
            } else {
                int dataIndex = 0;
                switch (__scanior)
                {
                    case RankRewardFrame.InsideWorld:
                        dataIndex = kWeiMianJiangLi0;
                        break;
                    case RankRewardFrame.RunRunRunRandom:
                        dataIndex = kWeiMianJiangLi1;
                        break;
                    case RankRewardFrame.FactionBattle:
                        dataIndex = kWeiMianJiangLi2;
                        break;
                    case RankRewardFrame.WorldBossRank:
                        dataIndex = kShenHaiJiangLi;
                        break;
                    case RankRewardFrame.Manjuu:
                        dataIndex = kActicityLuoBoJiangLi;
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException("Unknown scanior: " + __scanior);
                }
                data = LocalizationGeneralLogicData.GetContentsData(dataIndex).Split('X');
            }
            // A template split into three pieces p0, p1, p2 becomes p0 + rank + p1 + level + p2,
            // so rank 3 and level 50 read p0 3 p1 50 p2. Any other piece count, except two, leaves
            // DespText untouched.
            if (data != null && data.Length == 3) {
                CommonMenuUIData.CommonMenuUIDataSetV3(__frame.transform.Find("DespText"), data[0] + __rankRewardItem.GetRank() + 
                                                   data[1] + __rankRewardItem.GetLevel() + 
                                                   data[2], CommonMenuUIData.normal, true);
            }else if (data != null && data.Length == 2) {
                // With two pieces only the rank is inserted. WorldBossRank formats it through
                // DeepSeaGeneralLogic.apzh; the others use the plain number.
                string rank;
                if (__scanior == RankRewardFrame.WorldBossRank) {
                    rank = DeepSeaGeneralLogic.apzh(__rankRewardItem.GetRank());
                } else {
                    rank = __rankRewardItem.GetRank().ToString();
                }

                CommonMenuUIData.CommonMenuUIDataSetV3(__frame.transform.Find("DespText"), data[0] + rank + data[1], CommonMenuUIData.normal, true);
            }
            // For condition 3, GetRank() is the score the player must reach. If it is met and the
            // reward is unclaimed, a live claim button appears; if it is met and claimed, the
            // gotten icon appears; if it is not met, the button shows its disabled look and gets
            // no click handler. A scanior with no case here shows neither.
            if (__rankRewardItem.GetCondition() == 3 ) {
                switch (__scanior)
                {
                    case RankRewardFrame.InsideWorld:
                        if(InsideWorldGeneralLogic.GetTotalNumberOfChallengesPassed() >= __rankRewardItem.GetRank()) {
                            if(InsideWorldGeneralLogic.IsRewardEventBoxUnopened(__rankRewardItem.GetNo())) {
                                __frame.transform.Find("GetButton").localScale = Vector3.one;
                                __getButton = new GeneralFunctionButtonBase(__frame.transform.Find("GetButton"), new Action(getButtonScriptV3), 100, 60);
                            }else {
                                __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
                            }
                        }else {
                            // Locked look: only ButtonDisable is visible and __getButton stays
                            // null, so the row has no claim action.
                            __frame.transform.Find("GetButton").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonDisable").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonUp").localScale = Vector3.zero;
                            __frame.transform.Find("GetButton/ButtonDown").localScale = Vector3.zero;
                        }
                        break;
                    case RankRewardFrame.RunRunRunRandom:
                        if (AdditionalStoryGeneralLogic.GetTotalPoint(AdditionalStoryType.RunRunRun) >= __rankRewardItem.GetRank()) {

                            if(!AdditionalStoryGeneralLogic.HasGottenReward(AdditionalStoryType.RunRunRun, __rankRewardItem.GetNo())) {
                                __frame.transform.Find("GetButton").localScale = Vector3.one;
                                __getButton = new GeneralFunctionButtonBase(__frame.transform.Find("GetButton"), new Action(getButtonScriptV3), 100, 60);
                            }else {
                                __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
                            }
                        }else {
                            __frame.transform.Find("GetButton").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonDisable").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonUp").localScale = Vector3.zero;
                            __frame.transform.Find("GetButton/ButtonDown").localScale = Vector3.zero;
                        }
                        break;
                    case RankRewardFrame.FactionBattle:
                        if (FactionBattleGeneralLogic.GetUserFactionPoint() >= __rankRewardItem.GetRank()) {
                            if(!FactionBattleGeneralLogic.IsFactionBattleScoreRewardFetched(__rankRewardItem.GetNo())) {
                                __frame.transform.Find("GetButton").localScale = Vector3.one;
                                __getButton = new GeneralFunctionButtonBase(__frame.transform.Find("GetButton"), new Action(getButtonScriptV3), 100, 60);
                            }else {
                                __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
                            }
                        }else {
                            __frame.transform.Find("GetButton").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonDisable").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonUp").localScale = Vector3.zero;
                            __frame.transform.Find("GetButton/ButtonDown").localScale = Vector3.zero;
                        }
                        break;
                    case RankRewardFrame.WorldBossRank:
                        if (DeepSeaGeneralLogic.GetCurrDeepSeaScore() >= __rankRewardItem.GetRank()) {
                            if(!DeepSeaGeneralLogic.IsDeepSeaStoryScoreRewardFetched(__rankRewardItem.GetNo())) {
                                __frame.transform.Find("GetButton").localScale = Vector3.one;
                                __getButton = new GeneralFunctionButtonBase(__frame.transform.Find("GetButton"), new Action(getButtonScriptV3), 100, 60);
                            }else {
                                __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
                            }
                        }else {
                            __frame.transform.Find("GetButton").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonDisable").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonUp").localScale = Vector3.zero;
                            __frame.transform.Find("GetButton/ButtonDown").localScale = Vector3.zero;
                        }
                        break;
                    case RankRewardFrame.Manjuu:
                        if (CarnivalGeneralLogic.GetCurPoint() >= __rankRewardItem.GetRank()) {
                            if(!CarnivalGeneralLogic.IsCarnivalStoryScoreRewardFetched(__rankRewardItem.GetNo())) {
                                __frame.transform.Find("GetButton").localScale = Vector3.one;
                                __getButton = new GeneralFunctionButtonBase(__frame.transform.Find("GetButton"), new Action(getButtonScriptV3), 100, 60);
                            }else {
                                __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
                            }
                        }else {
                            __frame.transform.Find("GetButton").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonDisable").localScale = Vector3.one;
                            __frame.transform.Find("GetButton/ButtonUp").localScale = Vector3.zero;
                            __frame.transform.Find("GetButton/ButtonDown").localScale = Vector3.zero;
                        }
                        break;
                }
            }else if(__rankRewardItem.GetCondition() == 1 || __rankRewardItem.GetCondition() == 2 || __rankRewardItem.GetCondition() == 4) {
                // Groups 0, 1 and 2 take sprites 0 to 2 and every other group takes sprite 3, so
                // the container needs at least four sprites.
                Transform cupIcon = __frame.transform.Find("RewardCupIcon");
                cupIcon.localScale = Vector3.one;

                switch (__groupNo)
                {
                    case 0:
                        cupIcon.GetComponent<SpriteRenderer>().sprite = cupIcon.GetComponent<MonoSpriteContainer>().sprites[0];
                        break;
                    case 1:
                        cupIcon.GetComponent<SpriteRenderer>().sprite = cupIcon.GetComponent<MonoSpriteContainer>().sprites[1];
                        break;
                    case 2:
                        cupIcon.GetComponent<SpriteRenderer>().sprite = cupIcon.GetComponent<MonoSpriteContainer>().sprites[2];
                        break;
                    default:
                        cupIcon.GetComponent<SpriteRenderer>().sprite = cupIcon.GetComponent<MonoSpriteContainer>().sprites[3];
                        break;
                }
            }

            /* reward list */
            List<RewardItem> rewardItemV3List = rankRewardItem.GetRewardList();
            // At most four rewards are shown, in the nodes Reward0 to Reward3; any further entries
            // are ignored.
            int rewardItemCount = Math.Min(rewardItemV3List.Count, 4);
            for (int i = 0; i < rewardItemCount; i += 1) {
                RewardItem rewardItemV3 = rewardItemV3List[i];
                Transform rewardV3 = __frame.transform.Find("Reward" + i);
                // The slot is revealed before the type check, so a reward of type 0 or below shows
                // an empty slot.
                rewardV3.localScale = Vector3.one;

                if (rewardItemV3.GetItemType() == 1) {   //equipment V3
                    // Item type 1 builds an equipment icon, scaled to 0.85 and placed at z -0.1.
                    // Types 2 and up build a non-equipment icon at z -0.05.
                    EquipmentOnlyIconFrame equipmentIconFrameV3 = new EquipmentOnlyIconFrame(equipmentOnlyIconFrame_onEquipmentV3, rewardItemV3.GetRewardEquipmentId(), rewardItemV3.GetQuality(), rewardItemV3.GetItemType(), rewardItemV3.GetAmount(), 1f, 2);
                    equipmentIconFrameV3.transform.parent = rewardV3;
                    equipmentIconFrameV3.transform.localPosition = new Vector3(0, 0, -0.1f);
                    equipmentIconFrameV3.transform.localScale = Vector3.one * 0.85f;
                    equipmentIconFrameV3.UpdateInfo();
                    // Kept in the list so the scroller's refresh and teardown reach the icon.
                    __itemButtonList.Add(equipmentIconFrameV3);
                } else if (rewardItemV3.GetItemType() >= 2) {
                    NonEquipmentOnlyIconFrame nonEquipmentIconFrame = new NonEquipmentOnlyIconFrame(nonEquipmentOnlyIconFrame_onClick, rewardItemV3.GetItemType(), 1f, rewardItemV3.GetAmount(), 2);
                    nonEquipmentIconFrame.transform.parent = rewardV3;
                    nonEquipmentIconFrame.transform.localPosition = new Vector3(0, 0, -0.05f);
                    __itemButtonList.Add(nonEquipmentIconFrame);
                }
            }
        }

        /// <summary>
        /// Sends one FetchScoreRewardWritePacket with the feature's reward type and the item
        /// number. It then marks the row as claimed straight away, without waiting for the server's
        /// reply.
        /// </summary>
        public void getButtonScriptV3() {
            switch (__scanior)
            {
                case RankRewardFrame.InsideWorld:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.InsideStory, __rankRewardItem.GetNo()));
                    break;
                case RankRewardFrame.RunRunRunRandom:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.RunRunRun, __rankRewardItem.GetNo()));
                    break;
                case RankRewardFrame.FactionBattle:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.FactionBattle, __rankRewardItem.GetNo()));
                    break;
                case RankRewardFrame.Carnival:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.Carnival, __rankRewardItem.GetNo()));
                    break;
                case RankRewardFrame.WorldBossRank:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.WorldBoss, __rankRewardItem.GetNo()));
                    break;
                case RankRewardFrame.Manjuu:
                    MonoNetworkManagerV2.GetInstance().SendPack(new FetchScoreRewardWritePacket(ScoreRewardType.Manjuu, __rankRewardItem.GetNo()));
                    break;
            }
            // The button is hidden and released even when scanior matched no case and nothing was
            // sent.
            __frame.transform.Find("GetButton").localScale = Vector3.zero;
            __getButton = null;
            __frame.transform.Find("AlreadyGottenIcon").localScale = Vector3.one;
        }

        /// <summary>
        /// Tears down this row and any open menu bar before opening the equipment detail page with
        /// the MenuBarType that matches scanior. An unknown scanior throws after the teardown.
        /// </summary>
        public void equipmentOnlyIconFrame_onEquipmentV3(EquipmentMetaBase equipmentSampleData) {
            destroyFrame();
            destroyMenuBar();

            // A manager is created only when none named EquipmentDetailPageManager exists. The
            // lookup below goes by tag, so the prefab has to carry that tag.
            if (null == GameObject.Find("EquipmentDetailPageManager")) {
                ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/Equipment/EquipmentDetailPageManager"))).name = "EquipmentDetailPageManager";
            }
            switch(__scanior) {
                case RankRewardFrame.InsideWorld:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.InsideWorldQuest);
                    break;
                case RankRewardFrame.RunRunRunRandom:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.RunRunRunRandomLevel);
                    break;
                case RankRewardFrame.FactionBattle:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.FactionBattle);
                    break;
                case RankRewardFrame.Carnival:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.Carnival);
                    break;
                case RankRewardFrame.Manjuu:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.CarnivalManjuu);
                    break;
                case RankRewardFrame.WorldBossRank:
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentSampleData, MenuBarType.WorldBoss);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException("Unknown scainor:" + __scanior);
            }
        }

        /// <summary>
        /// Unlike the equipment path, this keeps the row itself and closes only the menu bars
        /// before opening the non-equipment detail page.
        /// </summary>
        public void nonEquipmentOnlyIconFrame_onClick(int itemType) {
            destroyMenuBar();

            if (null == GameObject.Find("NonEquipmentDetailPageManager")) {
                ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/General/NonEquipmentDetailPageManager"))).name = "NonEquipmentDetailPageManager";
            }
            switch(__scanior) {
                case RankRewardFrame.InsideWorld:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.InsideWorldQuest);
                    break;
                case RankRewardFrame.RunRunRunRandom:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.RunRunRunRandomLevel);
                    break;
                case RankRewardFrame.FactionBattle:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.FactionBattle);
                    break;
                case RankRewardFrame.Carnival:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.Carnival);
                    break;
                case RankRewardFrame.Manjuu:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.CarnivalManjuu);
                    break;
                case RankRewardFrame.WorldBossRank:
                    GameObject.FindWithTag("NonEquipmentDetailPageManager").GetComponent<MonoNonEquipmentDetailPageManager>().Init(itemType, MenuBarType.WorldBoss);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException("Unknown scainor:" + __scanior);
            }
        }

        /// <summary>
        /// Closes each of the six known menu bars and reward box pages that exists. Some are found
        /// by name and some by tag, so the way each is looked up has to match how it was created.
        /// </summary>
        private void destroyMenuBar()
        {
            if ((bool)GameObject.Find("InsideWorldMenuBar")) {
                GameObject.Find("InsideWorldMenuBar").GetComponent<MonoInsideWorldMenuBar>().Destroy();
            }
            if ((bool)GameObject.Find("RunRunRunRewardBoxPageManager")) {
                GameObject.Find("RunRunRunRewardBoxPageManager").GetComponent<MonoRunRunRunRewardBoxPageManager>().Destroy();
            }
            if ((bool)GameObject.Find("FactionBattleMenuBar")) {
                GameObject.Find("FactionBattleMenuBar").GetComponent<MonoFactionBattleMenuBar>().Destroy();
            }
            if ((bool)GameObject.FindWithTag("WorldBossRankMenuBar")) {
                GameObject.FindWithTag("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().Destroy();
            }
            if ((bool)GameObject.FindWithTag("DeepSeaMenuBar")) {
                GameObject.FindWithTag("DeepSeaMenuBar").GetComponent<MonoDeepSeaMenuBar>().Destroy();
            }
            if ((bool)GameObject.FindWithTag("GeneralRewardBoxPageManager")) {
                GameObject.FindWithTag("GeneralRewardBoxPageManager").GetComponent<MonoGeneralRewardBoxPageManager>().Destroy();
            }
        }

        /// <summary>
        /// The root is destroyed first, then each icon's own destroy runs. Clearing the list makes
        /// a second call skip the icons.
        /// </summary>
        public void destroyFrame()
        {
            UnityEngine.Object.Destroy(__frame);
            foreach (SimpleRectButtonBase button in __itemButtonList)
            {
                button.destroy();
            }
            __itemButtonList.Clear();
            __getButton = null;
        }

        public Transform transform()
        {
            return __frame.transform;
        }

        /// <summary>
        /// Returns 135, the same value as Landmask, which the scroller reads as the item height.
        /// </summary>
        public int getGroupNoV3()
        {
            return 0x87;
        }

        public string getGroupNameV3()
        {
            // The group number as text, so group 2 gives "2".
            return string.Empty + __groupNo;
        }

        public void updateFrameViewV3()
        {
            // Icons are refreshed first, then the claim button if one is live.
            for (int i = 0; i < __itemButtonList.Count; i++)
            {
                __itemButtonList[i].updateInfo();
            }
            if (__getButton != null)
            {
                __getButton.updateInfo();
            }
        }

        // The frame's calls under the names the reward boxes use.
        public void UpdateButton() { updateFrameViewV3(); }
        /// <summary>
        /// Every refresh-style name here does the same full refresh of icons and button.
        /// </summary>
        public void HandleTouch() { updateFrameViewV3(); }
        public void CheckTouch() { updateFrameViewV3(); }
        public void TryLoadTexture() { updateFrameViewV3(); }
        public void OnScrollingEnd() { updateFrameViewV3(); }
        /// <summary>
        /// Every destroy-style name ends in destroyFrame, so any of them removes the root and all
        /// icons.
        /// </summary>
        public void DestroyUI() { destroyFrame(); }
        public void Destroy() { destroyFrame(); }
        public void OnDestroy() { destroyFrame(); }
        public void RemoveTexture() { destroyFrame(); }
        public string GetFrameKey() { return getGroupNameV3(); }
        public string GetKeyID() { return getGroupNameV3(); }
        /// <summary>
        /// Returns the group name string, the same as GetFrameKey, not a height.
        /// </summary>
        public string GetHeightInScroller() { return getGroupNameV3(); }
        public string __n1f18d650d205d71d934c3646() { return getGroupNameV3(); }
        public Transform GetFrameRoot() { return transform(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return getGroupNameV3(); }
        Transform IVerticalScrollerFrame.GetTransform() { return transform(); }
        /// <summary>
        /// Height comes from getGroupNoV3, the fixed 135, not from __groupNo.
        /// </summary>
        int IVerticalScrollerFrame.GetItemHeight() { return getGroupNoV3(); }
    }
}
