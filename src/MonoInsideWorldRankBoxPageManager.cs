/*
 * Shows inside-world ranked players in a two-column scrolling grid, with three world-line tabs and
 * a MyRank button. Static state survives the page being destroyed and recreated.
 * curRankWorldLineID packs a page and a world line into one index: page 1 comes from the
 * world-line tabs and page 2 from MyRank. scrollPositions keeps one scroll offset per packed
 * index. Start decodes the packed index and calls RequestRankData, which either shows cached data
 * through ShowRankList or sends a request. Update blocks all input while that request is pending
 * or while a dialog is open.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoInsideWorldRankBoxPageManager:MonoBehaviour
    {
        //此类基本是写死的，如果要改内容的话有些改起来很麻烦，请以增加或修改文本的方式为主
        //这两个界面的内容暂时算是写死的
        private const int ALL_LINE_TEXT_ID = 10886;
        private const int NO_DATA_FOR_NORMAL_RANK_TEXT_ID = 10845;
        private const int NO_DATA_FOR_INFINITE_RANK_TEXT_ID = 10858;
        private const int NO_OPEN_TEXT_ID = 10825;
        private const int NO_OPEN_IN_INFINITE_RANK_TEXT_ID = 10930;

        private const int MY_RANK_TEXT_ID = 10840;//第*界排行
        private const int LOADING_RANK_TEXT_ID = 10676;
        /// <summary>
        /// Frames per row. In HandleRankPlayerIteam a frame with index n goes to column n % 2 and
        /// row n / 2.
        /// </summary>
        private const int ROW_LENGTH = 2;
        private const int FRAME_OFFSET_X = 410;
        private const int FRAME_OFFSET_Y = 135;
        private const int FRAME_START_POS_X = -200;
        private const int FRAME_START_POS_Y = 60;
        private const int MOVE_NUBMER_FOR_LINE_2 = 40;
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

        private const int ALL_RANK_WORLD_LINE_ID = 4;
        private List < TabbedShortFunctionButton > tabbedShortFunctionButtons;
        private TabbedShortFunctionButton allRankButton;

        private VerticalScrollerBase scroller;
        private List < RankPlayerFrame > rankPlayerFrames;
        private Transform rankPlayerFramesRoot;
        private static int curRankWorldLineID = 1;
        private static int allRankWorldLineID = 1;
        private static bool isInfinite=false;
        //回到这个界面的时候恢复进入前的滚动条位置
        private static float [] scrollPositions = new float[7];
        //反复清空为较小的值，达到重置效果
        public static void ClearScrollPositions()
        {
            for (var i = 0; i < scrollPositions.Length; i++)
            {
                scrollPositions[i] = 0;
            }
        }
        public void Awake()
        {
            // All three branches share the second and sixth arguments. Only mode 2 uses
            // BOTTOM_RESTRICT (208) as the fifth argument; mode 3 and every other mode use 200.
            // Example with a virtual width of 1136: second argument 568 - 290 = 278, fifth 568 -
            // 200 = 368, sixth -568 + 20 = -548.
            if (GlobalVars.screenMode == 2)//ipad
            {
                scroller = new VerticalScrollerBase(transform,GlobalVars.virtualScreenWidth/2-TOP_RESTRICT,-GlobalVars.virtualScreenHeight/2,
                    GlobalVars.virtualScreenHeight/2,GlobalVars.virtualScreenWidth/2-BOTTOM_RESTRICT,-GlobalVars.virtualScreenWidth/2+BUTTOM_OFFSET,MOVE_RATIO);
            }
            else if (GlobalVars.screenMode == 3)//iphone5
            {
                scroller = new VerticalScrollerBase(transform,GlobalVars.virtualScreenWidth/2-TOP_RESTRICT,-GlobalVars.virtualScreenHeight/2,
                    GlobalVars.virtualScreenHeight/2,GlobalVars.virtualScreenWidth/2-BOTTOM_RESTRICT_IPHONE_5,-GlobalVars.virtualScreenWidth/2+BUTTOM_OFFSET,MOVE_RATIO);
            }
            else
            {
                scroller = new VerticalScrollerBase(transform,GlobalVars.virtualScreenWidth/2-TOP_RESTRICT,-GlobalVars.virtualScreenHeight/2,
                    GlobalVars.virtualScreenHeight/2,GlobalVars.virtualScreenWidth/2-BOTTOM_RESTRICT_IPHONE_5,-GlobalVars.virtualScreenWidth/2+BUTTOM_OFFSET,MOVE_RATIO);
            }
            
            rankPlayerFrames = new List<RankPlayerFrame>();
            tabbedShortFunctionButtons = new List < TabbedShortFunctionButton >();
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine01"), WorldLine01CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine02"), WorldLine02CallBack));
            tabbedShortFunctionButtons.Add(new TabbedShortFunctionButton(transform.Find("WorldLine03"), WorldLine03CallBack));
            // MyRank is kept out of tabbedShortFunctionButtons, so the index-based loops in
            // UpdateDisplay only touch the three world-line tabs. MyRank is handled separately
            // there.
            allRankButton = new TabbedShortFunctionButton(transform.Find("MyRank"), MyRankCallBack);
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine01/ButtonText"),
                ALL_LINE_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine02/ButtonText"),
                ALL_LINE_TEXT_ID + 1, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("WorldLine03/ButtonText"),
                ALL_LINE_TEXT_ID + 2, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
            CommonMenuUIData.SetTextProperties(transform.Find("MyRank/ButtonText"),
                LOADING_RANK_TEXT_ID, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
        }

        public void Start()
        {
            var page=(curRankWorldLineID-1)/3+1;
            var worldLineID =(curRankWorldLineID-1)%3+1;
            UpdateDisplay(worldLineID);
            RequestRankData(page,worldLineID);
        }
        /// <summary>
        /// Switches to infinite mode, so frames use the infinite no-open text and requests carry
        /// the infinite world ID. The packed index is reset from the last dug world line, so a
        /// value of 1 to 3 makes Start reopen page 1 on that line.
        /// </summary>
        public static void InitForInfinite()
        {
            isInfinite = true;

            curRankWorldLineID =InsideWorldGeneralLogic.GetLastWorldDigID();
            InsideWorldGeneralLogic.InitCommonIDs();
        }
        /// <summary>
        /// Does the same reset as InitForInfinite, but uses the normal texts and sends an infinity
        /// ID of 0 in requests.
        /// </summary>
        public static void InitForNormal()
        {
            isInfinite = false;

            curRankWorldLineID =InsideWorldGeneralLogic.GetLastWorldDigID();
            InsideWorldGeneralLogic.InitCommonIDs();
        }

        public void Update()
        {
            // Input is frozen while the rank request is in flight or any dialog is up, so taps
            // never reach the frames or tabs behind them.
            if (RequestStatusManager.CheckStatus(RequestStatusManager.SYNC_INSIDE_WORLD_RANK_REQUEST_ID)
                || GameObject.FindWithTag("ConnectionDialog") != null
                || GameObject.FindWithTag("ErrorDialog") != null
                || GameObject.FindWithTag("ExceptionAlertDialog") != null
                || GameObject.FindWithTag("QuitConfirmDialog") != null
                || GameObject.FindWithTag("ViewPlayerDetailDialog") != null
                || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
                || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null

                )
            {
                return;
            }
            if (scroller != null)
            {
                scroller.Update();
                // Frames get touches only when the scroller reports no quick move and a slow move,
                // so frame touch checks are skipped while the list is flicking.
                if (!scroller.CheckIsQuickMove())
                {
                    if (scroller.CheckIsSlowMove())
                    {
                        for (int i = 0; i < rankPlayerFrames.Count; i++)
                        {
                            rankPlayerFrames[i].CheckTouch();
                        }
                    }
                }
            }

            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                tabbedShortFunctionButtons[i].CheckTouch();
            }
            if (allRankButton != null)
            {
                allRankButton.CheckTouch();
            }
        }

        public void ShowRankList(int page,int worldLineID,List<RankPlayerItem> rankPlayerItems)
        {
            if (rankPlayerFrames.Count > 0)
            {
                // Saves the outgoing list's offset under the old packed index before the list is
                // rebuilt. This is skipped when no frames are shown.
                scrollPositions[curRankWorldLineID] = scroller.GetScrollingPosition();
            }
            for (int i = 0; i < rankPlayerFrames.Count; i++)
            {
                rankPlayerFrames[i].Destroy();
            }
            rankPlayerFrames.Clear();
            scroller.ClearAllFrames();

            for (int i = 0; i < rankPlayerItems.Count; i++)
            {
                HandleRankPlayerIteam(rankPlayerItems[i],page);
            }
            // Updated only after the frames are built, so the save above used the previous index
            // and the restore below uses the new one.
            curRankWorldLineID = (page-1)*3 + worldLineID;

            // Zero means nothing was saved, so the scroller position is left as it is.
            if (scrollPositions [curRankWorldLineID] != 0)
            {
                var realScrollPosition = scroller.SetPosition(scrollPositions[curRankWorldLineID]);
            }
            // On page 2 the saved offset is replaced by one that scrolls in whole rows toward the
            // player's row. The row is index / 2, and the offset row is that row minus 1, or Count
            // / 2 - 2 when the row equals Count / 2, clamped at 0. Example: 20 items with the
            // player at index 9 give row 4, count 3 and offset 3 * 135 + 40 = 445. If the player
            // is not in the list, the row stays 0 and the offset is 0.
            if (page==2)
            {
                var height = 0;
                for (int i = 0; i < rankPlayerItems.Count; i++)
                {
                    if (rankPlayerItems[i].GetUID() == PlayerGeneralLogicV2.GetUID())
                    {
                        height = i/ROW_LENGTH;
                        break;
                    }
                }
                int count;
                if (height == 0)
                {
                    count = 0;
                }
                else if (height == rankPlayerItems.Count/ROW_LENGTH)
                {
                    count = rankPlayerItems.Count/ROW_LENGTH - 2;
                }
                else
                {
                    count = height - 1;
                }
                count = Mathf.Max(0, count);
                //是所有排行
                scrollPositions[curRankWorldLineID] = count*FRAME_OFFSET_Y + (count == 0 ? 0 : Mathf.Abs(MOVE_NUBMER_FOR_LINE_3));
                var realScrollPosition = scroller.SetPosition(scrollPositions[curRankWorldLineID]);
            }
            // An empty list shows HintText at scale 8 with a no-data text chosen by page: page 1
            // uses the normal text and any other page uses the infinite-rank text.
            if (rankPlayerItems == null || rankPlayerItems.Count == 0)
            {
                SetNotReadyText(true);
                if (page == 1)
                {
                    CommonMenuUIData.SetTextProperties(transform.Find("HintText"),
                    NO_DATA_FOR_NORMAL_RANK_TEXT_ID, CommonMenuUIData.TEXT_COLOR_HINT, true);
                }
                else
                {
                    CommonMenuUIData.SetTextProperties(transform.Find("HintText"),
                    NO_DATA_FOR_INFINITE_RANK_TEXT_ID, CommonMenuUIData.TEXT_COLOR_HINT, true);
                }
            }
            else
            {
                SetNotReadyText(false);
            }
        }

        /// <summary>
        /// Frames take their no-open text from the static isInfinite flag, which InitForInfinite
        /// and InitForNormal set.
        /// </summary>
        private void HandleRankPlayerIteam(RankPlayerItem rankPlayerItem,int page)
        {
            RankPlayerFrame rankPlayerFrame=null;
            if (isInfinite)
            {
                rankPlayerFrame = new RankPlayerFrame(RankPlayerFrameCallBack,rankPlayerItem,NO_OPEN_IN_INFINITE_RANK_TEXT_ID);
            }
            else
            {
                rankPlayerFrame = new RankPlayerFrame(RankPlayerFrameCallBack,rankPlayerItem,NO_OPEN_TEXT_ID);
            }
            // Only on page 2 does the player's own frame get its MyRankArrow shown and filled. The
            // world-line text ID is ALL_LINE_TEXT_ID plus the last dug line minus 1, and the #1
            // placeholder in the rank text is replaced with the world ID.
            if (page == 2)
            {
                if (rankPlayerItem.GetUID() == PlayerGeneralLogicV2.GetUID())
                {
                    var findTransform = rankPlayerFrame.GetTransform().Find("MyRankArrow");
                    findTransform.localScale = Vector3.one;
                    var textID = ALL_LINE_TEXT_ID+InsideWorldGeneralLogic.GetLastWorldDigID()-1;
                    CommonMenuUIData.SetTextProperties(findTransform.Find("Tutorial_Arrow/Tutorial_Arrow_Ani/WorldLineText"),textID,  CommonMenuUIData.TEXT_COLOR_NORMAL, true);
                        var text = LocalizationGeneralLogicData.GetTextByID(MY_RANK_TEXT_ID);text=
                            text.Replace("#1",InsideWorldGeneralLogic.GetWorldID().ToString());
                        CommonMenuUIData.SetTextProperties(findTransform.Find("Tutorial_Arrow/Tutorial_Arrow_Ani/RankText"),text, CommonMenuUIData.TEXT_COLOR_NORMAL, true);
                }
            }
            // When AddFrame returns true the frame is neither tracked nor positioned, so later
            // touch checks and Destroy skip it.
            if (scroller.AddFrame(rankPlayerFrame.GetHeightInScroller()))
            {
                return;
            }
            rankPlayerFrames.Add(rankPlayerFrame);
            // Places the frame in the grid by its 0-based index n: x = -200 + (n % 2) * 410 and y
            // = 60 + (n / 2) * 135. Example: the fourth frame (n = 3) lands at x = 210, y = 195.
            var baseX = (rankPlayerFrames.Count - 1)%ROW_LENGTH;
            var baseY = (rankPlayerFrames.Count - 1) / ROW_LENGTH;
            var framePositionFromScroller = new Vector3(FRAME_START_POS_X+baseX*FRAME_OFFSET_X,FRAME_START_POS_Y+baseY*FRAME_OFFSET_Y);
            scroller.SetFramePosition(rankPlayerFrame, framePositionFromScroller);
        }

        public void RankPlayerFrameCallBack(RankPlayerItem rankPlayerItem)
        {
            // The tag check stops a second dialog from opening on repeated taps. The new clone is
            // found again by tag to reach its component.
            if (GameObject.FindWithTag("ViewPlayerDetailDialog") == null)
            {
                var clone = (GameObject)Instantiate(AssetBundleManager.Instance.LoadAsset
                     ("MenusV2/Map/WorldBoss/ViewPlayerDetailDialog"));
                clone.name = "ViewPlayerDetailDialog";
                GameObject.FindWithTag("ViewPlayerDetailDialog").GetComponent<MonoViewPlayerDetailDialog>().InitWithRankPlayerItem(rankPlayerItem);
            }
        }

        public void Destroy()
        {
            // Saves the current offset, so a later ShowRankList for the same packed index can
            // restore it after the page is recreated.
            scrollPositions [curRankWorldLineID] = scroller.GetScrollingPosition();
            for (int i = 0; i < rankPlayerFrames.Count; i++)
            {
                rankPlayerFrames[i].Destroy();
            }
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                tabbedShortFunctionButtons[i].Destroy();
            }
            rankPlayerFrames.Clear();
            Destroy(gameObject);
        }

        /// <summary>
        /// World-line tabs always ask for page 1, which makes the packed index 1 to 3.
        /// </summary>
        public void WorldLine01CallBack()
        {
            UpdateDisplay(1);
            RequestRankData(1,1);
        }

        public void WorldLine02CallBack()
        {
            UpdateDisplay(2);
            RequestRankData(1,2);
        }

        public void WorldLine03CallBack()
        {
            UpdateDisplay(3);
            RequestRankData(1,3);
        }

        /// <summary>
        /// The value 4 equals ALL_RANK_WORLD_LINE_ID, so only MyRank is highlighted. Page 2 is
        /// requested with the last dug world line as its line.
        /// </summary>
        public void MyRankCallBack()
        {
            UpdateDisplay(4);
            RequestRankData(2,InsideWorldGeneralLogic.GetLastWorldDigID());
        }

        /// <summary>
        /// rankType is the page number used throughout this class. Cached data is shown at once;
        /// otherwise a request is sent and Update stays blocked while its status is set. infinityID
        /// stays 0 in normal mode.
        /// </summary>
        public void RequestRankData(int rankType,int worldLineID)
        {
            var rankPlayer = InsideWorldGeneralLogic.GetRankPlayerListFromMonoBehaviour(rankType,worldLineID);
            var infinityID = 0;
            if (isInfinite)
            {
                infinityID = InsideWorldGeneralLogic.GetWorldIDForInfinite();
            }
            if (rankPlayer != null)
            {
                ShowRankList(rankType,worldLineID, rankPlayer);
            }
            else
            {
                RequestStatusManager.SendGetEventRankREQ(rankType,infinityID,worldLineID);
            }
        }
        public void UpdateDisplay(int curPage)
        {
            // The first pass deactivates and locks every tab, and the second pass reactivates them
            // and locks only the selected one. Names are built from the index, so index 0 maps to
            // WorldLine01. curPage is 1-based, and 4 selects none of the world-line tabs.
            for (int i = 0; i < tabbedShortFunctionButtons.Count; i++)
            {
                transform.Find("WorldLine0" + (i + 1)).gameObject.SetActive(false);
                tabbedShortFunctionButtons [i].SetButtonLocked();
            }
            transform.Find("CurWorldLine").gameObject.SetActive(false);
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
                    tabbedShortFunctionButtons [i].SetButtonUnlocked();
                    transform.Find("WorldLine0" + (i + 1)+"/ButtonText").renderer.material.SetColor("_Color", CommonMenuUIData.TEXT_COLOR_DISABLE);
                }
            }
            if (curPage == ALL_RANK_WORLD_LINE_ID)
            {
                allRankButton.SetButtonLocked();
                transform.Find("MyRank/ButtonText").renderer.material.SetColor("_Color", CommonMenuUIData.TEXT_COLOR_NORMAL);
            }
            else
            {
                allRankButton.SetButtonUnlocked();
                transform.Find("MyRank/ButtonText").renderer.material.SetColor("_Color", CommonMenuUIData.TEXT_COLOR_DISABLE);
            }
        }

        /// <summary>
        /// HintText is hidden by scaling it to zero rather than deactivating it. It is shown at a
        /// fixed scale of 8.
        /// </summary>
        public void SetNotReadyText(bool show)
        {
            var findTransform = transform.Find("HintText");
            int scale;
            if (show)
            {
                scale = 8;
                findTransform.localScale = Vector3.one * scale;
            }
            else
            {
                findTransform.localScale = Vector3.zero;
            }
        }

        public static bool IsInfiniteRank()
        {
            return isInfinite;
        }

        /// <summary>
        /// Returns the static value, which starts at 1 and is not assigned anywhere else in this
        /// class.
        /// </summary>
        public static int GetAllRankWorldLineID()
        {
            return allRankWorldLineID;
        }
    }
}
