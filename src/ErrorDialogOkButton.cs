using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The error dialog's OK button: a tap runs the dialog's close callback and closes it.
    /// </summary>
    public class ErrorDialogOkButton : GeneralDialogFunctionButton
    {
        private Transform _button;

        public ErrorDialogOkButton(Transform tf) : base(tf, null)
        {
            this._button = tf;
            // The touch point that other buttons read is withheld while an error dialog is up, this one included.
            this.SetIsQTEButtonTrue();
        }

        public override void OnTap()
        {
            MonoErrorDialog dialog = this._button.parent.GetComponent<MonoErrorDialog>();
            dialog.CallBack();
            dialog.Destroy();
        }
    }
}
