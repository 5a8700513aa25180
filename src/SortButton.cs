using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The boxes' sort button: a tap opens the sort panel through the callback. While it is held
    /// the box's list stops scrolling.
    /// </summary>
    public class SortButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 90;

        public SortButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        public bool IsClicked()
        {
            return this._isInTouching;
        }

        public bool IsSortBtnPressed()
        {
            return IsClicked();
        }

        public GameObject GetGameObject()
        {
            return this._father.gameObject;
        }

        public void UnInit()
        {
            Destroy();
        }
    }
}
