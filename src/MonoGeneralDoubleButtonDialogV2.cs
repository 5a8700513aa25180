/*
 * Asks a two-button question and reports the answer through one DialogState object instead of
 * callbacks. Awake creates the state as PREPARE and wires the buttons. Init sets the title and
 * description and returns that same object, so the caller can poll it after the dialog is gone.
 * Each button handler sets the state before calling Destroy.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Two-button question that a coroutine waits on: Init hands back a DialogState that stays
    /// PREPARE until a button is tapped, then turns PERFORMANCE for confirm or CLOSED for cancel.
    /// </summary>
    public class MonoGeneralDoubleButtonDialogV2 : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;
        private const int CANCEL_TEXT_ID = 10040;

        private GeneralDialogFunctionButton _leftButton;
        private GeneralDialogFunctionButton _rightButton;
        /// <summary>
        /// One object per dialog, created in Awake; Init may return it more than once, but it is
        /// never replaced.
        /// </summary>
        private DialogState _state;

        public override void Awake()
        {
            base.Awake();
            this._state = new DialogState();
            this._state.SetState(DialogState.PREPARE);
            this._leftButton = new GeneralDialogFunctionButton(base.transform.Find("LeftButton"), new Action(this.LeftCallBack));
            this._rightButton = new GeneralDialogFunctionButton(base.transform.Find("RightButton"), new Action(this.RightCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("LeftButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("RightButton/DialogButtonText"), CANCEL_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public DialogState Init(int titleId, int despId)
        {
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), titleId, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), despId, CommonMenuUIData.FontTitle, true);
            return this._state;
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
            // Set before Destroy so the answer is in place once the dialog closes; any state other
            // than PREPARE means a button fired.
            this._state.SetState(DialogState.PERFORMANCE);
            this.Destroy();
        }

        private void RightCallBack()
        {
            this._state.SetState(DialogState.CLOSED);
            this.Destroy();
        }
    }
}
