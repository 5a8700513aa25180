using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// General message dialog with a title, a description and one button; the button runs the
    /// callback given to Init, if any, and closes the dialog.
    /// </summary>
    public class MonoGeneralSingleButtonDialog : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;

        private GeneralDialogFunctionButton _okButton;
        private Action _callBack;

        public override void Awake()
        {
            base.Awake();
            this._okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), new Action(this.OkCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public void Init(int titleId, int despId)
        {
            this.Init(titleId, despId, OK_TEXT_ID, null);
        }

        public void Init(int titleId, int despId, Action callBack)
        {
            this.Init(titleId, despId, OK_TEXT_ID, callBack);
        }

        public void Init(int titleId, int despId, int buttonTextId, Action callBack)
        {
            this.Init(LocalizationGeneralLogicData.GetContentById(titleId), LocalizationGeneralLogicData.GetContentById(despId), null, LocalizationGeneralLogicData.GetContentById(buttonTextId), callBack);
        }

        public void Init(int titleId, string desp, Action callBack)
        {
            this.Init(LocalizationGeneralLogicData.GetContentById(titleId), desp, null, LocalizationGeneralLogicData.GetContentById(OK_TEXT_ID), callBack);
        }

        public void Init(string title, string desp)
        {
            this.Init(title, desp, null);
        }

        public void Init(string title, string desp, Action callBack)
        {
            this.Init(title, desp, null, LocalizationGeneralLogicData.GetContentById(OK_TEXT_ID), callBack);
        }

        /// <summary>
        /// A null warning leaves the warning line empty, and a null button text keeps the default
        /// one set in Awake.
        /// </summary>
        public void Init(string title, string desp, string warning, string buttonText, Action callBack)
        {
            this._callBack = callBack;
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), title ?? string.Empty, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), desp ?? string.Empty, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("WarningText"), warning ?? string.Empty, CommonMenuUIData.FontTitle, true);
            if (buttonText != null)
            {
                CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), buttonText, CommonMenuUIData.FontTextButton, true);
            }
        }

        /// <summary>
        /// Hides the button, so the dialog only tells and cannot be closed by a tap.
        /// </summary>
        public void HideButton()
        {
            base.transform.Find("OkButton").localScale = Vector3.zero;
            this._okButton.SetCantProcess();
        }

        public override void Update()
        {
            base.Update();
            // The button is polled only while no tween runs, so one tap closes the dialog once.
            if (base.IsActive())
            {
                this._okButton.Update();
            }
        }

        private void OkCallBack()
        {
            this.Destroy();
            if (this._callBack != null)
            {
                this._callBack();
            }
        }
    }
}
