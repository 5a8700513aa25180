/*
 * Builds one row of the friend list from a shared button prefab and keeps it in step with a
 * FriendItemV2. A constructor instantiates the prefab, fills the level, name, new mark and
 * reminder texts, hands the root to the base button and runs Update once. After that the owner may
 * call SetShowEx, SetStandingCGIcon and SetIconFrame to fill the point line, the portrait and the
 * VIP frame. Portrait sheets past the first are loaded into a static material cache that
 * FriendMemberFrame also reads and fills. The scroller reaches the row through GetTransform,
 * GetInitializeID and the explicit IVerticalScrollerFrame members.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class FriendFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        /// <summary>
        /// Localized text ids: the level prefix, the time line, and the point line, whose "#1"
        /// placeholder receives the count.
        /// </summary>
        private const int TEXTID_LEVEL = 10024;
        private const int TEXTID_TIME = 10084;
        private const int TEXTID_FRIEND_POINT = 10115;
        /// <summary>
        /// Distance limits handed to base.Init together with the prefab root.
        /// </summary>
        private const int MAX_Y_DISTANCE = 375;
        private const int MAX_X_DISTANCE = 120;
        /// <summary>
        /// Reported to the scroller as the item height through
        /// IVerticalScrollerFrame.GetItemHeight.
        /// </summary>
        private const int FRAME_WIDTH = 135;

        /// <summary>
        /// The id this row stands for; OnTap passes it to the callback and GetInitializeID turns it
        /// into the scroller name.
        /// </summary>
        private int m_Id;
        private FriendItemV2 m_FriendItem;
        private GameObject m_PageButtonGO;

        private OnClickFriendFrame m_OnClickFunction;

        /// <summary>
        /// True when the id was not found among regular friends. In that case the row came from the
        /// lend-out list, or from nothing, and SetShowEx hides the time line and fixes the offered
        /// points at 5. The sending constructor leaves it false.
        /// </summary>
        private bool m_IsProvider;

        public FriendFrame(OnClickFriendFrame OnClickFunction, int oppoPlayerId)
        {
            this.m_OnClickFunction = OnClickFunction;
            this.m_Id = oppoPlayerId;
            // Regular friends are tried first; only a miss falls through to the lend-out lookup.
            m_FriendItem = FriendGeneralLogicV2.GetFriend(oppoPlayerId);
            // If neither lookup finds the friend, m_FriendItem stays null and the row shows the
            // prefab's default texts; it is marked as provider like any row that is no friend.
            if (m_FriendItem != null)
            {
                m_IsProvider = false;
            }
            else
            {
                m_FriendItem = FriendGeneralLogicV2.GetLendOutOppoFriend(oppoPlayerId);
                m_IsProvider = true;
            }

            // Each row owns its own instance of the prefab, which DestroyFrame or UnInit removes.
            m_PageButtonGO = GameObject.Instantiate((AssetBundleManager.GetInstance().LoadAssetWith("MenusV2/Friend/FriendFrameButton") as GameObject)) as GameObject;

            if(m_FriendItem != null)
            {
                //level text
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("LevelText"), LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_LEVEL) + m_FriendItem.GetPlayerLevel(), CommonMenuUIData.FontColorWhite, false);
                //name text
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("NameText"), m_FriendItem.GetFriendName(), CommonMenuUIData.FontColorWhite, true);
                if(!m_FriendItem.IsNew())
                {
                    m_PageButtonGO.transform.Find("NewMark").localScale = Vector3.zero;
                }
                //frame information text --- vary with different state like helpable, deal friend request and welcome new friend
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), m_FriendItem.GetRemindText(), CommonMenuUIData.FontColorWhite, true);
            }
            // The prefab root is passed for both transform arguments, together with this class's
            // distance limits.
            base.Init(m_PageButtonGO.transform, m_PageButtonGO.transform, MAX_Y_DISTANCE, MAX_X_DISTANCE);

            // Runs once here so the new mark matches IsNew before the first frame.
            Update();
        }


        //A Special Constructor for Sending Interface
        public FriendFrame(OnClickFriendFrame OnClickFunction, FriendItemV2 friend)
        {
            // Unlike the id constructor, this one takes the item as given and leaves the remind
            // text as in the prefab. m_IsProvider keeps its default false, so SetShowEx treats the
            // row as an existing friend.
            this.m_OnClickFunction = OnClickFunction;
            m_FriendItem = friend;
            // The id is read from the item, so friend must be non-null here.
            m_Id = friend.GetFriendID();

            m_PageButtonGO = GameObject.Instantiate((AssetBundleManager.GetInstance().LoadAssetWith("MenusV2/Friend/FriendFrameButton") as GameObject)) as GameObject;

            if (m_FriendItem != null)
            {
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("LevelText"), LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_LEVEL) + m_FriendItem.GetPlayerLevel(), CommonMenuUIData.FontColorWhite, false);
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("NameText"), m_FriendItem.GetFriendName(), CommonMenuUIData.FontColorWhite, true);
                if (!m_FriendItem.IsNew())
                {
                    m_PageButtonGO.transform.Find("NewMark").localScale = Vector3.zero;
                }
            }

            base.Init(m_PageButtonGO.transform, m_PageButtonGO.transform, MAX_Y_DISTANCE, MAX_X_DISTANCE);

            Update();
        }

        /// <summary>
        /// Keyed by the sheet index from SetStandingCGIcon, and only indices above 0 are stored;
        /// sheet 0 is the material already on the prefab's Icon. Because it is static, it outlives
        /// rows and is shared by every FriendFrame and FriendMemberFrame.
        /// </summary>
        public static Dictionary<int, Material> CHARACTER_ICON_MATERIALS = new Dictionary<int, Material>();
        /// <summary>
        /// akfh hands out the same dictionary object.
        /// </summary>
        public static Dictionary<int, Material> akfh { get { return CHARACTER_ICON_MATERIALS; } }

        /// <summary>
        /// Fills the time and point lines for a pairing choice; isProvided hides the point line.
        /// Example: an old friend last fetched before today's midnight, whose VIP table entry is 3,
        /// shows 13 in dark yellow. The same friend fetched after midnight shows 0.
        /// </summary>
        public void SetShowEx(bool isProvided)
        {
            // A provider row hides the time line. A friend row shows TEXTID_TIME, in dark yellow
            // when the VIP level is above 0.
            if(m_IsProvider)
            {
                m_PageButtonGO.transform.Find("TimeText").localScale = Vector3.zero;
            }
            else
            {
                Color col = m_FriendItem.GetVipLevel() <= 0 ? CommonMenuUIData.FontColorWhiteBold : CommonMenuUIData.FontColorILDarkYellow;
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("TimeText"), TEXTID_TIME, col, true);
            }
            if(isProvided)
            {
                m_PageButtonGO.transform.Find("FriendPointText").localScale = Vector3.zero;  
            }
            else
            {
                int num = 0;
                Color col = CommonMenuUIData.FontColorWhiteBold;
                //if paring with new friend or with a providing friend
                if(m_IsProvider)
                {
                    // Fixed value for providers, whatever their fetch time or VIP level.
                    num = 5;
                }
                //if pairing with an old friend
                else
                {
                    // Points are offered only if the last fetch came before the start of the
                    // current day, both in milliseconds; otherwise num stays 0.
                    if (m_FriendItem.GetFriendPointsFetchAt() < GlobalVars.GetCurrentDayZeroTimeInMilli())
                    {
                        num = 10;
                        //vip level bonus
                        if(VIPGeneralLogicData.VIP_FRIEND_POINTS[m_FriendItem.GetVipLevel()] > 0)
                        {
                            num += VIPGeneralLogicData.VIP_FRIEND_POINTS[m_FriendItem.GetVipLevel()];
                            col = CommonMenuUIData.FontColorILDarkYellow;
                        }
                    }
                }
                String pointTextWithoutMark = LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_FRIEND_POINT);
                // Every "#1" in the localized text becomes num; text without it is shown
                // unchanged.
                Regex regex = new Regex("#1");
                if(regex.IsMatch(pointTextWithoutMark))
                {
                    pointTextWithoutMark = regex.Replace(pointTextWithoutMark, string.Empty + num);
                }
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("FriendPointText"), pointTextWithoutMark, col, true);
                //hide first, and then show the friend point text when ScrollFramesAgain
                m_PageButtonGO.transform.Find("FriendPointText").localScale = Vector3.one * 6.2f;
            }
        }

        public void SetStandingCGIcon(int iconId)
        {
            // Portrait ids are 1-based across consecutive sheets of COSTUME_AREA_ICON_AMOUNT
            // icons. With 100 per sheet, id 100 gives 99/100 = 0 and stays on the prefab's own
            // sheet, while id 250 gives sheet 2. Integer division truncates toward zero, so id 0
            // also lands on sheet 0.
            int matIndex = (iconId - 1) / CostumeGeneralLogicV2.COSTUME_AREA_ICON_AMOUNT;
            if (matIndex > 0)
            {
                // A sheet is loaded from the asset bundle only on its first request, then reused
                // by every row.
                if (!CHARACTER_ICON_MATERIALS.ContainsKey(matIndex))
                    CHARACTER_ICON_MATERIALS.Add(matIndex, AssetBundleManager.GetInstance().LoadAssetWith(@"MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + matIndex) as Material);
                m_PageButtonGO.transform.Find("Icon").renderer.material = CHARACTER_ICON_MATERIALS[matIndex];
                // Rebases to the sheet, so ids on sheet k map to 1..amount. Example: 250 - 2*100 =
                // 50.
                iconId = iconId - matIndex*CostumeGeneralLogicV2.COSTUME_AREA_ICON_AMOUNT;
            }

            // Read after any swap so the UV is computed against the sheet actually on the Icon.
            Material material = m_PageButtonGO.transform.Find("Icon").renderer.material;
            int textureWidth = material.mainTexture.width;
            int textureHeight = material.mainTexture.height;

            // MeshFilter.mesh gives this renderer its own mesh instance, so changing uv moves only
            // this row's portrait.
            m_PageButtonGO.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetMeshUV( iconId, textureWidth, textureHeight);
        }

        public void SetIconFrame(int frameId)
        {
            Transform iconFrameTransform = m_PageButtonGO.transform.Find("VIPMark");

            // Frame id 0 means no VIP frame: the mark is shrunk to nothing rather than disabled.
            if(frameId == 0)
            {
                iconFrameTransform.localScale = Vector3.zero;
            }
            else
            {
                Material material = iconFrameTransform.renderer.material;
                int textureWidth = material.mainTexture.width;
                int textureHeight = material.mainTexture.height;

                iconFrameTransform.GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.GetMeshUV (frameId, textureWidth, textureHeight);

                // Restores full size in case an earlier call with 0 hid it.
                iconFrameTransform.localScale = Vector3.one;
            }
        }

        #region basic override

        public override void OnTap()
        {
            // Without a callback a tap does nothing.
            if (m_OnClickFunction != null)
        {
                m_OnClickFunction(m_Id);
        } 
        }

        public override void OnPress()
        {
            // The press sound plays only for rows with a callback, and only while an object tagged
            // MainMenuTab exists.
            if (m_OnClickFunction != null)
            {
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    MonoMainMenuTab mono = GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>();
                    mono.GetUIAudioManager().PlayUIAudio(0);
                }
            }
        }

        public override void Update()
        {
            // base.Update runs first every frame, even when the item or prefab is missing.
            base.Update();
            if (m_FriendItem == null || m_PageButtonGO == null)
            {
                return;
            }
            //add one check for readjustment in new interface
            if (m_FriendItem.IsNew())
            {
                // The new mark tracks IsNew every frame, so a change in the flag shows without
                // rebuilding the row.
                m_PageButtonGO.transform.Find("NewMark").localScale = Vector3.one;
            }
            else
            {
                m_PageButtonGO.transform.Find("NewMark").localScale = Vector3.zero;
            }
        }

        public void DestroyFrame()
        {
            // Removes only this row's prefab instance; the static icon cache stays for other rows.
            GameObject.Destroy(m_PageButtonGO);
        }
        #endregion

        public Transform GetTransform()
        {
            return m_PageButtonGO.transform;
        }

        public virtual int GetFrameWidth()
        {
            return FRAME_WIDTH;
        }

        public virtual string GetInitializeID()
        {
            // The id as decimal text, e.g. 1234 becomes "1234"; this is the name the scroller
            // sees.
            return "" + m_Id;
        }

        protected override void UnshowInnerRect()
        {
        }

        protected override void ShowInnerRect()
        {
        }

        #region Added For New Interface
        public virtual void SetState()
        {
            // Only hides the BG child; nothing in this class shows it again.
            m_PageButtonGO.transform.Find("BG").localScale = Vector3.zero;
        }

        public int GetFriendID()
        {
            return m_Id;
        }

        public FriendItemV2 GetFriendItem()
        {
            return m_FriendItem;
        }

        #endregion

        // The friend icon sheets' one cache, under each name its users give it.
        public static Dictionary<int, Material> AllFriendIcons { get { return CHARACTER_ICON_MATERIALS; } }
        public static Dictionary<int, Material> AllFriendIconsAdditional { get { return CHARACTER_ICON_MATERIALS; } }
        public static Dictionary<int, Material> dicFriendMats { get { return CHARACTER_ICON_MATERIALS; } }
        public static Dictionary<int, Material> iconMaterialDataABundle { get { return CHARACTER_ICON_MATERIALS; } }
        public static Dictionary<int, Material> FriendIconMaterialPool { get { return CHARACTER_ICON_MATERIALS; } }
        public static Dictionary<int, Material> _icon_page_material_dict { get { return CHARACTER_ICON_MATERIALS; } }

        // The row's calls under the names the friend box uses; while the list scrolls the rows
        // take no taps.
        public void SetFriendHead(int iconId) { SetStandingCGIcon(iconId); }
        public void ShowAsRightest(bool isProvided) { SetShowEx(isProvided); }
        public void UnInit() { DestroyFrame(); }
        public void OnScrollingStart() { OnLeave(); }
        public void OnScrollingEnd() { OnGo(); }

        public void SetFriendName(string name)
        {
            // Overwrites only the name text, with the same white style the constructors use.
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("NameText"), name, CommonMenuUIData.FontColorWhite, true);
        }

        public GameObject GetGameObject()
        {
            return m_PageButtonGO;
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetInitializeID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetFrameWidth(); }
    }
}
