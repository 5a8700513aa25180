using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The free crystals' dialog that the store's free tile opens, tagged "FreeHardCoinDialog": the
    /// crystals are earned by inviting friends with the player's invite code (the award that each
    /// invited friend brings). Its left button closes the store and opens the friend tab's invite
    /// code page; its right button closes the dialog.
    /// </summary>
    public class MonoFreeHardCoinDialog : MonoDialogBase
    {
        private const int TITLE_TEXT_ID = 10196;
        private const int INVITE_TEXT_ID = MonoInviteCodePageManager.INVITED_TITLE_TEXT_ID;
        private const int CLOSE_TEXT_ID = 10006;

        private GeneralDialogFunctionButton _inviteButton;
        private GeneralDialogFunctionButton _closeButton;

        public override void Awake()
        {
            base.Awake();
            this._inviteButton = new GeneralDialogFunctionButton(base.transform.Find("LeftButton"), new Action(this.InviteCallBack));
            this._closeButton = new GeneralDialogFunctionButton(base.transform.Find("RightButton"), new Action(this.Destroy));
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), TITLE_TEXT_ID, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), LocalizationGeneralLogicData.GetText(MonoInviteCodePageManager.ONE_PERSON_AWARD_TEXT_ID).Replace("#1", string.Empty + PriceData.xol()), CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("LeftButton/DialogButtonText"), INVITE_TEXT_ID, CommonMenuUIData.FontTextButton, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("RightButton/DialogButtonText"), CLOSE_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        public override void Update()
        {
            base.Update();
            if (base.IsActive() && !base.IsTweenOut())
            {
                this._inviteButton.Update();
                this._closeButton.Update();
            }
        }

        /// <summary>
        /// Goes to the friend tab's invite code page, as the map's jump goes to its notifications.
        /// </summary>
        private void InviteCallBack()
        {
            this.Destroy();
            if (GameObject.Find("StoreItemBoxPageManager") != null)
            {
                GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("MainMenuTab") != null)
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().ChangeActiveTab(3);
            }
            if (GameObject.Find("FriendTopBtnManager") != null)
            {
                GameObject.Find("FriendTopBtnManager").GetComponent<MonoFriendTopButtonManager>().Destroy();
            }
            if (GameObject.Find("InviteCodePageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/InviteCodePageManager")).name = "InviteCodePageManager";
                GameObject.Find("InviteCodePageManager").GetComponent<MonoInviteCodePageManager>().Init(MonoInviteCodePageManager.FROM_FRIEND_TOP_PAGE);
            }
        }
    }
}
