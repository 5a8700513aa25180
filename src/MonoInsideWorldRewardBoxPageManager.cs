/*
 * Lists inside-world rewards in a single scrolling column with three world-line tabs, for one of
 * two reward types that share this component and prefab. The menu bar creates the page and then
 * calls Init with the type. Awake has already built a list through HandleButtons, but rewardType
 * is still 0 then, so the filter keeps no items and the list Init builds is the first one shown.
 * The static curTab and scrollPositions are shared by both types and survive page recreation. As a
 * result, the score page shows the world line last chosen on either page, and both pages read the
 * same saved offsets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoInsideWorldRewardBoxPageManager : MonoBehaviour
    {
        //这两个界面的内容暂时算是写死的
        private const int WORLD_LINE_01_TEXT_ID = 10886;

        private const int ROW_LENGTH = 1;
        private const int FRAME_OFFSET_X = 410;
        private const int FRAME_OFFSET_Y = 135;
        private const int FRAME_START_POS_X = -200;
        private const int FRAME_START_POS_Y = 10;
        private const int MOVE_NUBMER_FOR_LINE_3 = -40;
        public const int TOP_RESTRICT = 290;
        public const int TOP_RESTRICT_IPAD = 290;    
        public const int TOP_RESTRICT_IPHONE_5 = 290;
        public const float MOVE_RATIO = 1f;
        private const int BOTTOM_RESTRICT_IPAD = 200;
        private const int BOTTOM_RESTRICT = 208;
        private const int BOTTOM_RESTRICT_IPHONE_5 = 200;
        private const int BUTTOM_OFFSET_IPAD = 20;
        private const int BUTTOM_OFFSET = 20;
        private const int BUTTOM_OFFSET_IPHONE_5 = 20;
        public const int RANK_REWARD_TYPE = 1;
        public const int SCORE_REWARD_TYPE = 2;
        private int frameStartPosY = 60;
        /// <summary>
        /// Indexed by tab 1 to 3, with slot 0 unused. It is cleared by ClearScrollPositions on the
        /// menu bar's back path.
        /// </summary>
        private static readonly float[] scrollPositions = new float[4];
        private VerticalScrollerBase scroller;
        private List <RankRewardFrame> rankRewardFrames;
        private List < TabbedShortFunctionButton > tabbedShortFunctionButtons;
        /// <summary>
        /// Starts at 1 and is written at the end of UpdateRankRewardFrameList, so while that method
        /// runs it still names the previous tab.
        /// </summary>
        private static int curTab=1;
        private int rewardType;
        private float scrollWidth;
        public static void ClearScrollPositions()
        {
            for (int i = 0; i < scrollPositions.Length; i++)
            {
                scrollPositions[i] = 0;
            }
        }
        public void Awake()
        {
            // scrollWidth is passed as the scroller's second argument and is also compared with
            // the scroll offset before that offset is saved. With 290 in every mode and a virtual
            // width of 1136, it is 278.
            scrollWidth = GlobalVars.virtualScreenWidth / 2 - CommonMenuUIData.GetDataByScreenMode
                                                                 (TOP_RESTRICT, TOP_RESTRICT_IPAD, TOP_RESTRICT_IPHONE_5);
            int cropUpper = GlobalVars.virtualScreenWidth / 2 - CommonMenuUIData.GetDataByScreenMode(BOTTOM_RESTRICT_IPAD, BOTTOM_RESTRICT_IPHONE_5, BOTTOM_RESTRICT);
            int cropLower = -GlobalVars.virtualScreenWidth / 2 + CommonMenuUIData.GetDataByScreenMode(BUTTOM_OFFSET, BUTTOM_OFFSET_IPAD, BUTTOM_OFFSET_IPHONE_5);
            scroller = new VerticalScrollerBase(transform, (int)scrollWidth, -GlobalVars.virtualScreenHeight / 2, GlobalVars.virtualScreenHeight / 2, cropUpper, cropLower, MOVE_RATIO);
            rankRewardFrames = new List<RankRewardFrame>();
            tabbedShortFunctionButtons = new List < TabbedShortFunctionButton >();
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine01"), WorldLine01CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine02"), WorldLine02CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine03"), WorldLine03CallBack));
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine01/ButtonText"),
                WORLD_LINE_01_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine02/ButtonText"),
                WORLD_LINE_01_TEXT_ID + 1, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine03/ButtonText"),
                WORLD_LINE_01_TEXT_ID + 2, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            // Runs before Init while rewardType is still 0, so no frames pass the filter. A
            // missing list still triggers the request.
            HandleButtons();
        }

        public void Start()
        {
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null
                || GameObject.FindWithTag("ErrorDialog") != null
                || GameObject.FindWithTag("ExceptionAlertDialog") != null
                || GameObject.FindWithTag("QuitConfirmDialog") != null
                || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
                || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null
                || GameObject.FindWithTag("ViewPlayerDetailDialog") != null
                )
            {
                return;
            }
            if (scroller != null)
            {
                scroller.Update();
                if (!scroller.CheckIsQuickMove())
                {
                    if (scroller.CheckIsSlowMove())
                    {
                        for (int i = 0; i < rankRewardFrames.Count; i++)
                        {
                            rankRewardFrames[i].CheckTouch();
                        }
                    }
                }
            }
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                tabbedShortFunctionButtons[i].CheckTouch();
            }
        }

        public void Init(int type)
        {
            rewardType = type;
            // The score type clears the tab list, so UpdateDisplay and Update skip all tabs. It
            // also hides the tabs by scaling them to zero and starts frames at y 0 instead of 60.
            if (rewardType == SCORE_REWARD_TYPE)
            {
                tabbedShortFunctionButtons.Clear();
                transform.Find("WorldLine01").localScale = Vector3.zero;
                transform.Find("WorldLine02").localScale = Vector3.zero;
                transform.Find("WorldLine03").localScale = Vector3.zero;
                frameStartPosY = 0;
            }
            // Rebuilds the list for the shared curTab using the type just set.
            HandleButtons();
        }

        private void HandleButtons()
        {
            switch (curTab)
            {
                case 1:
                    WorldLine01CallBack();
                    break;
                case 2:
                    WorldLine02CallBack();
                    break;
                case 3:
                    WorldLine03CallBack();
                    break;
            }
        }

        private void WorldLine01CallBack()
        {
            UpdateDisplay(1);
            UpdateRankRewardFrameList(1);
        }

        private void WorldLine02CallBack()
        {
            UpdateDisplay(2);
            UpdateRankRewardFrameList(2);
        }

        private void WorldLine03CallBack()
        {
            UpdateDisplay(3);
            UpdateRankRewardFrameList(3);
        }
        public void UpdateDisplay(int curPage)
        {
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                transform.Find("WorldLine0" + (i + 1)).gameObject.SetActive(true);
                tabbedShortFunctionButtons [i].SetButtonUnlocked();
                if (curPage == i + 1)
                {
                    tabbedShortFunctionButtons[i].SetButtonLocked();
                    transform.Find("WorldLine0" + (i + 1)+"/ButtonText").renderer.material.SetColor("_Color", CommonMenuUIData.TEXT_COLOR_NORMAL);
                }
                else
                {
                    tabbedShortFunctionButtons[i].SetButtonUnlocked();
                    transform.Find("WorldLine0" + (i + 1)+"/ButtonText").renderer.material.SetColor("_Color", CommonMenuUIData.TEXT_COLOR_DISABLE);
                }
            }
        }

        private void UpdateRankRewardFrameList(int tabIndex)
        {
            for (int i = 0; i < rankRewardFrames.Count; i++)
            {
                rankRewardFrames[i].Destroy();
            }
            //界面刷新，重新计算排名显示以及组装数据
            rankRewardFrames.Clear();
            scroller.ClearAllFrames();
            var rankRewards = InsideWorldGeneralLogic.GetRankRewardListById(tabIndex);
            if (rankRewards != null)
            {
                int i = 0;
                for (int j = 0; j < rankRewards.Count; j++)
                {
                    var rankRewardItem =rankRewards[j];
                    var currentRewardType = rankRewardItem.GetRewardType();
                    // Rank rewards keep reward types 1 and 2, and score rewards keep type 3. i
                    // counts only the kept items, so the numbers passed to RankRewardFrame have no
                    // gaps for skipped items.
                    if (rewardType == RANK_REWARD_TYPE && (currentRewardType == 1 || currentRewardType == 2)
                        || rewardType == SCORE_REWARD_TYPE && currentRewardType == 3)
                    {
                        HandleRankRewardItem(i++, rankRewardItem);
                    }
                }
                // Saves the outgoing tab's offset unless it equals scrollWidth; curTab still names
                // the old tab here. The new tab's saved offset is then applied if it is nonzero.
                if (scroller.GetScrollingPosition() != scrollWidth)
                {
                    scrollPositions[curTab] = scroller.GetScrollingPosition();
                }
                if (scrollPositions[tabIndex] != 0)
                {
                    float realScrollPosition = scroller.SetPosition(scrollPositions[tabIndex]);
                }
            }
            else
            {
                RequestStatusManager.SendGetEventRankRewardREQ(RankInfoType.BattleRank, new int[]{1, 2, 3});
            }
            curTab = tabIndex;
        }
        private void HandleRankRewardItem(int rewardAmount, RankRewardItem rankRewardItem)
        {
            // When AddFrame returns true the frame is destroyed at once and never tracked.
            var rankRewardFrame = new RankRewardFrame(rewardAmount, rankRewardItem, 1);
            if (scroller.AddFrame(rankRewardFrame.GetHeightInScroller()))
            {
                rankRewardFrame.Destroy();
                return;
            }
            rankRewardFrames.Add(rankRewardFrame);
            // One column, so y = frameStartPosY + n * 135. The third frame (n = 2) sits at 330 on
            // the rank page and at 270 on the score page.
            var baseY = (rankRewardFrames.Count - 1) / ROW_LENGTH;
            var framePositionFromScroller = new Vector3(0, frameStartPosY + baseY * FRAME_OFFSET_Y);
            scroller.SetFramePosition(rankRewardFrame, framePositionFromScroller);
        }

        public void Destroy()
        {
            // Saves the offset under curTab, so reopening on that tab restores it unless the back
            // path has cleared the array.
            scrollPositions[curTab] = scroller.GetScrollingPosition();
            for (int i = 0; i < rankRewardFrames.Count; i++)
            {
                rankRewardFrames[i].Destroy();
            }
            rankRewardFrames.Clear();
            Destroy(gameObject);
        }
        
        /// <summary>
        /// Unity editor callback that draws the scroller's debug line once Awake has created the
        /// scroller.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (scroller != null)
            {
                scroller.DrawDebugLine();
            }
        }
    }
}
