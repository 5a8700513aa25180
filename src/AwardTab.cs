using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One tab of an event panel's award tabs (rank awards, score awards and the like): opening
    /// it runs the callback that shows its awards.
    /// </summary>
    public class AwardTab : SingleTabBase
    {
        private const int TAB_WIDTH = 175;
        private const int TAB_HEIGHT = 65;

        private Action _openCallBack;

        public AwardTab(Action openCallBack, Transform tabUp, Transform tabDown, int index, TabManagerBase manager) : base(tabUp, tabDown, TAB_WIDTH, TAB_HEIGHT, index, manager)
        {
            this._openCallBack = openCallBack;
        }

        protected override void OnOpenFunc()
        {
            if (this._openCallBack != null)
            {
                this._openCallBack();
            }
        }

        protected override void OnCloseFunc()
        {
        }

        protected override void OnSwitchFunc()
        {
        }
    }
}
