/*
 * Shows a two-button question whose six labels come from text ids or strings, and closes when
 * either button fires. Awake wires each button to a private handler. Init stores the two callbacks
 * and fills the labels, and Update polls both buttons only while the base class reports the dialog
 * active. A handler calls the dialog's Destroy first and then runs its stored callback, if any.
 * Init must follow Awake, which builds the buttons that DisableLeftButton and Update use.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// General question dialog with a title, texts and two buttons: the left one confirms, the
    /// right one cancels. Either closes the dialog and runs its callback, if any.
    /// </summary>
    public class MonoGeneralDoubleButtonDialog : MonoDialogBase
    {
        private GeneralDialogFunctionButton _leftButton;
        private GeneralDialogFunctionButton _rightButton;
        /// <summary>
        /// Set by Init; the right one may stay null, and a null callback makes its button only
        /// close the dialog.
        /// </summary>
        private Action _leftCallBack;
        private Action _rightCallBack;

        public override void Awake()
        {
            base.Awake();
            this._leftButton = new GeneralDialogFunctionButton(base.transform.Find("LeftButton"), new Action(this.LeftCallBack));
            this._rightButton = new GeneralDialogFunctionButton(base.transform.Find("RightButton"), new Action(this.RightCallBack));
        }

        /// <summary>
        /// Text ids; an id of 0 leaves that line empty.
        /// </summary>
        public void Init(int titleId, int despId, int warningId, int extraId, int leftTextId, int rightTextId, Action leftCallBack, Action rightCallBack = null)
        {
            // Each id goes through GetText, so for example despId 0 gives an empty description
            // while the other ids are looked up; the string overload does the rest.
            this.Init(GetText(titleId), GetText(despId), GetText(warningId), GetText(extraId), GetText(leftTextId), GetText(rightTextId), leftCallBack, rightCallBack);
        }

        public void Init(string title, string desp, string warning, string extra, string leftText, string rightText, Action leftCallBack, Action rightCallBack = null)
        {
            this._leftCallBack = leftCallBack;
            this._rightCallBack = rightCallBack;
            SetText("TitleText", title, CommonMenuUIData.FontTitle);
            SetText("DespText", desp, CommonMenuUIData.FontTitle);
            SetText("WarningText", warning, CommonMenuUIData.FontTitle);
            SetText("ExtraText", extra, CommonMenuUIData.FontTitle);
            // Button labels take the button font, while the four text lines above share the title
            // font.
            SetText("LeftButton/DialogButtonText", leftText, CommonMenuUIData.FontTextButton);
            SetText("RightButton/DialogButtonText", rightText, CommonMenuUIData.FontTextButton);
        }

        /// <summary>
        /// Greys the confirm button out and stops it taking taps; cancel still closes.
        /// </summary>
        public void DisableLeftButton()
        {
            this._leftButton.SwitchButtonToDisableState();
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

        private static string GetText(int id)
        {
            return id == 0 ? string.Empty : LocalizationGeneralLogicData.GetContentById(id);
        }

        private void SetText(string path, string text, Color color)
        {
            // A null text is shown as empty rather than passed on.
            CommonMenuUIData.SetLabelText(base.transform.Find(path), text ?? string.Empty, color, true);
        }

        private void LeftCallBack()
        {
            this.Destroy();
            if (this._leftCallBack != null)
            {
                this._leftCallBack();
            }
        }

        private void RightCallBack()
        {
            this.Destroy();
            if (this._rightCallBack != null)
            {
                this._rightCallBack();
            }
        }
    }
}
