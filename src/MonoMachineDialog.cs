using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Confirmation of a draw at one tier of the egg machine (1 low, 2 mid, 3 high, 4 VIP),
    /// tagged "MachineDialog": OK sends the draw request for the tier and closes, cancel closes.
    /// </summary>
    public class MonoMachineDialog : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;
        private const int CANCEL_TEXT_ID = 10040;
        private const int TIER_COUNT = 4;

        private GeneralDialogFunctionButton _okButton;
        private GeneralDialogFunctionButton _cancelButton;
        private int _typeIndex;

        public override void Awake()
        {
            base.Awake();
            this._okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), new Action(this.OkCallBack));
            this._cancelButton = new GeneralDialogFunctionButton(base.transform.Find("CancelButton"), new Action(this.Destroy));
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("CancelButton/DialogButtonText"), CANCEL_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        /// <summary>
        /// Shows the tier's own view ("Type1" to "Type4") and hides the others.
        /// </summary>
        public void Init(int typeIndex)
        {
            this._typeIndex = typeIndex;
            for (int i = 1; i <= TIER_COUNT; i++)
            {
                Transform view = base.transform.Find("Type" + i);
                if (view != null)
                {
                    view.localScale = i == typeIndex ? Vector3.one : Vector3.zero;
                }
            }
        }

        public override void Update()
        {
            base.Update();
            if (base.IsActive())
            {
                this._okButton.Update();
                this._cancelButton.Update();
            }
        }

        private void OkCallBack()
        {
            RequestStatusManager.UseGachaPacket((byte)this._typeIndex);
            this.Destroy();
        }
    }
}
