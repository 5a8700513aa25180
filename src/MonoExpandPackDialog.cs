using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The offer to expand the equipment pack, named "ExpandPackDialog"; the tabs close it when
    /// they switch. It shows the price in hard coins, warned when the player holds fewer; OK asks the
    /// server to expand the pack (its reply, 74, gives the new capacity and the coins left) when the
    /// player holds enough, and cancel only closes it.
    /// </summary>
    public class MonoExpandPackDialog : MonoDialogBase
    {
        private const int OK_TEXT_ID = 10006;
        private const int CANCEL_TEXT_ID = 10040;

        private GeneralDialogFunctionButton _okButton;
        private GeneralDialogFunctionButton _cancelButton;

        public override void Awake()
        {
            base.Awake();
            this._okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), new Action(this.OkCallBack));
            this._cancelButton = new GeneralDialogFunctionButton(base.transform.Find("CancelButton"), new Action(this.Destroy));
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), OK_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("CancelButton/DialogButtonText"), CANCEL_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), MonoEquipmentTopButtonManager.EXPAND_PACK_TEXT_ID, CommonMenuUIData.TEXT_SIZE_1, true);
            CommonMenuUIData.SetupText(base.transform.Find("PriceText"), string.Empty + PriceData.GetExpandPackCost());
            base.transform.Find("WarningText").localScale = this.HasEnoughCoins() ? Vector3.zero : Vector3.one;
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

        private bool HasEnoughCoins()
        {
            return PlayerGeneralLogicV2.GetHardCoin() >= PriceData.GetExpandPackCost();
        }

        private void OkCallBack()
        {
            if (!this.HasEnoughCoins())
            {
                return;
            }
            this.Destroy();
            MonoNetworkManagerV2.GetInstance().SendPack(new ExpandPackPacket());
        }
    }
}
