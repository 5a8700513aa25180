/*
 * Builds a fixed vertical list from prefab pieces under a new "StaticList" object: a top cell,
 * middle cells and a bottom cell. It keeps each cell's "ContentText" child for callers to fill in.
 * A large list may end in a bottom piece holding an exp bar. StaticListWithProgressBar reads that
 * bar's inner parts once, then sets a current and a next fill as fractions of their full length.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class BaseStaticList
    {
        /// <summary>
        /// Vertical step between cells: cell i sits at y = -36 × i.
        /// </summary>
        private const float LIST_SPACING = 36;

        private bool m_bIsSmallList;
        private bool m_bHasExpBar;
        protected int m_numCellCount;
        private GameObject m_staticListObj;
        protected Transform m_staticList;
        protected Transform m_expProgressBar;
        private Transform[] m_cellTextTrans;

        public BaseStaticList(bool isSmallList, int numCellCount, bool hasExpBar)
        {
            // At least two cells are needed so the top and bottom pieces are distinct. Small lists
            // cannot carry the exp bar.
            if ((numCellCount < 2) || (isSmallList && (hasExpBar != false)))
            {
                throw new MoleExceptions.InvalidStateException();
            }
            this.m_numCellCount = numCellCount;
            this.m_bIsSmallList = isSmallList;
            this.m_bHasExpBar = hasExpBar;
            this.m_staticListObj = new GameObject();
            this.m_staticListObj.name = "StaticList";
            this.m_staticList = this.m_staticListObj.transform;
            this.m_cellTextTrans = new Transform[numCellCount];
            for (int i = 0; i < this.m_numCellCount; i++)
            {
                Transform newCell;
                if (this.m_bIsSmallList)
                {
                    // Cell 0 takes the top piece and the last cell the bottom piece. A two-cell
                    // list has no middle piece.
                    if (i == 0)
                    {
                        newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/SmallList/SmallListTop"))) as GameObject).transform;
                    }
                    else if (i == (this.m_numCellCount - 1))
                    {
                        newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/SmallList/SmallListBottom"))) as GameObject).transform;
                    }
                    else
                    {
                        newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/SmallList/SmallListMiddle"))) as GameObject).transform;
                    }
                }
                else if (i == 0)
                {
                    newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/LargeList/LargeListTop"))) as GameObject).transform;
                }
                else if (i == (this.m_numCellCount - 1))
                {
                    if (this.m_bHasExpBar)
                    {
                        newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/LargeList/LargeListEXPBottom"))) as GameObject).transform;
                        // Set only for a large list with an exp bar; otherwise it stays null.
                        this.m_expProgressBar = newCell.Find("EXPProgressBar");
                    }
                    else
                    {
                        newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/LargeList/LargeListBottom"))) as GameObject).transform;
                    }
                }
                else
                {
                    newCell = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/LargeList/LargeListMiddle"))) as GameObject).transform;
                }
                // Stays null if the piece has no "ContentText" child.
                this.m_cellTextTrans[i] = newCell.Find("ContentText");
                // Set before parenting. Assigning parent keeps the world position, and the new
                // root sits at the origin, so cell 2 ends up at local y -72.
                newCell.SetLocalY(-LIST_SPACING * i);
                newCell.parent = this.m_staticList;
            }
        }

        public Transform getCellAt(int index)
        {
            // Indexes the text transforms, not the cells. An index outside 0..count-1 throws.
            return this.m_cellTextTrans[index];
        }

        public void Dispose()
        {
            // Destroying the root also removes every cell parented under it.
            UnityEngine.Object.Destroy(this.m_staticListObj);
        }

        public Transform GetTransform()
        {
            return this.m_staticList;
        }
    }

    public class StaticListWithProgressBar : BaseStaticList
    {
        private const float FIX_OFFSET = -6;

        private float m_InnerMiddleXScale;
        private float m_InnerRightXPos;
        private float m_InnerLeftXPos;
        private float m_NextInnerMiddleXScale;
        private float m_NextInnerRightXPos;
        private float m_NextInnerLeftXPos;

        /// <summary>
        /// Requests a large list with an exp bar, so m_expProgressBar exists when the lines below
        /// read it.
        /// </summary>
        public StaticListWithProgressBar(int numCellCount) : base(false, numCellCount, true)
        {
            //calculate inner bar parameters
            this.m_InnerMiddleXScale = m_expProgressBar.Find("InnerMiddle").localScale.x;
            this.m_InnerRightXPos = m_expProgressBar.Find("InnerRight").localPosition.x;
            // The left anchor is moved 6 units left, so a fill of 0 puts InnerRight 6 units left
            // of InnerLeft's own x.
            this.m_InnerLeftXPos = m_expProgressBar.Find("InnerLeft").localPosition.x + FIX_OFFSET;

            //calculate inner bar parameters
            this.m_NextInnerMiddleXScale = m_expProgressBar.Find("NextInnerMiddle").localScale.x;
            this.m_NextInnerRightXPos = m_expProgressBar.Find("NextInnerRight").localPosition.x;
            this.m_NextInnerLeftXPos = m_expProgressBar.Find("NextInnerLeft").localPosition.x + FIX_OFFSET;
        }

        public void SetExpBarPercent(float percent)
        {
            // InnerRight moves between the stored left and right anchors. With left -50 and right
            // 50, percent 0.5 puts it at 0. The middle scale shrinks in step. Values outside 0..1
            // are not clamped here.
            m_expProgressBar.Find("InnerRight").SetX(m_InnerLeftXPos + (m_InnerRightXPos - m_InnerLeftXPos) * percent);
            m_expProgressBar.Find("InnerMiddle").SetXScale(m_InnerMiddleXScale * percent);
        }

        public void SetNextExpBarPercent(float percent)
        {
            m_expProgressBar.Find("NextInnerRight").SetX(m_NextInnerLeftXPos + (m_NextInnerRightXPos - m_NextInnerLeftXPos) * percent);
            m_expProgressBar.Find("NextInnerMiddle").SetXScale(m_NextInnerMiddleXScale * percent);
        }
    }
}
