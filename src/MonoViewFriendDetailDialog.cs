/*
 * Drives a popup for one player. It fills the name, community, numerical ID, level and head icon
 * from a FriendItemV2, and wires up to three long buttons or a separate back button whose actions
 * depend on where the popup was opened from. A caller instantiates it and calls Init with a friend
 * ID or friend record and a mode constant; fight and PVP modes also need SetLevel. Unity then runs
 * Start, which lays out the texts and icon, and Update polls the button wrappers unless a modal
 * dialog or network request is active. Each button callback first destroys this popup and then, by
 * the stored mode, opens another page, sends a friend request, starts a level or shows a hint
 * dialog.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoViewFriendDetailDialog : MonoBehaviour
    {
        //----Internal Use
        public const int DEL_FRIEND_TEXT_ID = 10091;


        // - xx 查看详情 10014
        // - xx 删除好友 10091
        // - 返回       10012
        private const int VIEW_DETAIL_TEXT_ID = 10014;

        // - xx 添加好友 10092
        // - xx 查看详情 10014
        // - 返回 10012
        private const int ADD_FRIEND_TEXT_ID = 10092;

        /// <summary>
        /// These text-ID constants are localization keys handed to
        /// CommonMenuUIData.FormatDialogText or LocalizationGeneralLogicData.GetTextWithID, never
        /// shown as numbers.
        /// </summary>
        private const int BACK_TEXT_ID = 10012;
        private const int VIEW_FRIEND_DETAIL_TEXT_ID = 10042;
        private const int USER_NUMERICALID_TEXT_ID = 10112;

        private const int FIGHT_TEXT_ID = 10024;

        private const int NICKNAME_TEXT_ID = 10118; // 队长昵称：
        private const int TEAM_LEADER_TEXT_ID = 10119; // 队长
        private const int COMMMUNITY_TEXT_ID = 10571;
        private const int PVP_FIGHT_TEXT_ID = 10710;
        /// <summary>
        /// Body text of the single-button dialog that Button1 shows in PVP modes when the level gap
        /// between the two players exceeds 40.
        /// </summary>
        private const int LEVEL_GAP_HINT_TEXT_ID = 10714;

        // - 未装备详述
        private const int EQUIPMENT_NOT_DECRIPTION = 10270;
        /// <summary>
        /// Shown in NotFriendHintText when SetupDresserDetailUI finds the player is in neither the
        /// friend list nor the community list.
        /// </summary>
        private const int NO_COSTUME_DECRIPTION = 10271;

        // - 1 from小队界面查看信息
        public const int FROM_BOX_ONLY_VIEW_DETAIL = 1;//查看详情
        /// <summary>
        /// Mode values 1 to 7 for the scanior argument of Init, stored in mBadge; Init and every
        /// callback switch on them, and a value outside this set throws InvalidStateException.
        /// </summary>
        public const int FROM_SEARCH_FRIEND = 2;//搜索好友
        public const int FROM_BOX_FIGHT_VIEW_DETAIL = 3;//查看挑战者
        public const int FROM_LEVEL_END_ADD_FRIEND = 4;//通关加好友
        public const int FROM_NOTIFICATION = 5;//好友通知
        public const int PVP_FRIEND_VIEW_DETAIL = 6;//查看PVP好友
        public const int PVP_COMMUNITY_VIEW_DETAIL = 7;//查看PVP社区
        
        /// <summary>
        /// Mode chosen in Init and assigned only there; it decides the labels and what each button
        /// does.
        /// </summary>
        private int mBadge;
        /// <summary>
        /// Head-icon instance built by RefreshUI and parented to this dialog; Destroy removes it
        /// explicitly.
        /// </summary>
        private GameObject mFriendBox;

        /// <summary>
        /// Wrappers around the Button1 to Button3 children; any left null (mButtonC in fight, PVP
        /// and notification modes) is skipped by Update.
        /// </summary>
        private GeneralLongFunctionButton mButtonA;
        private GeneralLongFunctionButton mButtonB;
        private GeneralLongFunctionButton mButtonC;
        /// <summary>
        /// Back button instantiated from a prefab in fight and PVP modes in place of Button3; it is
        /// routed to Button3CallBack.
        /// </summary>
        private BackButton mBackButton;

        /// <summary>
        /// Zero means use mFriendBase directly; any other value is looked up again through
        /// FriendGeneralLogicV2 each time a friend record is needed.
        /// </summary>
        private int mFriendID;
        /// <summary>
        /// Friend record passed by the caller; search, level-end and notification branches call
        /// methods on it without a null check, so those modes need a non-null record.
        /// </summary>
        private FriendItemV2 mFriendBase;
        /// <summary>
        /// Level context set by SetLevel; fight-mode Button1 and the fight-mode Button3 path that
        /// rebuilds the friend box call methods on it, so SetLevel must run first in those modes.
        /// </summary>
        private LevelMetaDataV2 mLevel;
        private int mMode;
        private bool mUseStaminaSaved;
        private byte mHardLevel;

        /// <summary>
        /// World position of the head icon in every mode except FROM_LEVEL_END_ADD_FRIEND, where
        /// RefreshUI uses (0, 10, 48.4) instead.
        /// </summary>
        private static readonly Vector3 FRIEND_ICON_POS = new Vector3(-80f, 60f, 48.4f);
        /// <summary>
        /// Margins for NumericalIDText: RefreshUI places it at x = standard width / 2 - 10 and y =
        /// -standard height / 2 + 10 in world units.
        /// </summary>
        private static readonly Vector2 NUM_ID_TEXT_POS = new Vector2(10f, 10f);
        //----Internal Use


        public void Awake()
        {

        }

        /// <summary>
        /// 如果有badge,那么friendID设成0.否则friendBase设成null
        /// </summary>
        public void Init(int friendID, FriendItemV2 friendBase, int scanior)
        {
            // Init only stores data and builds the button wrappers; texts that depend on the
            // friend are filled later by RefreshUI from Start, so Init must run before Start.
            mFriendID = friendID;
            mBadge = scanior;
            mFriendBase = friendBase;
            // Each branch binds Button1 and Button2 to their callbacks and sets their labels; the
            // third action is either Button3, a prefab back button, or nothing at all.
            switch (mBadge)
            {
                case FROM_BOX_ONLY_VIEW_DETAIL://小队好友
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));

                    // The delete button stays visible but disabled when the friend is marked as
                    // special best; its label then uses the short width instead of the super-short
                    // width.
                    FriendItemV2 f = FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID);
                    if (f!=null && f.DoesSetAsSpecialBest())
                    {
                        CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                            DEL_FRIEND_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH_SHORT);
                        mButtonB.SetDisable();
                    }
                    else
                    {
                        CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                            DEL_FRIEND_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH_SUPER_SHORT);
                    }
                    
                    mButtonC = new GeneralLongFunctionButton(transform.Find("Button3"),
                        new System.Action(Button3CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button3/ButtonText"),
                        BACK_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);
                    break;

                case FROM_SEARCH_FRIEND://搜索页面
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        ADD_FRIEND_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonC = new GeneralLongFunctionButton(transform.Find("Button3"),
                        new System.Action(Button3CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button3/ButtonText"),
                        BACK_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);
                    break;

                case FROM_BOX_FIGHT_VIEW_DETAIL://小队里的挑战者
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        VIEW_FRIEND_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    // Fight mode replaces Button3 with a back button loaded from a prefab;
                    // mButtonC stays null and the back button drives Button3CallBack.
                    GameObject backButtonO = Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/BackButton")) as GameObject;
                    mBackButton = new BackButton(backButtonO.transform,
                        new System.Action(Button3CallBack));
                    backButtonO.transform.aops(50f);

                    // Only this mode shows the equipment skills of the friend's first slot.
                    SetupDresserDetailUI();
                    break;

                // Both PVP modes share one layout: fight label on Button1, details on Button2, and
                // a prefab back button for leaving.
                case PVP_FRIEND_VIEW_DETAIL://PVP战斗
                case PVP_COMMUNITY_VIEW_DETAIL:
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        PVP_FIGHT_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                     GameObject onlyBackButtonO = Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/BackButton")) as GameObject;
                    mBackButton = new BackButton(onlyBackButtonO.transform,
                        new System.Action(Button3CallBack));
                    onlyBackButtonO.transform.aops(50f);
                    break;

                case FROM_LEVEL_END_ADD_FRIEND://通关加好友
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        ADD_FRIEND_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonC = new GeneralLongFunctionButton(transform.Find("Button3"),
                        new System.Action(Button3CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button3/ButtonText"),
                        BACK_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);
                    break;

                // Notification mode has only two actions: Button2 is labeled back, and Button3 is
                // hidden by zero scale with no wrapper, so it is never polled.
                case FROM_NOTIFICATION://好友通知
                    //动态文字放在最后刷新
                    mButtonA = new GeneralLongFunctionButton(transform.Find("Button1"),
                        new System.Action(Button1CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button1/ButtonText"),
                        VIEW_DETAIL_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    mButtonB = new GeneralLongFunctionButton(transform.Find("Button2"),
                        new System.Action(Button2CallBack));
                    CommonMenuUIData.FormatDialogText(transform.Find("Button2/ButtonText"),
                        BACK_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_WIDTH);

                    transform.Find("Button3").localScale = Vector3.zero;
                    break;

                default:
                    // Any other mode value stops here, before Start can fill the dialog.
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        #region SetupDresserDetailUI

        /// <summary>
        /// Shows up to two skills of the leader's slot-0 item. It does this only
        /// when the player is a friend or a community member; anyone else gets the "no costume"
        /// hint and the skill hint text is hidden.
        /// </summary>
        private void SetupDresserDetailUI()
        {
            if (mFriendBase != null &&
                (FriendGeneralLogicV2.GetFriendItemByUserId(mFriendBase.GetUserID()) != null ||
                CommunityGeneralLogic.GetMemberByID(mFriendBase.GetUserID()) != null))
            {
                // Index 0 is the leader's first slot: its item at its level.
                EquipmentMetaBase equip = EquipmentMetaBase.Create(mFriendBase.GetEquipmentTypeId(0), mFriendBase.GetEquipmentLevelAt(0));
                // At most two skill frames: an item with three skills shows the first two, one
                // with a single skill shows one; skills with an empty title are skipped, so fewer
                // frames can result.
                int count = Mathf.Min(equip.GetSkillCount(), 2);
                List<Transform> SkillFrameList = new List<Transform>();
                for (int i = 0; i < count; i++)
                {
                    string skillTitle = equip.GetSkillTitle(i);

                    if (string.IsNullOrEmpty(skillTitle))
                        continue;

                    Transform skillFrame =
                        (Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Equipment/SkillFrame")) as GameObject).transform;

                    CommonMenuUIData.FormatDialogText(skillFrame.Find("TitleText"), skillTitle,
                        CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH, true);

                    // A skill with an unlocked level above zero gets a level-specific coloured
                    // description and its property level markers; otherwise its generic
                    // description is shown at short width.
                    if (equip.GetUnlockedSkillLevel(i) > 0)
                    {
                        string skillDespForShow = equip.GetPropFromLevel(i, equip.GetUnlockedSkillLevel(i),
                            CommonMenuUIData.LightTextBgColor,
                            CommonMenuUIData.LightTextHighBgColor);
                        CommonMenuUIData.SetDialogText(skillFrame.Find("DespText"), skillDespForShow);

                        MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(skillFrame,
                            equip.GetUnlockedSkillLevel(i),
                            equip.GetSkillRarityGrade(i));
                    }
                    else
                    {
                        string skillDespForShow = equip.GetSkillDescription(i);
                        CommonMenuUIData.FormatDialogText(skillFrame.Find("DespText"), skillDespForShow,
                            CommonMenuUIData.COMMON_TEXT_MESH_WIDTH_SHORT, true);
                    }

                    SkillFrameList.Add(skillFrame);
                }//for

                for (int i = 0; i < SkillFrameList.Count; i++)
                {
                    // Frames are centred on x = 0 with 440 units between centres: with two frames,
                    // i = 0 gives -220 and i = 1 gives 220; a single frame sits at 0. Each sits 95
                    // units below PossiveHintText.
                    SkillFrameList[i].SetXWorldPosition((i - (SkillFrameList.Count - 1.0f)/2.0f)*440.0f);
                    SkillFrameList[i].SetYWorldPosition(transform.Find("PossiveHintText").position.y - 95.0f);

                    // Assigning Transform.parent keeps the world position just set, so the frames
                    // stay where computed and are destroyed together with the dialog.
                    SkillFrameList[i].parent = transform;
                }

                // The hint text above the frames is set even when no frame was created.
                CommonMenuUIData.FormatDialogText(transform.Find("PossiveHintText"), EQUIPMENT_NOT_DECRIPTION,
                    CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH, true);
            }//if
            else
            {
                // Scaling to 7 makes this hint visible; elsewhere the dialog hides elements by
                // scaling them to zero.
                transform.Find("NotFriendHintText").localScale = Vector3.one*7.0f;

                CommonMenuUIData.FormatDialogText(transform.Find("NotFriendHintText"), NO_COSTUME_DECRIPTION,
                    CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH);

                transform.Find("PossiveHintText").localScale = Vector3.zero;
            }


        }
        #endregion

        /// <summary>
        /// 不写在awake里是因为需要用 friendbase 刷新
        /// </summary>
        public void Start()
        {
            // GeneralFG is found by name and used without a null check, so it must exist in the
            // scene when the dialog starts.
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
            RefreshUI();

        }

        /// <summary>
        /// Fills every friend-dependent text and builds the head icon. It runs once from Start;
        /// each call shifts NameText and SocietyText again and instantiates another icon, so it is
        /// not meant to be repeated.
        /// </summary>
        void RefreshUI()
        {
            // If the friend ID is set but no longer in the friend list, the method returns and the
            // prefab's own texts stay unchanged.
            FriendItemV2 friend = (mFriendID==0 ? mFriendBase : FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID));

            if (friend == null)
                return;

            // With an empty leader nickname the title line stays empty, so the name and community
            // lines move up 40 units; otherwise they stay put.
            float moveUpLength = friend.GetLeaderNickname().Length !=0 ? 0 : 40;
            
            transform.Find("NameText").position += new Vector3(0, moveUpLength, 0);
            transform.Find("SocietyText").position += new Vector3(0, moveUpLength, 0);

            Vector3 iconPos = FRIEND_ICON_POS;

            CommonMenuUIData.FormatDialogText(transform.Find("TitleText"),
                friend.GetLeaderNickname(),
                CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH, true);

            // Level-end mode uses its own layout: fixed local positions for NameText and
            // LevelText, the icon moved to (0, 10, 48.4), and Name2Text shown at scale 6.5.
            if (mBadge == FROM_LEVEL_END_ADD_FRIEND)
            {
                CommonMenuUIData.FormatDialogText(transform.Find("NameText"),
                    friend.GetNickName() + LocalizationGeneralLogicData.GetTextWithID(NICKNAME_TEXT_ID),
                    CommonMenuUIData.COMMON_TEXT_MESH_WIDTH, true);

                transform.Find("NameText").localPosition = new Vector3(-250F, 140F, -0.01F);
                transform.Find("LevelText").localPosition = new Vector3(0F, -60F, -0.01F);

                iconPos = new Vector3(0F, 10F, 48.4F);

                CommonMenuUIData.FormatDialogText(transform.Find("Name2Text"),
                    TEAM_LEADER_TEXT_ID, CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH);

                transform.Find("Name2Text").localScale=new Vector3(6.5f,6.5f,6.5f);
            }
            else
            {
                CommonMenuUIData.FormatDialogText(transform.Find("NameText"),
                    friend.GetNickName(),
                    CommonMenuUIData.COMMON_TEXT_MESH_WIDTH, false);
            }

            // The community and numerical-ID lines are hidden by zero scale when their values are
            // null or empty.
            if (!string.IsNullOrEmpty(friend.GetSocietyName()))
            {
                CommonMenuUIData.FormatDialogText(transform.Find("SocietyText"),
                   LocalizationGeneralLogicData.GetTextWithID(COMMMUNITY_TEXT_ID) + ": " + friend.GetSocietyName(),
                    CommonMenuUIData.COMMON_TEXT_MESH_PARAGRAPH_WIDTH, true);
            }
            else
            {
                transform.Find("SocietyText").localScale = Vector3.zero;
            }

            // Shown only when the numerical ID is non-empty. The label text appends GetNumericalID.
            if (!string.IsNullOrEmpty(friend.GetNumericalID()))
            {
                CommonMenuUIData.FormatDialogText(transform.Find("NumericalIDText"),
                    LocalizationGeneralLogicData.GetTextWithID(USER_NUMERICALID_TEXT_ID) + friend.GetNumericalID(),
                    CommonMenuUIData.COMMON_TEXT_MESH_WIDTH_LONG, false);

                transform.Find("NumericalIDText").SetXWorldPosition(GlobalVars.GetStandardWidth() / 2 - NUM_ID_TEXT_POS.x);
                transform.Find("NumericalIDText").SetYWorldPosition(-GlobalVars.GetStandardHeight() / 2 + NUM_ID_TEXT_POS.y);
            }
            else
            {
                transform.Find("NumericalIDText").localScale = Vector3.zero;
            }

            // LevelText shows the FIGHT_TEXT_ID label followed directly by the level number.
            CommonMenuUIData.FormatDialogText(transform.Find("LevelText"),
                LocalizationGeneralLogicData.GetTextWithID(FIGHT_TEXT_ID) + friend.GetLevel(),
                CommonMenuUIData.COMMON_TEXT_MESH_WIDTH, false);

            // The icon is placed at iconPos in world space and then parented, which keeps that
            // world position.
            mFriendBox = Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendIcon") as GameObject) as GameObject;
            mFriendBox.transform.position = iconPos;
            mFriendBox.transform.parent = transform;

            int costumeId = friend.GetHeadSpriteID();
            // Head sprite IDs are 1-based and split into sheets of COSTUME_COUNT_PER_ROW: with N
            // per sheet, IDs 1 to N stay on the prefab's own material (index 0), while ID N+1
            // gives index 1 and becomes ID 1 on that sheet. An ID of 0 also yields index 0,
            // because C# integer division truncates toward zero.
            int UILayerIndex=(costumeId-1)/CostumeGeneralLogicV2.COSTUME_COUNT_PER_ROW;
            if (UILayerIndex > 0)
            {
                // Each extra sheet's material is loaded once and cached in
                // FriendFrame.FriendIconMaterialPool, so later icons with the same index reuse it.
                if (!FriendFrame.FriendIconMaterialPool.ContainsKey(UILayerIndex))
                    FriendFrame.FriendIconMaterialPool.Add(UILayerIndex,
                        AssetBundleManager.GetInstance().Load("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + UILayerIndex) as
                            Material);

                mFriendBox.transform.Find("Icon").renderer.material = FriendFrame.FriendIconMaterialPool[UILayerIndex];

                costumeId-= UILayerIndex * CostumeGeneralLogicV2.COSTUME_COUNT_PER_ROW;
            }

            // Texture size is read after any material swap, so the UV calculation uses the sheet
            // actually assigned.
            int textureWidth = mFriendBox.transform.Find("Icon").renderer.material.mainTexture.width;
            int textureHeight = mFriendBox.transform.Find("Icon").renderer.material.mainTexture.height;

            mFriendBox.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv =
                   FriendGeneralLogicDataV2.CalFriendsDresserIconUV(costumeId,
                       textureWidth, textureHeight);
        }

        public void Update()
        {
            // While any of these tagged modal dialogs exists or a request is pending, no button is
            // polled, so taps cannot act behind a modal or during a request.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("QuitConfirmDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                RequestStatusManager.IsInRequestStatus())
                return;

            // Each wrapper handles its own input in Update and calls its bound callback; null
            // wrappers belong to actions this mode does not have.
            if (mButtonC != null)
                mButtonC.Update();

            if (mButtonB != null)
                mButtonB.Update();;

            if (mButtonA != null)
            {
                mButtonA.Update();
            }

            if (mBackButton != null)
                mBackButton.Update();
        }

        /// <summary>
        /// Closes the dialog by destroying its own GameObject, the head icon and the back button
        /// wrapper. Unity defers Object.Destroy until the end of the frame, so the callbacks can
        /// call this first and still read fields and run their mode logic afterwards.
        /// </summary>
        public void Destroy()
        {
            Destroy(gameObject);
            Destroy(mFriendBox);
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;

            // The back button was instantiated separately in Init, so it is released through its
            // own wrapper.
            if (mBackButton != null)
                mBackButton.Destroy();
        }

        public void Button1CallBack()
        {
            // In every mode, any open FriendBoxPageManager is closed before this popup.
            if (GameObject.Find("FriendBoxPageManager") != null)
            {
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Destroy();
            }
            Destroy();

            switch (mBadge)
            {
                case FROM_BOX_ONLY_VIEW_DETAIL:
                    // The page manager is found by name to decide whether to create it, then
                    // fetched by tag, so its prefab must carry the FriendDetailPageManager tag.
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }

                    // The integer after the friend is a literal read by
                    // MonoFriendDetailPageManager, not one of this class's constants.
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID), 1);
                    break;

                case FROM_SEARCH_FRIEND:
                    // Search mode sends the add-friend packet directly with the searched user's
                    // ID.
                    var writePacket = new AddFriendWritePacket(mFriendBase.GetUserID());
                    var result = MonoNetworkManagerV2.GetInstance().SendPack(writePacket);
                    break;

                case FROM_BOX_FIGHT_VIEW_DETAIL:
                    // The opponent's ID, level, equipment and display name are stored only when
                    // the friend resolves; countdown, VIP level and emblem are stored regardless.
                    FriendItemV2 friend = (mFriendID == 0 ? mFriendBase : FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID));
                    if (friend != null)
                        LevelGeneralLogicV2.SetLevelAnonInfo(friend.GetUserID(), friend.GetLevel(), 
                                friend.GetEquipmentIds(),
                                friend.GetDisplayName());

                    LevelGeneralLogicV2.SetLevelCountDown(PlayerGeneralLogicV2.GetCountDown());
                    LevelGeneralLogicV2.SetLevelVipLevel(VIPGeneralLogic.GetVipLevel());
                    LevelGeneralLogicV2.SetLevelProfileBorder(EmblemGeneralLogic.GetCurEmblemId());

                    if (GameObject.FindWithTag("PlayerProps"))
                    {
                        GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().SetHideStaminaDetailText();
                    }

                    // The server-format ID is replaced by the purchase's current level only when
                    // both purchase values are nonzero and the purchase ID equals this level's ID;
                    // if either is zero, or the IDs differ, the level's own ID is used.
                    int levelId = mLevel.GetServerFormatLevelId();
                    if (LevelPurchaseGeneralLogic.GetLevelPurCurLevel() != 0 && LevelPurchaseGeneralLogic.GetLevelPurId() != 0)
                    {
                        if (LevelPurchaseGeneralLogic.GetLevelPurId() == levelId)
                        {
                            levelId = LevelPurchaseGeneralLogic.GetLevelPurCurLevel();
                        }
                    }

                    // Starts the level with the mode, stamina flag and hard level saved by
                    // SetLevel.
                    RequestStatusManager.StartLevel(levelId, mMode, mUseStaminaSaved, mHardLevel);
                    break;


                case PVP_FRIEND_VIEW_DETAIL:
                case PVP_COMMUNITY_VIEW_DETAIL:
                    // In PVP modes nothing happens after Destroy if the friend cannot be resolved.
                    friend = (mFriendID == 0 ? mFriendBase : FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID));
                    if (friend != null)
                    {
                        LevelGeneralLogicV2.SetLevelAnonInfo(friend.GetUserID(), friend.GetLevel(),
                            friend.GetEquipmentIds(),
                            friend.GetDisplayName());

                        LevelGeneralLogicV2.SetLevelCountDown(PlayerGeneralLogicV2.GetCountDown());

                        // The level gap is checked after countdown and stamina text are already
                        // set. A gap above 40 blocks the fight: friend level 90 against player
                        // level 45 gives 45 and shows LEVEL_GAP_HINT_TEXT_ID, while a gap of
                        // exactly 40 proceeds.
                        if (GameObject.FindWithTag("PlayerProps"))
                        {
                            GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().SetHideStaminaDetailText();
                        }
                        //等级限制version
                        if (Mathf.Abs(friend.GetLevel() - PlayerGeneralLogicV2.GetPlayerLevel()) > 40)
                        {
                            // The single-button dialog is created only if none exists, then found
                            // by tag, so its prefab must carry that tag.
                            if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                            {
                                var failDialog =
                                    Instantiate(
                                        AssetBundleManager.GetInstance().Load("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                                failDialog.name = "FailDialog";
                            }
                            GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().
                                Init(10470, LEVEL_GAP_HINT_TEXT_ID);                            
                        }
                        else
                        {
                            //跳过网络请求

                            RequestStatusManager.EnterSkipNetworkRequestStatus(RequestStatusManager.LEVEL_START_REQUEST_ID);

                            // The level-start request is switched to skip its network request, and
                            // the level ID is set directly to 200.
                            LevelGeneralLogicV2.SetLevelId(200);
                        }


                    }
                    break;

                case FROM_LEVEL_END_ADD_FRIEND:
                    // A player not yet in the friend list triggers
                    // RequestStatusManager.ViewGetInfo with their user ID; one already listed gets
                    // a single-button result dialog with literal text IDs instead.
                    if (FriendGeneralLogicV2.GetFriendItemByUserId(mFriendBase.GetUserID()) == null)
                    {
                        RequestStatusManager.ViewGetInfo(mFriendBase.GetUserID());
                    }
                    else
                    {
                        var addResultDialog =
                            Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                        addResultDialog.name = "AddFriendRstDialog";
                        addResultDialog.GetComponent<MonoGeneralSingleButtonDialog>()
                            .Init(10098, 10116);
                    }
                    break;

                case FROM_NOTIFICATION:
                    // The notification page is checked by tag but fetched by name, so its object
                    // needs both that tag and that name.
                    if (GameObject.FindWithTag("NotificationBoxPageManager")!=null)
                    {
                        GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Destroy();
                    }

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }

                    // Opens the detail page for mFriendBase rather than looking up mFriendID.
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 5);
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Sends the delete packet for mFriendID; it is passed as the last argument to the
        /// confirmation dialog built in Button2CallBack.
        /// </summary>
        public void DelFriendRequest()
        {
            var writePacket = new DeleteFriendWritePacket(mFriendID);
            var result = MonoNetworkManagerV2.GetInstance().SendPack(writePacket);            
        }

        public void Button2CallBack()
        {
            // As in the other callbacks, the popup is destroyed first and each mode then opens its
            // follow-up screen.
            Destroy();

            switch (mBadge)
            {
                case FROM_BOX_ONLY_VIEW_DETAIL:
                    if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/GeneralDoubleButtonDialog")).name =
                            "GeneralDoubleButtonDialog";
                    }

                    // Every '#' in localized text 10136 is replaced with the friend's nickname, or
                    // removed if the friend can't be resolved; a template such as 'Delete #?' with
                    // nickname X becomes 'Delete X?'.
                    string tip = LocalizationGeneralLogicData.GetTextWithID(10136);
                    System.Text.RegularExpressions.Regex nickN = new System.Text.RegularExpressions.Regex("#");

                    if (nickN.IsMatch(tip))
                    {
                        FriendItemV2 friend = (mFriendID == 0 ? mFriendBase : FriendGeneralLogicV2.GetFriendItemByUserId(mFriendID));
                        tip = friend != null ? nickN.Replace(tip, friend.GetNickName()) : nickN.Replace(tip, string.Empty);
                    }

                    // DEL_FRIEND_TEXT_ID is reused as the dialog title, and DelFriendRequest is
                    // handed over as the callback that sends the delete packet.
                    GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().
                        Init(LocalizationGeneralLogicData.GetTextWithID(DEL_FRIEND_TEXT_ID),
                            tip,
                            null,
                            null,
                            LocalizationGeneralLogicData.GetTextWithID(10006),
                            LocalizationGeneralLogicData.GetTextWithID(10040),
                            DelFriendRequest);
                    break;

                case FROM_SEARCH_FRIEND:
                    // Search mode closes the search page if present and opens the detail page for
                    // the searched record.
                    if (GameObject.Find("FriendSearchPageManager"))
                    {
                        GameObject.Find("FriendSearchPageManager").GetComponent<MonoFriendSearchPageManager>().Destroy();
                    }

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 2);
                    break;

                case FROM_BOX_FIGHT_VIEW_DETAIL:
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }
                    // Fight and PVP modes forward the saved level context to the detail page with
                    // SetLevel right after its Init, then set GeneralFG's scale to ZERO_SCALE.
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 3);
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);

                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                case PVP_FRIEND_VIEW_DETAIL:
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 7);
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);

                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                case PVP_COMMUNITY_VIEW_DETAIL:
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 8);
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);

                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                case FROM_LEVEL_END_ADD_FRIEND:
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendDetailPageManager")).name =
                        "FriendDetailPageManager";
                    }
                    GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().
                        Init(mFriendBase, 4);

                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                // In notification mode Button2 is the back action, so only Destroy runs.
                case FROM_NOTIFICATION:
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Reached from Button3 in box, search and level-end modes and from mBackButton in fight
        /// and PVP modes; the first three just close the popup.
        /// </summary>
        public void Button3CallBack()
        {
            Destroy();
            switch (mBadge)
            {
                case FROM_BOX_ONLY_VIEW_DETAIL://好友
                    break;

                case FROM_SEARCH_FRIEND://搜索
                    break;

                case FROM_LEVEL_END_ADD_FRIEND://通关后加好友
                    break;

                case FROM_BOX_FIGHT_VIEW_DETAIL:
                    // The friend box page is rebuilt only when missing; if one already exists it
                    // is left as is and only GeneralFG's scale changes.
                    if (GameObject.Find("FriendBoxPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendBoxPageManager")).name =
                        "FriendBoxPageManager";

                        int badge;

                        // The rebuild mode comes from the server level number: 250 gives 6, 300 or
                        // 310 gives 7, and any other value gives 3, so a level returning 310
                        // reopens the box with 7.
                        switch (mLevel.GetLevelByServer())
                        {
                            case 250:
                                badge = 6;
                                break;
                            case 300:
                            case 310:
                                badge = 7;
                                break;
                            default:
                                badge = 3;
                                break;
                        }

                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(badge);
                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().
                            SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);
                    }

                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                // PVP modes rebuild the box with 4 for friend PVP or 5 for community PVP and pass
                // the level context along.
                case PVP_FRIEND_VIEW_DETAIL:
                    if (GameObject.Find("FriendBoxPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendBoxPageManager")).name =
                        "FriendBoxPageManager";

                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(4);
                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().
                            SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);
                    }
                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                case PVP_COMMUNITY_VIEW_DETAIL:
                    if (GameObject.Find("FriendBoxPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/FriendBoxPageManager")).name =
                        "FriendBoxPageManager";

                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(5);
                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().
                            SetLevel(mLevel, mMode, mUseStaminaSaved, mHardLevel);
                    }
                    GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Stores the level context for fight and PVP flows; call it after Init and before any
        /// button fires in those modes, since Button1 and Button3 read it and Button2 forwards it.
        /// </summary>
        public void SetLevel(LevelMetaDataV2 level, int mode, bool useStaminaSaved, byte hardLevel)
        {
            mLevel = level;
            mMode = mode;
            mUseStaminaSaved = useStaminaSaved;
            mHardLevel = hardLevel;
        }
    }
}
