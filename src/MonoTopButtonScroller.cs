/*
 * Lays out TopButtons as a centered grid inside a VerticalScrollerBase. Awake picks the scroller's
 * bounds by device type and creates the button list, so AddTopButton and Update depend on Awake
 * having run. AddTopButton first registers a button's ID with the scroller and then places the
 * button by its position in the list. Update freezes all scrolling and button updates while any of
 * several dialog-tagged objects exists. Otherwise it advances the scroller and each button,
 * refreshing button UVs only while the scroller is focused.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoTopButtonScroller : MonoBehaviour
    {
        public const int NUM_IN_ROW = 4;
        private const int BTN_WIDTH = 200;
        public const int NUM_IN_ROW_IPHONE_5 = 5;
        private const int BTN_WIDTH_IPHONE_5 = 200;
        public const int NUM_IN_ROW_IPAD = 4;
        private const int BTN_WIDTH_IPAD = 200;
        public const int TOP_RESTRICT = 235;
        public const int TOP_RESTRICT_IPAD = 245;
        public const int TOP_RESTRICT_IPHONE_5 = 235;
        public const float MOVE_RATIO = 1f;
        private const int BTN_HEIGHT = 140;
        private const int BTN_HEIGHT_IPAD = 148;
        private const int BTN_HEIGHT_IPHONE_5 = 140;
        private const int BOTTOM_VALUE = 20;
        private const int BOTTOM_VALUE_IPAD = 20;
        private const int BOTTOM_VALUE_IPHONE_5 = 20;
        private VerticalScrollerBase _scrollerBase;
        /// <summary>
        /// List order sets grid position, because AddTopButton derives each button's slot from the
        /// list count.
        /// </summary>
        private List<TopButton> _buttons; //保存已添加的按钮

        public MonoTopButtonScroller()
        {
        }

        public void Awake()
        {
            // The three branches differ only in their constants. The second and fifth arguments
            // come from half the virtual screen width and the third and fourth from half its
            // height; with a width of 640, for example, the iPad second argument is 320 - 245 =
            // 75.
            if (GlobalVars.GetDeviceType() == GlobalVars.DeviceType.ipad1)
            {
                _scrollerBase = new VerticalScrollerBase(
                    transform,
                    GlobalVars.GetVirtualScreenWidth() / 2 - TOP_RESTRICT_IPAD,
                    -GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenWidth() / 2 - BTN_HEIGHT_IPAD,
                    -GlobalVars.GetVirtualScreenWidth() / 2 + BOTTOM_VALUE_IPAD,
                    MOVE_RATIO);
            }
            else if (GlobalVars.GetDeviceType() == GlobalVars.DeviceType.iphone5)
            {
                _scrollerBase = new VerticalScrollerBase(
                    transform,
                    GlobalVars.GetVirtualScreenWidth() / 2 - TOP_RESTRICT_IPHONE_5,
                    -GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenWidth() / 2 - BTN_HEIGHT,
                    -GlobalVars.GetVirtualScreenWidth() / 2 + BOTTOM_VALUE,
                    MOVE_RATIO);
            }
            else
            {
                _scrollerBase = new VerticalScrollerBase(
                    transform,
                    GlobalVars.GetVirtualScreenWidth() / 2 - TOP_RESTRICT,
                    -GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenHeight() / 2,
                    GlobalVars.GetVirtualScreenWidth() / 2 - BTN_HEIGHT,
                    -GlobalVars.GetVirtualScreenWidth() / 2 + BOTTOM_VALUE,
                    MOVE_RATIO);
            }

            _buttons = new List<TopButton>();
        }

        public void Start()
        {
        }

        public void Update()
        {
            // These ten tags are searched every frame, and if any one matches, the scroller and
            // buttons are not updated, so the list stays still behind an open dialog.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
            GameObject.FindWithTag("ErrorDialog") != null ||
            GameObject.FindWithTag("ExceptionAlertDialog") != null ||
            GameObject.FindWithTag("EquipmentBoxFullDialog") != null ||
            GameObject.FindWithTag("GeneralDoubleButtonDialogV2") != null ||
            GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
            GameObject.FindWithTag("ChatWindow") != null ||
            GameObject.FindWithTag("ExpandPackDialog") != null ||
            GameObject.FindWithTag("PromotionAniPageManager") != null ||
            GameObject.FindWithTag("EquipmentShowAniPageManager") != null)
            {
                return;
            }

            if (_scrollerBase != null)
            {

                _scrollerBase.Update();

                for (int i = 0; i < _buttons.Count; ++i)
                {
                    if (_scrollerBase.IsFocused())
                    {
                        // UVs are refreshed only while the scroller reports focus, but every
                        // button's Update runs each unfrozen frame.
                        _buttons[i].UpdateUVs();
                    }
                    _buttons[i].Update();
                }
            }
        }

        public void OnDrawGizmos()
        {
            if (_scrollerBase != null)
            {
                _scrollerBase.OnDrawGizmos();
            }
        }

        public void Destroy()
        {
            foreach (TopButton button in _buttons)
            {
                button.Destroy();
            }
            // This is the inherited Object.Destroy on this component's GameObject, not a recursive
            // call to this method; the buttons' own objects are destroyed first.
            Destroy(gameObject);
        }

        public void AddTopButton(TopButton btn)
        {
            // When the scroller's Add returns true for this ID, the button's object is destroyed
            // and the button is never listed or positioned.
            if (_scrollerBase.Add(btn.GetUniqueID()))
            {
                btn.Destroy();
                return;
            }
            _buttons.Add(btn);
            float numInRow, btnWidth;
            if (GlobalVars.GetDeviceType() == GlobalVars.DeviceType.ipad1)
            {
                numInRow = (float)NUM_IN_ROW_IPAD;
                btnWidth = BTN_WIDTH_IPAD;
            }
            else if (GlobalVars.GetDeviceType() == GlobalVars.DeviceType.iphone5)
            {
                numInRow = (float)NUM_IN_ROW_IPHONE_5;
                btnWidth = BTN_WIDTH_IPHONE_5;
            }
            else
            {
                numInRow = (float)NUM_IN_ROW;
                btnWidth = BTN_WIDTH;
            }

            // The index is Count - 1 after adding, so it is zero-based. For the sixth button with
            // 4 per row the index is 5, giving x = 5 % 4 = 1 and y = (int)(5 / 4.0) = 1.
            int localXIndex = (int)((_buttons.Count - 1) % numInRow);
            int localYIndex = (int)((_buttons.Count - 1) / numInRow);

            // Subtracting half the row width and adding half a button centers each row on zero:
            // 200-wide buttons four per row sit at -300, -100, 100 and 300, and five per row at
            // -400 to 400. The y value steps by the button's row height, so row 1 of TopButtons is
            // at 200.
            Vector3 localPos = new Vector3(btnWidth * localXIndex - btnWidth * numInRow / 2 + btnWidth / 2,
                btn.GetRowHeight() * localYIndex,
                0);
            _scrollerBase.SetLocalPos(btn, localPos);
        }
    }
}
