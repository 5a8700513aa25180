/*
 * Shows the world boss reward list in a vertical scroller: a description text frame at the top,
 * then one RankRewardFrame per ranking reward. Awake builds the scroller from the screen size.
 * Refresh then rebuilds all frames and restores the scroll position kept in a static field.
 * Destroy saves that position again, so it survives closing and reopening until
 * ClearScrollPositions resets it. Update drives the scroller and loads row textures only while
 * none of several tagged dialogs is open.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoWorldBossRewardBoxPageManager : MonoBehaviour
    {
        private const int ARENA_RANK_REWARD_TEXT = 0x4dec;
        private const int ARENA_RANK_BOARD_RANK_TITLE = 0x4deb;
        private const int ARENA_RANK_BOARD_EACH_HEIGHT = 1;
        private const int FRAME_WIDTH = 0x19a;
        private const int FRAME_HEIGHT = 0x87;
        private const int TEXT_FRAME_HEIGHT = -200;
        private const int TEXT_FRAME_X_OFFSET = 10;
        private const int TEXT_FRAME_Y_BEGIN = -40;
        private const int TEXT_FRAME_Y_OFFSET = 60;
        public const int TOP_RESTRICT = 290;
        public const int TOP_RESTRICT_IPAD = 290;
        public const int TOP_RESTRICT_IPHONE_5 = 290;
        public const float MOVE_RATIO = 1f;
        private const int BOTTOM_RESTRICT = 200;
        private const int TOP_RESTRICT_LIST_IPAD = 0xd0;
        private const int BOTTOM_RESTRICT_LIST = 200;
        private const int ROW_BEGIN_OFFSET_X = 20;
        private const int ROW_BEGIN_OFFSET_Y = 20;
        private const int ROW_KEEP_DISTANCE_X = 20;
        private VerticalScrollerBase _verticalScroller;
        private List<RankRewardFrame> _cachePlayerListDatas;
        /// <summary>
        /// Static so it outlives this page; 0 means no saved position.
        /// </summary>
        private static float _savedScrollPosition = 0f;
        private TextFrame _textFrame;

        public static void ClearScrollPositions()
        {
            _savedScrollPosition = 0f;
        }

        public void Awake()
        {
            switch (GlobalVars.GetScreenType())
            {
                case 2:
                    // Screen type 2 differs only in the fourth argument, which is half the height
                    // minus 208 instead of 200; type 3 and the default build identical scrollers.
                    // For a height of 960 the first argument is 480 - 290 = 190.
                    this._verticalScroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 208, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
                    break;

                case 3:
                    this._verticalScroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 200, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
                    break;

                default:
                    this._verticalScroller = new VerticalScrollerBase(base.transform, (GlobalVars.GetScreenHeight() / 2) - 290, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, (GlobalVars.GetScreenHeight() / 2) - 200, (-GlobalVars.GetScreenHeight() / 2) + 20, 1f);
                    break;
            }
            this._cachePlayerListDatas = new List<RankRewardFrame>();
            // Passes true, so if no reward list is available when the page opens, the ranking is
            // marked dirty for a new request.
            this.Refresh(true);
        }

        public void Destroy()
        {
            this.SaveLastPosition();
            for (int i = 0; i < this._cachePlayerListDatas.Count; i++)
            {
                this._cachePlayerListDatas[i].RemoveTexture();
            }
            this._cachePlayerListDatas.Clear();
            if (this._textFrame != null)
            {
                this._textFrame.Destroy();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void FillInfo(int pos, RankRewardItem info)
        {
            RankRewardFrame item = new RankRewardFrame(pos, info, 5);
            // When AddFrame with the key returns true, the new row is dropped and its texture
            // released. Otherwise the row is cached and placed at y = 60 + index * 135, so the
            // third cached row sits at 60 + 2 * 135 = 330. The division by 1 keeps one row per
            // line.
            if (this._verticalScroller.AddFrame(item.GetKeyID()))
            {
                item.RemoveTexture();
            }
            else
            {
                this._cachePlayerListDatas.Add(item);
                int num = (this._cachePlayerListDatas.Count - 1) / 1;
                Vector3 frameOffset = new Vector3(0f, (float) (0x3c + (num * 0x87)), 0f);
                this._verticalScroller.AddFrame(item, frameOffset);
            }
        }

        public void OnDrawGizmos()
        {
            if (this._verticalScroller != null)
            {
                this._verticalScroller.OnDrawGizmos();
            }
        }

        public void Refresh(bool isAwake = false)
        {
            this.FillInfoList(isAwake);
            this.RecoverLastPosition();
        }

        private void SaveLastPosition()
        {
            // A current position of exactly 0 leaves the saved value unchanged.
            if (this._verticalScroller.GetCurrentPosition() != 0f)
            {
                _savedScrollPosition = this._verticalScroller.GetCurrentPosition();
            }
        }

        private void RecoverLastPosition()
        {
            if (_savedScrollPosition != 0f)
            {
                // Stores whatever position SetCurrentPosition returns, not the requested one.
                _savedScrollPosition = this._verticalScroller.SetCurrentPosition(_savedScrollPosition);
            }
        }

        private void FillInfoList(bool is_manualy)
        {
            // Old rows and the old text frame are released before rebuilding, so repeated
            // refreshes do not pile up frames.
            for (int i = 0; i < this._cachePlayerListDatas.Count; i++)
            {
                this._cachePlayerListDatas[i].RemoveTexture();
            }
            this._cachePlayerListDatas.Clear();
            this._verticalScroller.ClearFrame();
            if (this._textFrame != null)
            {
                this._textFrame.Destroy();
            }
            // The reward mode is fetched with argument 2 for both the description and the item
            // list.
            this._textFrame = new TextFrame(WorldBossGeneralLogicData.GetBossRewardDesc(WorldBossGeneralLogic.GetBossRewardMode(2)));
            this._verticalScroller.AddFrame(this._textFrame, new Vector3(10f, -40f, 0f));
            List<RankRewardItem> boss_reward_ranking_rewards = WorldBossGeneralLogic.GetWorldBossRankRewardItems(WorldBossGeneralLogic.GetBossRewardMode(2));
            if (boss_reward_ranking_rewards != null)
            {
                int pos = 0;
                for (int i = 0; i < boss_reward_ranking_rewards.Count; i++)
                {
                    RankRewardItem info = boss_reward_ranking_rewards[i];
                    this.FillInfo(pos++, info);
                }
            }
            else if (is_manualy)
            {
                RequestStatusManager.MarkRankingDirty(RankInfoType.WorldBossRewardList, new int[0]);
            }
        }

        public void Update()
        {
            // Any open connection, error, exception, quit, single-button, double-button or player
            // detail dialog freezes scrolling and texture loading.
            if (((((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && ((GameObject.FindWithTag("ExceptionAlertDialog") == null) && (GameObject.FindWithTag("QuitConfirmDialog") == null))) && (((GameObject.FindWithTag("GeneralSingleButtonDialog") == null) && (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)) && (GameObject.FindWithTag("ViewPlayerDetailDialog") == null))) && (this._verticalScroller != null))
            {
                this._verticalScroller.Update();
                // Textures load only while the list is not pressed and the scroller reports that
                // it needs pictures.
                if (!this._verticalScroller.IsPressed() && this._verticalScroller.NeedLoadFramePicture())
                {
                    for (int i = 0; i < this._cachePlayerListDatas.Count; i++)
                    {
                        this._cachePlayerListDatas[i].TryLoadTexture();
                    }
                }
            }
        }
    }
}
