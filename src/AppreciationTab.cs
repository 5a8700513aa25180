using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One filter tab of the exchange and market pages, labelled with its title text on both
    /// faces: opening it runs the callback that shows its list.
    /// </summary>
    public class AppreciationTab : SingleTabBase
    {
        private const int TAB_WIDTH = 110;
        private const int TAB_HEIGHT = 65;

        private Action _openCallBack;

        public AppreciationTab(int titleId, Action openCallBack, Transform tabUp, Transform tabDown, int index, TabManagerBase manager) : base(tabUp, tabDown, TAB_WIDTH, TAB_HEIGHT, index, manager)
        {
            this._openCallBack = openCallBack;
            CommonMenuUIData.SetLabelText(tabUp.Find("Name"), titleId, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(tabDown.Find("Name"), titleId, CommonMenuUIData.FontTitle, true);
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
