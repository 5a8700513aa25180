using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Notice that the equipment box is full, tagged "EquipmentBoxFullDialog": its one button
    /// closes it and runs the callback set by the caller, if any.
    /// </summary>
    public class MonoEquipmentBoxFullDialog : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;

        private GeneralDialogFunctionButton _okButton;
        private Action _buttonCallback;

        public override void Awake()
        {
            base.Awake();
            this._okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), new Action(this.OkCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public void setButtonCallback(Action buttonCallback)
        {
            this._buttonCallback = buttonCallback;
        }

        public override void Update()
        {
            base.Update();
            if (base.IsActive())
            {
                this._okButton.Update();
            }
        }

        private void OkCallBack()
        {
            this.Destroy();
            if (this._buttonCallback != null)
            {
                this._buttonCallback();
            }
        }
    }
}
