using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's stage info button; a tap opens the stage info through the callback. It is
    /// hidden, and takes no taps, while the map has no stage to tell of.
    /// </summary>
    public class StageInfoButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 120;

        public StageInfoButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        public void StageStatusHide()
        {
            this._father.localScale = Vector3.zero;
            SetCantProcess();
        }

        public void StageStatusShow()
        {
            this._father.localScale = Vector3.one;
            SetCanProcess();
        }

        public void Hide() { StageStatusHide(); }
        public void Show() { StageStatusShow(); }
    }
}
