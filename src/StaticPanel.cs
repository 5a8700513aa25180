/*
 * BaseStaticPanel instantiates a panel prefab and resizes it by moving groups of vertices in its
 * "BG" mesh. Width changes move vertices 5, 7–9 and 12–15 on x; height growth moves 0–3 and 12–15
 * on y. Items are empty holders stacked downward, one item height apart, and each addition grows
 * the background to fit. AddItem overloads attach a text prefab or a bar prefab. ExpProgressBar
 * wraps a bar and sets its two fills as clamped fractions. The remaining members forward to these
 * under other names.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class BaseStaticPanel
    {

        public const int PANEL_WIDTH_NARROW = 170;
        public const int PANEL_WIDTH_NORMAL = 210;
        public const int PANEL_WIDTH_WIDE = 240;
        public const int PANEL_HEIGHT_DEFAULT = 36;


        private const float PANEL_ITEM_WIDTH = 10;
        private const float PANEL_ITEM_CENTER = -26;
        private const float FIX_OFFSET_HORI = 2;
        private const float FIX_OFFSET_VERTI = 2;


        private Transform m_staticPanel;
        private List<Transform> m_staticPanelItems;

        /// <summary>
        /// Both sizes start at the defaults, so changes are measured against them. A width of 240
        /// is a delta of 30.
        /// </summary>
        private int m_currWidth = PANEL_WIDTH_NORMAL;
        private int m_currHeight = PANEL_HEIGHT_DEFAULT;
        private int m_itemHeight = 0;

        public BaseStaticPanel(int panelWidth, int panelHeight = 36, int itemHeight = 36)
        {
            GameObject panel = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/Equipment/StaticPanel"))) as GameObject);
            panel.name = "StaticPanel";
            this.m_staticPanel = panel.transform;
            this.m_staticPanelItems = new List<Transform>();
            this.m_itemHeight = itemHeight;
            SetWidth(panelWidth);
            setHeight(panelHeight);
        }

        private void SetWidth(int panelWidth)
        {
            // Width 170 gives delta -40, so the listed vertices move 40 units toward +x; 240 moves
            // them 30 toward -x.
            int deltaWidth = panelWidth - m_currWidth;

            if (deltaWidth != 0)
            {
                // The vertices array is a copy, so edits take effect only when assigned back
                // below.
                Vector3[] vertices = m_staticPanel.Find("BG").GetComponent<MeshFilter>().mesh.vertices;
                vertices[5].x -= deltaWidth;
                vertices[7].x -= deltaWidth;
                vertices[8].x -= deltaWidth;
                vertices[9].x -= deltaWidth;
                vertices[12].x -= deltaWidth;
                vertices[13].x -= deltaWidth;
                vertices[14].x -= deltaWidth;
                vertices[15].x -= deltaWidth;
                m_staticPanel.Find("BG").GetComponent<MeshFilter>().mesh.vertices = vertices;
                m_currWidth = panelWidth;
            }
        }

        private void setHeight(int panelHeight)
        {
            // The panel never shrinks: a smaller height is ignored.
            if (panelHeight < m_currHeight)
            {
                return;
            }

            // Growth moves the listed vertices down. Going from 36 to 108 moves them down by 72.
            float deltaHeight = panelHeight - m_currHeight;

            if (deltaHeight != 0)
            {
                Vector3[] vertices = m_staticPanel.Find("BG").GetComponent<MeshFilter>().mesh.vertices;
                vertices[0].y -= deltaHeight;
                vertices[1].y -= deltaHeight;
                vertices[2].y -= deltaHeight;
                vertices[3].y -= deltaHeight;
                vertices[12].y -= deltaHeight;
                vertices[13].y -= deltaHeight;
                vertices[14].y -= deltaHeight;
                vertices[15].y -= deltaHeight;
                m_staticPanel.Find("BG").GetComponent<MeshFilter>().mesh.vertices = vertices;
                m_currHeight = panelHeight;
            }
        }

        private void AddToPanel(GameObject item)
        {
            Transform itemTransform = item.transform;
            itemTransform.parent = this.m_staticPanel;
            itemTransform.SetX(PANEL_ITEM_WIDTH);
            // The first item sits at y -26, the next at -26 - itemHeight, and so on, using the
            // count before this item is added.
            itemTransform.SetY(PANEL_ITEM_CENTER - m_itemHeight * this.m_staticPanelItems.Count);
            itemTransform.SetZ(-5f);
            this.m_staticPanelItems.Add(itemTransform);
            // With itemHeight 36, the first item asks for 36, which equals the default and changes
            // nothing. The third asks for 108.
            setHeight(this.m_staticPanelItems.Count * m_itemHeight);
        }

        public Transform AddItem()
        {
            GameObject item = new GameObject();
            item.name = "StaticPanelItem";
            this.AddToPanel(item);
            return item.transform;
        }

        /// <summary>
        /// The text is named "ContentText" so GetItemTextAt can find it. fontSize is applied as a
        /// uniform scale.
        /// </summary>
        public Transform AddItem(float fontSize = 6, float originalX = FIX_OFFSET_HORI, float originalY = FIX_OFFSET_VERTI)
        {
            Transform newItem = this.AddItem();
            GameObject itemContentText = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/GeneralSmallText"))) as GameObject);
            itemContentText.name = "ContentText";
            itemContentText.transform.parent = newItem;
            itemContentText.transform.localPosition = new Vector3(originalX, originalY, 0f);
            itemContentText.transform.localScale = Vector3.one * fontSize;
            return itemContentText.transform;
        }

        /// <summary>
        /// A single int argument picks this overload over the float ones. The created texts are not
        /// returned; fetch them with GetItemTextAt.
        /// </summary>
        public void AddItem(int num)
        {
            for (int i = 0; i < num; i++)
            {
                Transform newItemText = this.AddItem(6, 2f, 2f);
            }
        }

        /// <summary>
        /// Two float arguments resolve here rather than to the text overload, because C# prefers
        /// the candidate that fills in no default.
        /// </summary>
        public ExpProgressBar AddItem(float originalX = FIX_OFFSET_HORI, float originalY = FIX_OFFSET_VERTI)
        {
            Transform newItem = this.AddItem();
            GameObject newItemBar = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/EXPProgressBar"))) as GameObject);
            newItemBar.name = "EXPProgressBar";
            newItemBar.transform.parent = newItem;
            newItemBar.transform.localPosition = new Vector3(originalX, originalY, 0f);
            // The wrapper immediately reads the bar's InnerLeft, InnerMiddle, InnerRight and Next*
            // children, so the prefab must have all six.
            return new ExpProgressBar(newItemBar.transform);
        }

        /// <summary>
        /// Uses the same holder layout and wrapper as the exp bar, so the sync prefab needs the
        /// same six child names.
        /// </summary>
        public ExpProgressBar AddItemSync(float originalX = FIX_OFFSET_HORI, float originalY = FIX_OFFSET_VERTI)
        {
            Transform newItem = this.AddItem();
            GameObject newItemBar = (((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("MenusV2/General/SyncProgressBar"))) as GameObject);
            newItemBar.name = "SyncProgressBar";
            newItemBar.transform.parent = newItem;
            newItemBar.transform.localPosition = new Vector3(originalX, originalY, 0f);
            return new ExpProgressBar(newItemBar.transform);
        }

        /// <summary>
        /// Indexes follow the order items were added, counting text and bar items alike.
        /// </summary>
        public Transform GetItemAt(int index)
        {
            return this.m_staticPanelItems[index];
        }

        public Transform GetItemTextAt(int index)
        {
            // Bar items have no "ContentText" child, so this returns null for them.
            return this.m_staticPanelItems[index].Find("ContentText");
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(this.m_staticPanel.gameObject);
        }

        public Transform GetTransform()
        {
            return this.m_staticPanel;
        }

        public int GetWidth()
        {
            return m_currWidth;
        }

        /// <summary>
        /// A text row at the panel's left, in the middle of its height, as the power-up page adds
        /// its level, cost and exp lines.
        /// </summary>
        public Transform AppendChild(HorizontalPostion position, HorizontalFlatType flat, VecticalPostion verticalPosition)
        {
            // Three float arguments select the text overload: scale 6 at offset (2, 2).
            return AddItem(6, FIX_OFFSET_HORI, FIX_OFFSET_VERTI);
        }

        /// <summary>An exp bar row stretched across the panel.</summary>
        public ExpProgressBar AppendChild(HorizontalFlatType flat, HorizontalPostion position)
        {
            // Two float arguments select the bar overload.
            return AddItem(FIX_OFFSET_HORI, FIX_OFFSET_VERTI);
        }

        // The names the equipment and pet explorer pages use for the members above.
        public Transform aoof(float fontSize, float originalX, float originalY) { return AddItem(fontSize, originalX, originalY); }
        public Transform SetItem(float fontSize, float originalX, float originalY) { return AddItem(fontSize, originalX, originalY); }
        public Transform AddPanelTitle(float fontSize, float originalX, float originalY) { return AddItem(fontSize, originalX, originalY); }
        /// <summary>
        /// Two-argument forms in this group all create an exp bar item.
        /// </summary>
        public ExpProgressBar SetProgressItem(float originalX, float originalY) { return AddItem(originalX, originalY); }
        public ExpProgressBar aoof(float originalX, float originalY) { return AddItem(originalX, originalY); }
        public ExpProgressBar SetItem(float originalX, float originalY) { return AddItem(originalX, originalY); }
        public Transform GetObject() { return GetTransform(); }
        public Transform go { get { return GetTransform(); } }
        public GameObject GetReferGO() { return GetTransform().gameObject; }
        public int GetReferWidth() { return GetWidth(); }
        public int w { get { return GetWidth(); } }
        public Transform GetItemHolder(int index) { return GetItemAt(index); }
        public Transform GetItem(int index) { return GetItemTextAt(index); }
        public Transform GetItemT(int index) { return GetItemTextAt(index); }
        public void Destroy() { Dispose(); }
    }

    /// <summary>
    /// Drives an exp bar's two fills, current and next. The anchors and full scales are read once
    /// at construction, so later percentages are measured against the bar's state at that moment.
    /// </summary>
    public class ExpProgressBar
    {
        private const float FIX_OFFSET = -6;

        private Transform m_expProgressBar;
        private float m_InnerMiddleXScale;
        private float m_InnerRightXPos;
        private float m_InnerLeftXPos;
        private float m_NextInnerMiddleXScale;
        private float m_NextInnerRightXPos;
        private float m_NextInnerLeftXPos;

        public ExpProgressBar(Transform bar)
        {
            this.m_expProgressBar = bar;

            //calculate inner bar parameters
            this.m_InnerMiddleXScale = bar.Find("InnerMiddle").localScale.x;
            this.m_InnerRightXPos = bar.Find("InnerRight").localPosition.x;
            this.m_InnerLeftXPos = bar.Find("InnerLeft").localPosition.x + FIX_OFFSET;

            //calculate inner bar parameters
            this.m_NextInnerMiddleXScale = bar.Find("NextInnerMiddle").localScale.x;
            this.m_NextInnerRightXPos = bar.Find("NextInnerRight").localPosition.x;
            this.m_NextInnerLeftXPos = bar.Find("NextInnerLeft").localPosition.x + FIX_OFFSET;
        }

        public void SetExpBarPercent(float percent)
        {
            // Clamped first, so 1.3 draws a full bar and -0.2 an empty one.
            percent = Mathf.Clamp01(percent);
            m_expProgressBar.Find("InnerRight").SetX(m_InnerLeftXPos + (m_InnerRightXPos - m_InnerLeftXPos) * percent);
            m_expProgressBar.Find("InnerMiddle").SetXScale(m_InnerMiddleXScale * percent);
        }

        public void SetNextExpBarPercent(float percent)
        {
            percent = Mathf.Clamp01(percent);
            m_expProgressBar.Find("NextInnerRight").SetX(m_NextInnerLeftXPos + (m_NextInnerRightXPos - m_NextInnerLeftXPos) * percent);
            m_expProgressBar.Find("NextInnerMiddle").SetXScale(m_NextInnerMiddleXScale * percent);
        }

        /// <summary>The exp the full bar stands for, as the power-up page sets it; the fills are shares of it.</summary>
        public int MaxExp { get; private set; }
        /// <summary>
        /// Only stored; the fill methods take fractions and never read it.
        /// </summary>
        public void SetMaxExp(int maxExp) { MaxExp = maxExp; }

        // The bars under the names the power-up result page uses.
        public void setPercentage(float percent) { SetExpBarPercent(percent); }
        /// <summary>
        /// setNumber drives the Next fill, and setPercentage the current fill.
        /// </summary>
        public void setNumber(float percent) { SetNextExpBarPercent(percent); }
    }
}
