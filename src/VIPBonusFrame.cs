/*
 * Builds one row of the VIP bonus list from a VIPBonusItem: an icon that reports taps through the
 * given callback, plus either a claim button or a title text. Claiming sends a
 * VIPGetAwardWritePacket for the item's required level, after a confirmation dialog when that
 * level's award ID is in MonoVIPDetailPageManager.SKIP_AWARDS. The other methods give the vertical
 * scroller the row's root transform, name and fixed 140-unit height, and pass per-frame updates on
 * to the icon and button.
 */
using UnityEngine;

namespace QuavaVan
{
    public class VIPBonusFrame : IVerticalScrollerFrame
    {
        private const int FRAME_HEIGHT = 140;
        public const int VIP_BUTTON_GET_GIFT = 10197;
        public const int VIP_BUTTON_GOT_GIFT = 10344;
        public const int VIPLEVEL_FUNCTION_AVAILABLE = 10470;
        public const int VIP_QUESTION_AWARD_ALERT = 10698;
        private GameObject m_frame;
        private VIPBonusItem m_vibBonusItem;
        private BonusIcon m_itemIcon;
        private GeneralShortFunctionButton m_button;

        public VIPBonusFrame(VIPBonusItem vipBonusItem, OnClickBonusIcon callback)
        {
            m_vibBonusItem = vipBonusItem;
            m_frame = Object.Instantiate(AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/VIP/VIPBonusFrame") as GameObject) as GameObject;
            m_itemIcon = new BonusIcon(m_frame.transform.Find("Icon"), m_vibBonusItem, callback);
            // Only a frame with index 5 whose required level the player has reached gets the claim
            // button; every other frame loses the button and shows the item's content as its
            // title.
            if (m_vibBonusItem.GetFrameIndex() == 5)
            {
                if (VIPGeneralLogic.VIPLevel() >= m_vibBonusItem.RequireVIPLevel)
                {
                    m_button = new GeneralShortFunctionButton(m_frame.transform.Find("ReceiveButton"), GetAward);
                    CommonMenuUIData.SetLocalizedUILabel(m_frame.transform.Find("ReceiveButton/ButtonText"), VIP_BUTTON_GET_GIFT, CommonMenuUIData.GeneralButtonText);
                    Object.Destroy(m_frame.transform.Find("TitleText").gameObject);
                    // A bonus already received hides the button, labelled as claimed. The later
                    // return skips the title text, which is destroyed above.
                    if (m_vibBonusItem.HasRecievedBonus())
                    {
                        this.m_button.BecomeHidden();
                        CommonMenuUIData.SetLocalizedUILabel(m_frame.transform.Find("ReceiveButton/ButtonText"), VIP_BUTTON_GOT_GIFT, CommonMenuUIData.GeneralButtonText);
                    }
                    return;
                }
            }
            m_button = null;
            Object.Destroy(m_frame.transform.Find("ReceiveButton").gameObject);
            CommonMenuUIData.SetLocalizedUILabel(m_frame.transform.Find("TitleText"), m_vibBonusItem.GetContent(), CommonMenuUIData.TitleText);
        }

        /// <summary>
        /// m_button is null on frames without a claim button, hence the check.
        /// </summary>
        public virtual void RecalculateIfNeeded()
        {
            if (m_itemIcon != null)
            {
                this.m_itemIcon.RecalculateIfNeeded();
            }
            if (m_button != null)
            {
                m_button.RecalculateIfNeeded();
            }
        }

        private void GetAward()
        {
            // The award is looked up by the required VIP level, the same value the claim packet
            // carries.
            int id = VIPGeneralLogicData.VIPGiftAwardID[m_vibBonusItem.RequireVIPLevel];
            if (MonoVIPDetailPageManager.SKIP_AWARDS.Contains(id))
            {
                // If a single-button dialog is already open, the tap does nothing; otherwise
                // RealGetAward runs only from the new dialog's callback.
                if ((UnityEngine.Object)GameObject.FindWithTag("GeneralSingleButtonDialog") == (UnityEngine.Object)null)
                {
                    GameObject.Instantiate((UnityEngine.Object)AssetBundleManager.AssetBundleManagerinstance.Load("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(VIPLEVEL_FUNCTION_AVAILABLE, VIP_QUESTION_AWARD_ALERT, new System.Action(RealGetAward));
                }
            }
            else
            {
                this.RealGetAward();
            }
        }

        private void RealGetAward()
        {
            VIPGetAwardWritePacket writePacket = new VIPGetAwardWritePacket((byte)m_vibBonusItem.RequireVIPLevel);
            MonoNetworkManagerV2.GetInstance().SendPack(writePacket);
            // The button is hidden as soon as the packet is sent, before any reply, so the row no
            // longer offers the claim.
            this.m_button.BecomeHidden();
        }

        public void Destroy()
        {
            Object.Destroy(m_frame);
        }

        public Transform GetTransform()
        {
            return m_frame.transform;
        }

        public virtual string GetName()
        {
            // Concatenation turns the frame index into the name; for example, index 5 gives "5".
            return string.Empty + m_vibBonusItem.GetFrameIndex();
        }

        public virtual int GetHeight()
        {
            return FRAME_HEIGHT;
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        int IVerticalScrollerFrame.GetItemHeight() { return GetHeight(); }
    }
}
