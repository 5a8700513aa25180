using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's stage info button; a tap opens the stage info through the callback. Its status
    /// marker (the AttentionMark, as the map's notice and task buttons name theirs) is hidden while
    /// the map has stage info to tell of; the button itself is hidden, and takes no taps, by Hide.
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
            this._father.Find("AttentionMark").localScale = Vector3.zero;
        }

        public void StageStatusShow()
        {
            this._father.Find("AttentionMark").localScale = Vector3.one;
        }

        public void Hide()
        {
            this._father.localScale = Vector3.zero;
            SetCantProcess();
        }

        public void Show()
        {
            this._father.localScale = Vector3.one;
            SetCanProcess();
        }
    }
}
