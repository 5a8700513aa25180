/*
 * Asks a two-button question whose title and button labels are fixed text ids set in Awake, so
 * Init only fills the description and stores the confirm callback. The left button closes the
 * dialog and then runs that callback. The right button is wired straight to Destroy, so cancel
 * runs nothing. Both buttons are polled in Update only while the base class reports the dialog
 * active.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Two-button question from one text id, which may hold a "#1" for a cost: confirm runs the
    /// callback and closes, cancel only closes.
    /// </summary>
    public class MonoGeneralDoubleButtonDialog2 : MonoDialogBase
    {
        private const int TITLE_TEXT_ID = 10470;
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
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), TITLE_TEXT_ID, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("LeftButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("RightButton/DialogButtonText"), CANCEL_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public void Init(int despId, Action callBack)
        {
            this._callBack = callBack;
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), despId, CommonMenuUIData.FontTitle, true);
        }

        public void Init(int despId, Action callBack, int cost)
        {
            this._callBack = callBack;
            // Every "#1" in the looked-up text is replaced by the cost, so "Pay #1?" with cost 30
            // becomes "Pay 30?"; text with no "#1" is shown as is.
            string desp = LocalizationGeneralLogicData.GetContentById(despId).Replace("#1", cost.ToString());
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), desp, CommonMenuUIData.FontTitle, true);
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
            // Destroy is called before the callback, and a null callback makes this button only
            // close the dialog.
            this.Destroy();
            if (this._callBack != null)
            {
                this._callBack();
            }
        }
    }
}
