/*
 * Builds and runs the scrolling emblem-box page: a two-column grid of emblem frames loaded from
 * the player's saved emblem data, with a back button and a count label. `Awake` creates the
 * scroller and back button, `Init` loads the emblems and restores the last scroll offset, and
 * `Refresh` or `Destroy` save that offset into a static field so a later page can reopen at the
 * same spot. `Update` drives the buttons, scroller and frames only while no blocking dialog is
 * open. Tapping a frame opens a detail dialog, and going back destroys the page and recreates
 * `OtherTopBtnManager`.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoEmblemBoxPageManager : MonoBehaviour
    {
        #region Texts Id

        public const int CONTENT_TEXT_ID = 10878;
        public const int NO_EMBLEM_TEXT_ID = 10928;

        public const int SORT_DEFAULT_TEXT_ID = 10147;
        public const int SORT_TIME_TEXT_ID = 10148;
        public const int SORT_RARITY_TEXT_ID = 10149;
        #endregion

        #region Enums
        /// <summary>
        /// The only source value `Init`, `SavePos`, `LoadPos` and `BackCallBack` accept; any other
        /// value throws `InvalidStateException`.
        /// </summary>
        public const int FROM_TOP_TO_EMBLEM = 1;
        #endregion

        /// <summary>
        /// The grid layout constants are used by `AddEmblemFrame`: two columns 410 units apart
        /// starting at x = -170, with rows 135 units apart starting at y = 0.
        /// </summary>
        private const int COLUM_NUMBER = 2;
        private const int ORIGIN_POS_X = 410;
        private const int MARGIN_POS_Y = 135;
        private const int START_POS_X = -170;
        private const int START_POS_Y = 0;
        public const int TOP_RESTRICT = 230;
        public const int TOP_RESTRICT_IPAD = 230;
        public const int TOP_RESTRICT_IPHONE_5 = 230;
        public const float MOVE_RATIO = 1;
        private const int TOP_SCROLL_TOP_RESTRICT = 140;
        private const int TOP_SCROLL_BUTTOM_RESTRICT = 148;
        private const int TOP_SCROLL_TOP_RESTRICT_IPAD = 140;
        private const int RESTRICT_TOP_START_OFFSET = 20;
        private const int RESTRICT_BUTTOM_START_OFFSET_IPAD = 20;
        private const int RESTRICT_BUTTOM_START_OFFSET_IPHONE_5 = 20;

        /// <summary>
        /// Holds the source value passed to `Init`. It stays 0 until `Init` runs, so calling
        /// `Refresh`, `Destroy` or `BackCallBack` before `Init` reaches the throwing default branch
        /// of `SavePos`.
        /// </summary>
        private int m_scanior;
        private VerticalScrollerBase m_scrollerBase;

        /// <summary>
        /// Static, so the saved scroll offset outlives this page instance and is restored by the
        /// next `Init`. A value of 0 means nothing is restored.
        /// </summary>
        private static float s_topPosY;

        private List<EmblemFrame> m_emblemFrames;

        private BackButton m_backButton;
        private SortButton m_sortButton;

        #region
        /// <summary>
        /// Builds the scroller from screen-centred bounds: half the height minus 230 at the top,
        /// plus or minus half the width at the sides, and minus half the height plus 20 at the
        /// bottom. Platform type 2 passes 148 as the fifth argument, and the other platforms pass
        /// 140. The sort button starts null and nothing here creates it.
        /// </summary>
        public void Awake()
        {
            { if (GlobalVars.GetPlatformType() == 2) { m_scrollerBase= new VerticalScrollerBase(transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_SCROLL_BUTTOM_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + RESTRICT_TOP_START_OFFSET, MOVE_RATIO, OnScrollingStart, OnScrollingEnd);} else if (GlobalVars.GetPlatformType() == 3) { m_scrollerBase= new VerticalScrollerBase(transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT_IPAD, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_SCROLL_TOP_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + RESTRICT_BUTTOM_START_OFFSET_IPAD, MOVE_RATIO, OnScrollingStart, OnScrollingEnd);} else { m_scrollerBase= new VerticalScrollerBase(transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT_IPHONE_5, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_SCROLL_TOP_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + RESTRICT_BUTTOM_START_OFFSET_IPHONE_5, MOVE_RATIO, OnScrollingStart, OnScrollingEnd);} };
            m_emblemFrames = new List<EmblemFrame>();

            GameObject backButton = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton"));
            m_backButton = new BackButton(backButton.transform, BackCallBack);

            m_sortButton = null;
        }

        /// <summary>
        /// Callers must invoke this after instantiation. The local emblem save is reloaded before
        /// the grid is built, and the saved scroll offset is applied only after the frames exist.
        /// </summary>
        public void Init(int scanior)
        {
            m_scanior = scanior;

            EmblemGeneralLogic.GetEmblemLogicFromLocalSave();

            switch (m_scanior)
            {
                case MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM:
                    {
                        InitFromTopToEmblem();
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }

            LoadPos();
        }

        /// <summary>
        /// Saves the offset before tearing down, and the `Init` at the end restores it. The
        /// scroller's targets are cleared as well, so the duplicate check in `InitFromTopToEmblem`
        /// does not skip every emblem on the rebuild.
        /// </summary>
        public void Refresh()
        {
            SavePos();
            for (int i = 0; i < m_emblemFrames.Count; i++)
            {
                m_emblemFrames[i].Destroy();
            }
            m_emblemFrames.Clear();
            m_scrollerBase.ScrollerClearTargets();
            Init(m_scanior);
        }

        private void InitFromTopToEmblem()
        {
            #region Load Emblem Into List
            // Scroller targets are keyed by the emblem id as a string. An id already registered is
            // skipped, so a box holding the same id twice shows one frame.
            List<EmblemItem> emblems = EmblemGeneralLogic.GetEmblemBox();
            for (int i = 0; i < emblems.Count; i++)
            {
                if (m_scrollerBase.ScrollerITargetExist(string.Empty + emblems[i].GetId()))
                    continue;
                EmblemFrame tmpEmblemFrame = new EmblemFrame(EmblemFrameButtonCallBack, emblems[i].GetId(),VIPGeneralLogic.GetCurVIPLev());
                if (emblems[i].GetId() == EmblemGeneralLogic.GetCurEmblemId())
                    tmpEmblemFrame.EquippedEmblem();

                AddEmblemFrame(tmpEmblemFrame);
            }
            #endregion


            #region Load Desp
            // The description object is shared by name across pages, so an existing one is reused
            // and only created and positioned when missing. `Destroy` removes it again.
            GameObject desc = GameObject.Find("EmblemListContent");
            if (desc == null)
            {
                desc = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Emblem/EmblemListContent"));
                desc.name = "EmblemListContent";
                desc.transform.position = new Vector3(GlobalVars.GetScreenWidth() / 2, -GlobalVars.GetScreenHeight() / 2, 150); // hardcode :(
            }
            // The label is the localized content text followed by the full emblem count, including
            // ids skipped as duplicates.
            CommonMenuUIData.SetupTransformText(desc.transform.Find("DespText"), LocalizationGeneralLogicData.GetStringWithId(CONTENT_TEXT_ID) + " " + emblems.Count, CommonMenuUIData.BOX_CONTENT_SIZE, true);
            #endregion

            #region NO EMBLEM TEXT
            // The "no emblem" text is hidden by scaling it to zero rather than deactivating it,
            // and shown at scale 8 when the box is empty.
            if (emblems.Count == 0)
            {
                CommonMenuUIData.SetupTransformText(transform.Find("NoEmblemText"), NO_EMBLEM_TEXT_ID, CommonMenuUIData.BOX_CONTENT_SIZE, true);
                transform.Find("NoEmblemText").localScale = Vector3.one * 8;
            }
            else
            {
                transform.Find("NoEmblemText").localScale = Vector3.zero;
            }
            #endregion
        }

        public void Start()
        {

        }

        public void Update()
        {
            // While any of these tagged dialogs is open, the page ignores input entirely, so a tap
            // cannot reach the frames underneath.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null||
                GameObject.FindWithTag("ViewEmblemDetailDialog") != null||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
            {
                return;
            }
            m_backButton.Update();
            if (m_sortButton != null)
            {
                m_sortButton.Update();
            }
            if (m_sortButton!=null&&m_sortButton.IsClicked())
            {

            }
            else if (GameObject.FindWithTag("SortPanel") == null)
            {
                // The scroller is driven only while no sort panel exists. Frames get their own
                // `Update` only when the scroller reports it is not being dragged but is
                // auto-scrolling.
                if (m_scrollerBase != null)
                {
                    m_scrollerBase.Update();
                    if (!m_scrollerBase.IsScrolling() && m_scrollerBase.IsAutoScrolling())
                    {
                        for (int i = 0; i < m_emblemFrames.Count; i++)
                        {
                            m_emblemFrames[i].Update();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Scroller callbacks passed in `Awake`: a drag start forwards a press to every frame and a
        /// drag end forwards a release, keeping frame button states in step with the scroll
        /// gesture.
        /// </summary>
        public void OnScrollingStart()
        {
            for (int i = 0; i < m_emblemFrames.Count; i++)
            {
                m_emblemFrames[i].OnClickDown();
            }
        }
        public void OnScrollingEnd()
        {
            for (int i = 0; i < m_emblemFrames.Count; i++)
            {
                m_emblemFrames[i].OnClickUp();
            }
        }

        public void OnDrawGizmos()
        {
            if (m_scrollerBase != null)
            {
                m_scrollerBase.OnDrawGizmos();
            }
        }

        /// <summary>
        /// Saves the offset first, because `SavePos` reads the scroller before anything is torn
        /// down. It then destroys the frames, buttons, this object, the shared description object
        /// and any open sort panel.
        /// </summary>
        public void Destroy()
        {
            SavePos();
            for (int i = 0; i < m_emblemFrames.Count; i++)
            {
                m_emblemFrames[i].Destroy();
            }
            if (m_sortButton != null)
                m_sortButton.Destroy();
            m_backButton.Destroy();
            Destroy(gameObject);

            if (GameObject.Find("EmblemListContent"))
                Destroy(GameObject.Find("EmblemListContent"));
            if (GameObject.FindWithTag("SortPanel"))
            {
                GameObject.FindWithTag("SortPanel").GetComponent<MonoSortPanel>().Destroy();
            }
        }

        /// <summary>
        /// The new frame's index i = Count - 1 gives column i % 2 and row i / 2. For example, the
        /// third frame (i = 2) lands at column 0, row 1, which is (-170, 135), and the fourth at
        /// (240, 135).
        /// </summary>
        private void AddEmblemFrame(EmblemFrame emblemFrame)
        {
            m_emblemFrames.Add(emblemFrame);
            int posOffset = (m_emblemFrames.Count - 1) % COLUM_NUMBER;
            int posLevel = (m_emblemFrames.Count - 1) / COLUM_NUMBER;

            Vector3 pos = new Vector3(START_POS_X + posOffset * ORIGIN_POS_X, START_POS_Y + posLevel * MARGIN_POS_Y, 0);
            m_scrollerBase.ScrollerAddTarget(emblemFrame, pos);
        }
        #endregion

        #region Callback
        /// <summary>
        /// Opens at most one detail dialog at a time. The instantiated prefab must carry the
        /// `ViewEmblemDetailDialog` tag, since it is looked up by tag to initialise it in
        /// box-change mode.
        /// </summary>
        public void EmblemFrameButtonCallBack(int emblemMID)
        {
            if (GameObject.FindWithTag("ViewEmblemDetailDialog") == null)
            {
                GameObject viewEmblemDialog = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Emblem/ViewEmblemDetailDialog"));
                viewEmblemDialog.name = "ViewEmblemDetailDialog";
                GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>().Init(emblemMID, MonoViewEmblemDetailDialog.FROM_BOX_FOR_CHANGE);
            }
        }

        /// <summary>
        /// Tears the page down, then returns to the top menu by creating `OtherTopBtnManager` only
        /// if none exists.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (m_scanior)
            {
                case MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM:
                    {
                        if (GameObject.Find("OtherTopBtnManager") == null)
                            ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager"))).name = "OtherTopBtnManager";
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        #endregion

        private void SavePos()
        {
            switch (m_scanior)
            {
                case MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM:
                    {
                        s_topPosY = m_scrollerBase.GetPosY();
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        /// <summary>
        /// The scroller's returned offset replaces the saved one, so a later `SavePos` begins from
        /// the value actually applied.
        /// </summary>
        private void LoadPos()
        {
            switch (m_scanior)
            {
                case MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM:
                    {
                        if (s_topPosY != 0)
                        {
                            s_topPosY = m_scrollerBase.ScrollerAutoScroll(s_topPosY);
                        }
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        /// <summary>
        /// True only for the top-menu source when at least one frame was built.
        /// </summary>
        public bool HasUsableEmblem()
        {
            return m_scanior == MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM && m_emblemFrames.Count > 0;
        }

    }
}
