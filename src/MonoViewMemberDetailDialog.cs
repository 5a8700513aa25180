/*
 * Shows the details of one community member and offers up to five actions on that member, shaped
 * by the viewer's own rank. Init fills the labels and uses BUTTON_POSITION_MAP to decide which
 * buttons exist and where they go. It uses the CommunityGeneralLogicData.wmn table to decide which
 * buttons get __n01ba4719c80b6fe911b091a7, then places the member's icon. Update drives the
 * buttons each frame unless a modal dialog is found by tag. Each action opens a single-button hint
 * or a double-button confirmation, and the confirm handlers close this dialog before sending a
 * write packet through MonoNetworkManagerV2. Destroy closes the dialog and zeroes the scale of
 * GeneralFG, which Init set to CommonMenuUIData.jkp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoViewMemberDetailDialog : MonoBehaviour
    {
        private const Int32 LEVEL_TEXT_ID = 10024;
        private const Int32 ID_TEXT_ID = 10112;
        private const Int32 LEADER_BUTTON_TEXT_ID = 10499;
        private const Int32 ELDER_BUTTON_TEXT_ID = 10500;
        private const Int32 RECALL_ELDER_BUTTON_TEXT_ID = 10501;
        private const Int32 DETAIL_BUTTON_TEXT_ID = 10502;
        private const Int32 DISMISS_BUTTON_TEXT_ID = 10503;
        private const Int32 BACK_BUTTON_TEXT_ID = 10012;
        private const Int32 APPOINT_ELDER_WARNING_TEXT_ID = 10650;
        private const Int32 LEADER_HINT_TITLE_ID = 10470;
        private const Int32 LEADER_LEVEL_TOO_LOW_TEXT_ID = 10504;
        private const Int32 ALREADY_LEADER_TEXT_ID = 10505;
        private const Int32 CONFIRM_LEADER_TEXT_ID = 10506;
        private const Int32 LEADER_CONFIRM_BUTTON_ID = 10006;
        private const Int32 LEADER_CANCEL_BUTTON_ID = 10040;
        private const Int32 ELDER_HINT_TITLE_ID = 10470;
        private const Int32 ELDER_FULL_TEXT_ID = 10507;
        private const Int32 NOT_ORDINARY_MEMBER_TEXT_ID = 10508;
        private const Int32 CONFIRM_ELDER_TEXT_ID = 10509;
        private const Int32 ELDER_CONFIRM_BUTTON_ID = 10006;
        private const Int32 ELDER_CANCEL_BUTTON_ID = 10040;
        private const Int32 RECALL_HINT_TITLE_ID = 10470;
        private const Int32 NOT_ELDER_TEXT_ID = 10510;
        private const Int32 CONFIRM_RECALL_TEXT_ID = 10511;
        private const Int32 RECALL_CONFIRM_BUTTON_ID = 10006;
        private const Int32 RECALL_CANCEL_BUTTON_ID = 10040;
        private const Int32 DISMISS_HINT_TITLE_ID = 10470;
        private const Int32 CANNOT_DISMISS_TEXT_ID = 10512;
        private const Int32 CONFIRM_DISMISS_TEXT_ID = 10513;
        private const Int32 DISMISS_CONFIRM_BUTTON_ID = 10006;
        private const Int32 DISMISS_CANCEL_BUTTON_ID = 10040;
        private GameObject iconObject;
        /// <summary>
        /// World position of the member icon. SetIcon assigns it before parenting, and parenting
        /// through transform.parent keeps that world position.
        /// </summary>
        private static readonly Vector3 ICON_POSITION;
        private GeneralShortFunctionButton leaderButton;
        private GeneralShortFunctionButton elderButton;
        private GeneralShortFunctionButton detailButton;
        private GeneralShortFunctionButton dismissButton;
        private GeneralShortFunctionButton backButton;
        /// <summary>
        /// The member being viewed. When it is null, Init skips all setup, and the leader, elder,
        /// recall, detail and dismiss handlers close the dialog.
        /// </summary>
        private MemberItem member;
        /// <summary>
        /// Indexed by the viewer's rank from self.ykk(), 0 to 3. Each list holds five slots in the
        /// order dismiss, leader, elder, detail, back. Vector3.zero in a slot means that button is
        /// hidden and its field left null; any other value is its local position.
        /// </summary>
        public static List<Vector3>[] BUTTON_POSITION_MAP;
        static MonoViewMemberDetailDialog()
        {
            ICON_POSITION = new Vector3(-80.0f, 60.0f, 48.4f); 
            System.Collections.Generic.List<UnityEngine.Vector3>[] positions;
            System.Collections.Generic.List<UnityEngine.Vector3> list;
            // Ranks 0 and 1 get all five buttons in two rows. Rank 2 loses the leader button. Rank
            // 3 keeps only detail and back, moved up to the first row at y -150.
            positions = new List<Vector3>[4];
            BUTTON_POSITION_MAP = positions;
            positions[0] = list = new List<Vector3>();
            list.Add(new Vector3(-180.0f, -150.0f, -0.01f));
            list.Add(new Vector3(0.0f, -150.0f, -0.01f));
            list.Add(new Vector3(180.0f, -150.0f, -0.01f));
            list.Add(new Vector3(-90.0f, -230.0f, -0.01f));
            list.Add(new Vector3(90.0f, -230.0f, -0.01f));
            positions[1] = list = new List<Vector3>();
            list.Add(new Vector3(-180.0f, -150.0f, -0.01f));
            list.Add(new Vector3(0.0f, -150.0f, -0.01f));
            list.Add(new Vector3(180.0f, -150.0f, -0.01f));
            list.Add(new Vector3(-90.0f, -230.0f, -0.01f));
            list.Add(new Vector3(90.0f, -230.0f, -0.01f));
            positions[2] = list = new List<Vector3>();
            list.Add(new Vector3(-90.0f, -150.0f, -0.01f));
            list.Add(Vector3.zero);
            list.Add(new Vector3(90.0f, -150.0f, -0.01f));
            list.Add(new Vector3(-90.0f, -230.0f, -0.01f));
            list.Add(new Vector3(90.0f, -230.0f, -0.01f));
            positions[3] = list = new List<Vector3>();
            list.Add(Vector3.zero);
            list.Add(Vector3.zero);
            list.Add(Vector3.zero);
            list.Add(new Vector3(-90.0f, -150.0f, -0.01f));
            list.Add(new Vector3(90.0f, -150.0f, -0.01f));
        }
        public void Awake()
        {
        }
        /// <summary>
        /// Must run once after the dialog object exists. When memberBase is null, only GeneralFG is
        /// scaled and no button or icon is made, so Update then finds nothing to drive.
        /// </summary>
        public void Init(MemberItem memberBase)
        {
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
            member = memberBase;
            if (member != null)
            {
                // The rank read from this record picks the layout row of BUTTON_POSITION_MAP and
                // the permission row of wmn. A rank outside 0 to 3 makes the BUTTON_POSITION_MAP
                // lookup throw IndexOutOfRangeException.
                MemberItem self = CommunityGeneralLogic.yma(PlayerGeneralLogicV2.aqoz());
                // If the viewer's own member record can't be found, Init stops before creating any
                // button and closes the dialog through Destroy, which also resets GeneralFG.
                if (self == null)
                {
                    this.Destroy();
                    return;
                }
                Int32 selfPosition = self.ykk();
                // With an empty emblem name the title label gets an empty string, so the name
                // moves 40 units up in world space to take its place; otherwise it stays put.
                Single single = ((member.GetEmblemImageName().Length != 0) ? 0f : 40f);
                this.transform.Find("NameText").position += new Vector3(0f, single, 0f);
                CommonMenuUIData.jkq(this.transform.Find("TitleText"), member.GetEmblemImageName(), CommonMenuUIData.jjs, true);
                CommonMenuUIData.jkq(this.transform.Find("NameText"), member.yki(), CommonMenuUIData.jjr, true);
                CommonMenuUIData.jkq(this.transform.Find("LevelText"), LocalizationGeneralLogicData.wvb(10024) + member.GetLv(), CommonMenuUIData.jjr, false);
                // The ID label is the text for 10112 followed by apxt's value. The same value goes
                // into every packet below and to apyh at the end of Init.
                CommonMenuUIData.jkq(this.transform.Find("IDText"), LocalizationGeneralLogicData.wvb(10112) + member.apxt(), CommonMenuUIData.jjr, true);
                if (Vector3.zero != BUTTON_POSITION_MAP[selfPosition][0])
                {
                    dismissButton = new GeneralShortFunctionButton(this.transform.Find("DismissButton"), new System.Action(this.DismissCallBack));
                    CommonMenuUIData.jkq(this.transform.Find("DismissButton/ButtonText"), 10503, CommonMenuUIData.jjr, true, new object[] {});
                    // The rank values follow the handlers below. Rank 1 is the one
                    // AppointLeaderCallBack rejects with 10505, rank 2 is the one
                    // RecallElderCallBack accepts, and rank 3 is the one the elder and dismiss
                    // handlers accept. The dismiss button gets the call for a rank 1 target, for
                    // rank 2 unless column 3 of the viewer's wmn row is true, and for rank 3
                    // unless column 4 is true.
                    if (member.ykk() == 1 || (member.ykk() == 2 && !CommunityGeneralLogicData.wmn[selfPosition][3]) || (member.ykk() == 3 && !CommunityGeneralLogicData.wmn[selfPosition][4]))
                    {
                        dismissButton.__n01ba4719c80b6fe911b091a7();
                    }
                    this.transform.Find("DismissButton").localPosition = BUTTON_POSITION_MAP[selfPosition][0];
                }
                else
                {
                    dismissButton = null;
                    this.transform.Find("DismissButton").localScale = Vector3.zero;
                }
                if (Vector3.zero != BUTTON_POSITION_MAP[selfPosition][1])
                {
                    leaderButton = new GeneralShortFunctionButton(this.transform.Find("LeaderButton"), new System.Action(this.AppointLeaderCallBack));
                    CommonMenuUIData.jkq(this.transform.Find("LeaderButton/ButtonText"), 10499, CommonMenuUIData.jjr, true, new object[] {});
                    // Column 0 of the viewer's wmn row governs the leader button.
                    if (!CommunityGeneralLogicData.wmn[selfPosition][0])
                    {
                        leaderButton.__n01ba4719c80b6fe911b091a7();
                    }
                    this.transform.Find("LeaderButton").localPosition = BUTTON_POSITION_MAP[selfPosition][1];
                }
                else
                {
                    leaderButton = null;
                    this.transform.Find("LeaderButton").localScale = Vector3.zero;
                }
                if (Vector3.zero != BUTTON_POSITION_MAP[selfPosition][2])
                {
                    // The elder slot serves two actions. For any target not of rank 2 it appoints
                    // after a warning, and it gets the call when column 1 is false or the target
                    // is rank 1. For a rank 2 target it recalls, governed by column 2.
                    if (member.ykk() != 2)
                    {
                        elderButton = new GeneralShortFunctionButton(this.transform.Find("ElderButton"), new System.Action(this.WarnAppointElderCallBack));
                        CommonMenuUIData.jkq(this.transform.Find("ElderButton/ButtonText"), 10500, CommonMenuUIData.jjr, true, new object[] {});
                        if (!CommunityGeneralLogicData.wmn[selfPosition][1] || member.ykk() == 1)
                        {
                            elderButton.__n01ba4719c80b6fe911b091a7();
                        }
                    }
                    else
                    {
                        elderButton = new GeneralShortFunctionButton(this.transform.Find("ElderButton"), new System.Action(this.RecallElderCallBack));
                        CommonMenuUIData.jkq(this.transform.Find("ElderButton/ButtonText"), 10501, CommonMenuUIData.jjr, true, new object[] {});
                        if (!CommunityGeneralLogicData.wmn[selfPosition][2])
                        {
                            elderButton.__n01ba4719c80b6fe911b091a7();
                        }
                    }
                    this.transform.Find("ElderButton").localPosition = BUTTON_POSITION_MAP[selfPosition][2];
                }
                else
                {
                    elderButton = null;
                    this.transform.Find("ElderButton").localScale = Vector3.zero;
                }
                // Detail and back never get __n01ba4719c80b6fe911b091a7; only their layout slot
                // decides whether they appear.
                if (Vector3.zero != BUTTON_POSITION_MAP[selfPosition][3])
                {
                    detailButton = new GeneralShortFunctionButton(this.transform.Find("DetailButton"), new System.Action(this.DetailCallBack));
                    CommonMenuUIData.jkq(this.transform.Find("DetailButton/ButtonText"), 10502, CommonMenuUIData.jjr, true, new object[] {});
                    this.transform.Find("DetailButton").localPosition = BUTTON_POSITION_MAP[selfPosition][3];
                }
                else
                {
                    detailButton = null;
                    this.transform.Find("DetailButton").localScale = Vector3.zero;
                }
                if (Vector3.zero != BUTTON_POSITION_MAP[selfPosition][4])
                {
                    backButton = new GeneralShortFunctionButton(this.transform.Find("BackButton"), new System.Action(this.BackCallBack));
                    CommonMenuUIData.jkq(this.transform.Find("BackButton/ButtonText"), 10012, CommonMenuUIData.jjr, true, new object[] {});
                    this.transform.Find("BackButton").localPosition = BUTTON_POSITION_MAP[selfPosition][4];
                }
                else
                {
                    backButton = null;
                    this.transform.Find("BackButton").localScale = Vector3.zero;
                }
                // SetIcon reads member, so it runs only inside the non-null branch.
                this.SetIcon();
                CommunityGeneralLogic.apyh(member.apxt());
            }
        }
        /// <summary>
        /// Instantiates the friend icon prefab and selects the member's nick card from sheets of
        /// CostumeGeneralLogicV2.ymn icons. A sheet index above 0 swaps in a material cached in the
        /// shared FriendFrame.akfh dictionary, loaded once from AllFriendIcons plus that index;
        /// sheet 0 keeps the prefab's own material. Example: card ID ymn gives sheet (ymn - 1) /
        /// ymn = 0 and keeps index ymn, while card ID ymn + 1 gives sheet 1 and local index 1.
        /// </summary>
        public void SetIcon()
        {
            this.iconObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendIcon") as GameObject) as GameObject;
            this.iconObject.transform.position = ICON_POSITION;
            this.iconObject.transform.parent = base.transform;
            Int32 iconIndex = member.GetNickCardID();
            Int32 num2 = (iconIndex - 1) / CostumeGeneralLogicV2.ymn;
            if (num2 > 0)
            {
                if (!FriendFrame.akfh.ContainsKey(num2))
                {
                    Dictionary<Int32, Material> iconMaterials = FriendFrame.akfh;
                    Int32 key = num2;
                    AssetBundleManager bundleManager = AssetBundleManager.abl();
                    String path = "MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + num2;
                    Material mat = bundleManager.apbh(path) as Material;
                    iconMaterials.Add(key, mat);
                }
                this.iconObject.transform.Find("Icon").GetComponent<Renderer>().material = FriendFrame.akfh[num2];
                iconIndex -= num2 * CostumeGeneralLogicV2.ymn;
            }
            // The texture size is read from whichever material now sits on Icon, so the UVs match
            // the sheet actually assigned.
            Int32 width = this.iconObject.transform.Find("Icon").GetComponent<Renderer>().material.mainTexture.width;
            Int32 height = this.iconObject.transform.Find("Icon").GetComponent<Renderer>().material.mainTexture.height;
            this.iconObject.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetIconUVs(iconIndex, width, height);
        }
        /// <summary>
        /// While any dialog with one of these five tags exists, none of this dialog's buttons gets
        /// its per-frame call. This includes the hint and confirmation dialogs this class opens.
        /// </summary>
        public void Update()
        {
            if ((GameObject.FindWithTag("ConnectionDialog") != null) || ((GameObject.FindWithTag("ErrorDialog") != null) || ((GameObject.FindWithTag("ExceptionAlertDialog") != null) || ((GameObject.FindWithTag("GeneralSingleButtonDialog") != null) || (GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)))))
            {
                return;
            }
            if (leaderButton != null)
            {
                leaderButton.__n452ba1ddef80246c48be7690();
            }
            if (elderButton != null)
            {
                elderButton.__n452ba1ddef80246c48be7690();
            }
            if (detailButton != null)
            {
                detailButton.__n452ba1ddef80246c48be7690();
            }
            if (dismissButton != null)
            {
                dismissButton.__n452ba1ddef80246c48be7690();
            }
            if (backButton != null)
            {
                backButton.__n452ba1ddef80246c48be7690();
            }
        }
        /// <summary>
        /// Unity defers the actual destruction to the end of the frame, so a handler can still read
        /// member after calling this. GameObject.Find must locate GeneralFG; if it doesn't, the
        /// last line throws NullReferenceException.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy(this.gameObject);
            UnityEngine.Object.Destroy(this.iconObject);
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
        }
        /// <summary>
        /// The checks run in order: community and member present, target not rank 1, target level
        /// 10 or above. A level 9 target gets hint 10504, and level 10 reaches the confirmation.
        /// </summary>
        public void AppointLeaderCallBack()
        {
            CommunityItem community = CommunityGeneralLogic.apyc();
            if (community == null || member == null)
            {
                this.Destroy();
                return;
            }
            if (member.ykk() == 1)
            {
                // Each hint is created only when no dialog with that tag exists, so repeated taps
                // never stack dialogs. The new instance is found right after creation by its tag
                // and renamed HintDialog.
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10505, null);
                }
            }
            else if (member.GetLv() < 10)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10504, null);
                }
            }
            else if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")).name = "HintDialog";
                // Confirming runs ConfirmAppointLeaderCallBack. Cancel is given no action, so this
                // dialog stays open behind it.
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470, 10506, 0, 0, 10006, 10040, new System.Action(this.ConfirmAppointLeaderCallBack), null);
            }
        }
        public void ConfirmAppointLeaderCallBack()
        {
            this.Destroy();
            // The packet carries only the member's apxt value. This dialog is already closed
            // whatever SendPack returns.
            SetLeaderWritePacket packet = new SetLeaderWritePacket(member.apxt());
            MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
        /// <summary>
        /// Shows a warning first, passing 10674 and AppointElderCallBack to it. The rank and
        /// capacity checks then run only when that callback fires.
        /// </summary>
        public void WarnAppointElderCallBack()
        {
            if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10650, 10674, new System.Action(this.AppointElderCallBack));
            }
        }
        public void AppointElderCallBack()
        {
            CommunityItem community = CommunityGeneralLogic.apyc();
            if (community == null || member == null)
            {
                this.Destroy();
                return;
            }
            // Only a rank 3 target can be appointed; other ranks get hint 10508. A
            // GetMemberCountNotAtTheTime result of 20 or more blocks with hint 10507, so a result
            // of 19 still reaches the confirmation.
            if (member.ykk() != 3)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10508, null);
                }
            }
            else if (community.GetMemberCountNotAtTheTime() >= 20)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10507, null);
                }
            }
            else if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")).name = "HintDialog";
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470, 10509, 0, 0, 10006, 10040, new System.Action(this.ConfirmAppointElderCallBack), null);
            }
        }
        public void ConfirmAppointElderCallBack()
        {
            this.Destroy();
            // The second argument is 0 here and 1 in ConfirmRecallElderCallBack, which tells
            // appointing from recalling with the same packet type.
            SetElderWritePacket packet = new SetElderWritePacket(member.apxt(), 0);
            Boolean success = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
        public void RecallElderCallBack()
        {
            CommunityItem community = CommunityGeneralLogic.apyc();
            if (community == null || member == null)
            {
                this.Destroy();
                return;
            }
            // Recall applies only to a rank 2 target; any other rank gets hint 10510.
            if (member.ykk() != 2)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10510, null);
                }
            }
            else if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")).name = "HintDialog";
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470, 10511, 0, 0, 10006, 10040, new System.Action(this.ConfirmRecallElderCallBack), null);
            }
        }
        public void ConfirmRecallElderCallBack()
        {
            this.Destroy();
            SetElderWritePacket packet = new SetElderWritePacket(member.apxt(), 1);
            Boolean success = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
        public void DetailCallBack()
        {
            if (member == null)
            {
                this.Destroy();
                return;
            }
            // When aqek returns a friend for the member's apxt value, this closes the dialog and
            // any open community page. It then opens the friend detail page on a page number
            // chosen by that source: 6 from MyCommunityPageManager, or 9 or 10 from the rank bar's
            // scanior value of 1 or 2. The rank bar is checked second, so it wins when both exist.
            FriendItemV2 friend = FriendGeneralLogicV2.aqek(member.apxt());
            if (friend != null)
            {
                this.Destroy();
                Int32 currentPage = 0;
                if (GameObject.FindWithTag("MyCommunityPageManager") != null)
                {
                    GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Destroy();
                    currentPage = 6;
                }
                if (GameObject.FindWithTag("CommunityRankBoxPageMenuBar") != null)
                {
                    Int32 scanior = GameObject.FindWithTag("CommunityRankBoxPageMenuBar").GetComponent<MonoCommunityRankBoxPageMenuBar>().GetScanior();
                    if (scanior == 1)
                    {
                        currentPage = 9;
                    }
                    else if (scanior == 2)
                    {
                        currentPage = 10;
                    }
                    GameObject.FindWithTag("CommunityRankBoxPageMenuBar").GetComponent<MonoCommunityRankBoxPageMenuBar>().Destroy();
                }
                // Page 0 means neither source was found or the scanior value was neither 1 nor 2.
                // In that case this dialog and the pages are already gone, but no detail page
                // opens.
                if (currentPage != 0)
                {
                    if (GameObject.FindWithTag("FriendDetailPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager")).name = "FriendDetailPageManager";
                        GameObject.FindWithTag("FriendDetailPageManager").GetComponent<MonoFriendDetailPageManager>().Init(friend, currentPage);
                    }
                }
            }
            else
            {
                // With no friend found, the dialog stays open and only a GetPlayerMetaWritePacket
                // is sent; nothing here reacts to the reply.
                GetPlayerMetaWritePacket packet = new GetPlayerMetaWritePacket(member.apxt());
                MonoNetworkManagerV2.GetInstance().SendPack(packet);
            }
        }
        public void DismissCallBack()
        {
            CommunityItem community = CommunityGeneralLogic.apyc();
            if (community == null || member == null)
            {
                this.Destroy();
                return;
            }
            // Only a rank 3 target reaches the confirmation. Every other rank gets hint 10512,
            // even a rank 2 target whose dismiss button Init left without
            // __n01ba4719c80b6fe911b091a7.
            if (member.ykk() != 3)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "HintDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10512, null);
                }
            }
            else if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")).name = "HintDialog";
                GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470, 10513, 0, 0, 10006, 10040, new System.Action(this.ConfirmDismissCallBack), null);
            }
        }
        public void ConfirmDismissCallBack()
        {
            this.Destroy();
            FireCommunityWritePacket packet = new FireCommunityWritePacket(member.apxt());
            Boolean success = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
        public void BackCallBack()
        {
            this.Destroy();
        }
    }
}
