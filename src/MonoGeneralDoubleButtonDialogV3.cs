/*
 * Asks a two-button question with caller-given title and description strings and fixed button
 * labels set in Awake. Init stores the confirm callback. The left button calls Destroy and then
 * that callback, while the right button is wired straight to Destroy. Update polls both buttons
 * only while the base class reports the dialog active.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Two-button question with given texts: confirm runs the callback and closes, cancel only
    /// closes.
    /// </summary>
    public class MonoGeneralDoubleButtonDialogV3 : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;
        private const int CANCEL_TEXT_ID = 10040;

        private GeneralDialogFunctionButton _leftButton;
        private GeneralDialogFunctionButton _rightButton;
        private Action _callBack;

        public override void Awake()
        {
            base.Awake();
            this._leftButton = new GeneralDialogFunctionButton(base.transform.Find("LeftButton"), new Action(this.LeftCallBack));
            this._rightButton = new GeneralDialogFunctionButton(base.transform.Find("RightButton"), new Action(this.Destroy));
            CommonMenuUIData.SetLabelText(base.transform.Find("LeftButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("RightButton/DialogButtonText"), CANCEL_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public void Init(string title, string desp, Action callBack)
        {
            this._callBack = callBack;
            // Null strings are shown as empty, so either text may be left out.
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), title ?? string.Empty, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), desp ?? string.Empty, CommonMenuUIData.FontTitle, true);
        }

        public override void Update()
        {
            base.Update();
            if (base.IsActive())
            {
                this._leftButton.Update();
                this._rightButton.Update();
            }
        }

        private void LeftCallBack()
        {
            // With a null callback the confirm button only closes the dialog, just as cancel does.
            this.Destroy();
            if (this._callBack != null)
            {
                this._callBack();
            }
        }
    }
}
