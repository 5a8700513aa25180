/*
 * Builds one row of the member list from the same button prefab FriendFrame uses, filled from a
 * MemberItem. The constructor writes the level, name and new mark, a state line chosen by the
 * member's state, and a point line whose value depends on the list type; then it sets up the base
 * button. Portrait sheets come through FriendFrame's static material cache, so sheets loaded by
 * either row class serve both. A tap hands the member's friend id to the callback and hides the
 * button. The scroller sees the row through the explicit IVerticalScrollerFrame members.
 */
using System.Text.RegularExpressions;
using UnityEngine;
namespace QuavaVan
{
    public class FriendMemberFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        /// <summary>
        /// Localized text ids for the three member states the constructor's switch handles.
        /// </summary>
        private const int TEXTID_STATE_PENDING = 10476;
        private const int TEXTID_STATE_COMFIRMED = 10477;
        private const int TEXTID_STATE_APPLYING = 10479;
        private const int TEXTID_LEVEL = 10024;
        private const int TEXTID_TIME = 10084;
        private const int TEXTID_FRIEND_POINT = 10115;
        /// <summary>
        /// Distance limits handed to base.Init with the prefab root, the same values as
        /// FriendFrame.
        /// </summary>
        private const int MAX_Y_DISTANCE = 375;
        private const int MAX_X_DISTANCE = 120;
        private const int FRAME_WIDTH = 135;

        /// <summary>
        /// Protected, unlike FriendFrame's, so subclasses can reach the row's prefab instance.
        /// </summary>
        protected GameObject m_PageButtonGO;

        private OnClickFriendMemberFrame m_OnClickFunction;

        private MemberItem m_MemberItem;
        /// <summary>
        /// List type given by the caller; only the value 6 changes anything here, in the point
        /// calculation.
        /// </summary>
        private int m_FriendType;

        public FriendMemberFrame(OnClickFriendMemberFrame OnClickFunction, MemberItem member_item, int type)
        {
            this.m_OnClickFunction = OnClickFunction;
            this.m_MemberItem = member_item;
            this.m_FriendType = type;

            m_PageButtonGO = GameObject.Instantiate((AssetBundleManager.GetInstance().LoadAssetWith("MenusV2/Friend/FriendFrameButton") as GameObject)) as GameObject;

            if (m_MemberItem != null)
            {
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("LevelText"), LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_LEVEL) + m_MemberItem.GetLevel(), CommonMenuUIData.FontColorWhite, false);
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("NameText"), m_MemberItem.GetName(), CommonMenuUIData.FontColorWhite, true);
                if (!m_MemberItem.IsNew())
                {
                    m_PageButtonGO.transform.Find("NewMark").localScale = Vector3.zero;
                }
                // One colour for the state line, chosen by VIP level: dark cyan at 0 or below,
                // dark yellow above.
                Color col = m_MemberItem.GetVIP() <= 0 ? CommonMenuUIData.FontColorDarkCyan : CommonMenuUIData.FontColorILDarkYellow;
                // States other than 1, 2 and 3 leave the prefab's time text as it is.
                switch(m_MemberItem.GetState())
                {
                    case 1://pending
                        {
                            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), TEXTID_STATE_PENDING, col, true);
                            break;
                        }
                    case 2://member
                        {
                            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), TEXTID_STATE_COMFIRMED, col, true);
                            break;
                        }
                    case 3://applying
                        {
                            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), TEXTID_STATE_APPLYING, col, true);
                            break;
                        }
                }

                // For type 6, a member who already fetched points since the start of today is
                // offered 0. Every other type takes the 10-plus-bonus path whatever the fetch
                // time. Example: type 6, last fetch yesterday, VIP table entry 0 gives 10 in white
                // bold.
                int num = 0;
                Color pointCol = CommonMenuUIData.FontColorWhiteBold;
                //already claimed today in the group search list
                if (m_FriendType == 6 && m_MemberItem.GetLastFetchPointAt() >= GlobalVars.GetCurrentDayZeroTimeInMilli())
                {
                    num = 0;
                }
                else
                {
                    // Same bonus rule as FriendFrame.SetShowEx: the VIP level indexes the table,
                    // and a positive entry is added and colours the text dark yellow.
                    num = 10;
                    //vip level bonus
                    if(VIPGeneralLogicData.VIP_FRIEND_POINTS[m_MemberItem.GetVIP()] > 0)
                    {
                        num += VIPGeneralLogicData.VIP_FRIEND_POINTS[m_MemberItem.GetVIP()];
                        pointCol = CommonMenuUIData.FontColorILDarkYellow;
                    }
                }

                string pointTextWithoutMark = LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_FRIEND_POINT);
                // Every "#1" in the localized text becomes the point count; text without it is
                // used unchanged.
                Regex regex = new Regex("#1");
                if(regex.IsMatch(pointTextWithoutMark))
                {
                    pointTextWithoutMark = regex.Replace(pointTextWithoutMark, string.Empty + num);
                }
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("FriendPointText"), pointTextWithoutMark, pointCol, true);
                //hide first, and then show the friend point text when ScrollFramesAgain
                m_PageButtonGO.transform.Find("FriendPointText").localScale = Vector3.one * 6.2f;
            }
            // Init comes after the texts are set, with the prefab root as both transforms, as in
            // FriendFrame.
            base.Init(m_PageButtonGO.transform, m_PageButtonGO.transform, MAX_Y_DISTANCE, MAX_X_DISTANCE);

            // This class does not override Update, so this runs the base button's Update once.
            Update();
        }

        /// <summary>
        /// Hides the point line; nothing in this class shows it again.
        /// </summary>
        public void SetShowEx()
        {
            Transform transform = m_PageButtonGO.transform.Find("FriendPointText");
            transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Same paging as FriendFrame.SetStandingCGIcon, and it fills FriendFrame's cache. Example
        /// with 100 icons per sheet: id 101 gives sheet 1 and local id 1, while ids 1 to 100 stay
        /// on the prefab's sheet.
        /// </summary>
        public void SetStandingCGIcon(int iconId)
        {
            int matIndex = (iconId - 1) / CostumeGeneralLogicV2.COSTUME_AREA_ICON_AMOUNT;
            if (matIndex > 0)
            {
                if (!FriendFrame.CHARACTER_ICON_MATERIALS.ContainsKey(matIndex))
                    FriendFrame.CHARACTER_ICON_MATERIALS.Add(matIndex, AssetBundleManager.GetInstance().LoadAssetWith(@"MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + matIndex) as Material);
                m_PageButtonGO.transform.Find("Icon").renderer.material = FriendFrame.CHARACTER_ICON_MATERIALS[matIndex];
                iconId = iconId - matIndex*CostumeGeneralLogicV2.COSTUME_AREA_ICON_AMOUNT;
            }

            Material material = m_PageButtonGO.transform.Find("Icon").renderer.material;
            int textureWidth = material.mainTexture.width;
            int textureHeight = material.mainTexture.height;

            // MeshFilter.mesh gives this row its own mesh instance, so only this portrait changes.
            m_PageButtonGO.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetMeshUV( iconId, textureWidth, textureHeight);
        }

        #region basic override

        /// <summary>
        /// Passes the member's friend id, so m_MemberItem must be set. The button hides after a tap
        /// even when no callback exists.
        /// </summary>
        public override void OnTap()
        {
            if (m_OnClickFunction != null)
            {
                m_OnClickFunction(m_MemberItem.GetFriendID());
            }
            HideButton();
        }

        public override void OnPress()
        {
            if (m_OnClickFunction != null)
            {
                // The sound plays only if a callback exists and an object tagged MainMenuTab is
                // found.
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    MonoMainMenuTab mono = GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>();
                    mono.GetUIAudioManager().PlayUIAudio(0);
                }
            }
        }

        public void DestroyFrame()
        {
            // Removes only the prefab instance; the shared icon cache stays for other rows.
            GameObject.Destroy(m_PageButtonGO);
        }
        #endregion

        public Transform GetTransform()
        {
            return m_PageButtonGO.transform;
        }

        // The row's calls under the names the friend box uses, as FriendFrame answers them; while
        // the list scrolls the rows take no taps.
        public void UnInit() { DestroyFrame(); }
        public void OnScrollingStart() { OnLeave(); }
        public void OnScrollingEnd() { OnGo(); }

        public GameObject GetGameObject()
        {
            return m_PageButtonGO;
        }

        /// <summary>
        /// Rewrites the level line with the localized prefix, e.g. the prefix followed by 30 for
        /// level 30.
        /// </summary>
        public void SetMemberLevel(int level)
        {
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("LevelText"), LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_LEVEL) + level, CommonMenuUIData.FontColorWhite, false);
        }

        public virtual int GetFrameWidth()
        {
            return FRAME_WIDTH;
        }

        public virtual string GetInitializeID()
        {
            // The member's friend id as text names the row for the scroller, e.g. 5678 becomes
            // "5678".
            return "" + m_MemberItem.GetFriendID();
        }

        protected override void UnshowInnerRect()
        {
        }

        protected override void ShowInnerRect()
        {
        }

        /// <summary>
        /// 0 hides the VIPMark. Any other id selects that emblem's UV on the mark's current sheet
        /// and shows the mark at full size.
        /// </summary>
        public void SetVIPFrame(int frameId)
        {
            Transform iconFrameTransform = m_PageButtonGO.transform.Find("VIPMark");

            if (frameId == 0)
            {
                iconFrameTransform.localScale = Vector3.zero;
            }
            else
            {
                Material material = iconFrameTransform.renderer.material;
                int textureWidth = material.mainTexture.width;
                int textureHeight = material.mainTexture.height;

                iconFrameTransform.GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.GetMeshUV(frameId, textureWidth, textureHeight);

                iconFrameTransform.localScale = Vector3.one;
            }
        }

        // The member's emblem, in the emblem mark as a VIP frame shows it (0 hides it).
        public void SetMemberOwningAllianceSprite(int emblemIndex)
        {
            SetVIPFrame(emblemIndex);
        }

        /// <summary>
        /// The PvP box's line under a member, as a friend row shows it: text 10084, dark yellow for
        /// a VIP member.
        /// </summary>
        public void AddText1()
        {
            Color col = m_MemberItem.GetVIP() <= 0 ? CommonMenuUIData.FontColorWhiteBold : CommonMenuUIData.FontColorILDarkYellow;
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), TEXTID_TIME, col, true);
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetInitializeID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetFrameWidth(); }
    }
}
