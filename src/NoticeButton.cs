using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's notice button; a tap opens the notices through the callback, and its attention
    /// mark shows while the status (a TaskButton.TaskShowStatus) is not NORMAL.
    /// </summary>
    public class NoticeButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 120;

        public NoticeButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        public void ChangeShowStatus(int status)
        {
            Transform mark = this._father.Find("AttentionMark");
            if (mark != null)
            {
                mark.localScale = status == (int)TaskButton.TaskShowStatus.NORMAL ? Vector3.zero : Vector3.one;
            }
        }
    }
}
