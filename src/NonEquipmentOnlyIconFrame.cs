/*
 * Builds a tappable reward icon from a prefab and keeps that instance as its only state. All three
 * constructors go through Build, which instantiates and scales the prefab, reveals the icon child
 * for the item type, fills the count label and registers the scaled hit area with the base button
 * class. The constructors differ only in the count text and the first-get mark. Presses and taps
 * are answered through the base class's OnPress and OnTap, and every transform accessor returns
 * the same frame root that Destroy removes.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Icon-only tile for a reward that is not equipment (coins, crystals, stamina and the like),
    /// by its item type, with its count. A tap hands the item type to the callback, if any.
    /// </summary>
    public class NonEquipmentOnlyIconFrame : SimpleRectButtonBase
    {
        public delegate void OnClick(int itemType);

        private const int ICON_WIDTH = 118;
        private const int ICON_HEIGHT = 118;
        private const string FRAME_PREFAB = "MenusV2/Equipment/NonEquipmentOnlyIconFrame";

        private GameObject _frame;
        private OnClick _onClick;
        private int _itemType;

        public NonEquipmentOnlyIconFrame(OnClick onClick, int itemType, float scale, int count = 0, int style = 1)
        {
            // A count of zero or less leaves the label empty; a count of 3 shows "x3".
            Build(onClick, itemType, scale, count > 0 ? "x" + count : string.Empty, style);
        }

        public NonEquipmentOnlyIconFrame(OnClick onClick, int itemType, float scale, string countText, int style = 1)
        {
            Build(onClick, itemType, scale, countText, style);
        }

        /// <summary>
        /// The count label stays empty here, and the first-get mark is hidden unless isFirstGet is
        /// true.
        /// </summary>
        public NonEquipmentOnlyIconFrame(OnClick onClick, int itemType, float scale, bool isFirstGet, int style = 1)
        {
            Build(onClick, itemType, scale, string.Empty, style);
            Transform mark = this._frame.transform.Find("FirstGetMark");
            if (mark != null)
            {
                mark.localScale = isFirstGet ? Vector3.one : Vector3.zero;
            }
        }

        /// <summary>
        /// The icon sprite is picked by item type ("Icon/Type" + type shown, the others stay as
        /// the prefab has them); style names the size variant of the count text.
        /// </summary>
        private void Build(OnClick onClick, int itemType, float scale, string countText, int style)
        {
            this._onClick = onClick;
            this._itemType = itemType;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(FRAME_PREFAB)) as GameObject;
            this._frame.transform.localScale = Vector3.one * scale;
            Transform typeIcon = this._frame.transform.Find("Icon/Type" + itemType);
            if (typeIcon != null)
            {
                typeIcon.localScale = Vector3.one;
            }
            // Style 1 or lower fills "CountText", while style 2 fills "CountText2". A null count
            // text is written as an empty string.
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("CountText" + (style > 1 ? style.ToString() : string.Empty)), countText ?? string.Empty);
            // The hit area follows the scale and is truncated to whole units: scale 0.5 gives 59
            // by 59, and scale 0.75 gives 88 by 88.
            base.CommonInit(this._frame.transform, this._frame.transform, (int)(ICON_WIDTH * scale), (int)(ICON_HEIGHT * scale));
        }

        /// <summary>
        /// Left empty, so the base class's inner-rect show and hide steps change nothing on this
        /// tile.
        /// </summary>
        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public override void OnTap()
        {
            if (this._onClick != null)
            {
                this._onClick(this._itemType);
            }
        }

        public override void OnPress()
        {
            // The click sound plays only for tiles that have a callback, and only while a main
            // menu tab exists to supply the audio manager.
            if (this._onClick != null && GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0);
            }
        }

        public Transform transform
        {
            get { return this._frame.transform; }
        }

        public Transform Root
        {
            get { return this._frame.transform; }
        }

        public NonEquipmentOnlyIconFrame TransformBase
        {
            get { return this; }
        }

        public Transform _transform
        {
            get { return this._frame.transform; }
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        // The frame's root under the names the pages ask for it by.
        public Transform __ndbc1b4c900ffe48d575b5da5() { return GetTransform(); }
        /// <summary>
        /// These methods return the same root as GetTransform.
        /// </summary>
        public Transform GetButtonTransform() { return GetTransform(); }
        public Transform GetGameObject() { return GetTransform(); }

        /// <summary>
        /// This removes only the instantiated frame; the callback and item type stay set.
        /// </summary>
        public override void Destroy()
        {
            if (this._frame != null)
            {
                UnityEngine.Object.Destroy(this._frame);
            }
        }

        public void DestroyIconObject()
        {
            Destroy();
        }
    }
}
