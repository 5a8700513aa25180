using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's task button; a tap opens the tasks through the callback, and its attention mark
    /// shows while the status is not NORMAL.
    /// </summary>
    public class TaskButton : GeneralFunctionButtonBase
    {
        public enum TaskShowStatus
        {
            NORMAL = 0,
            NEW = 1,
        }

        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 120;

        public TaskButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        public void ChangeShowStatus(int status)
        {
            Transform mark = this._father.Find("AttentionMark");
            if (mark != null)
            {
                mark.localScale = status == (int)TaskShowStatus.NORMAL ? Vector3.zero : Vector3.one;
            }
        }
    }
}
