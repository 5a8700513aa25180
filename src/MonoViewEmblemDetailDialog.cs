/*
 * Shows a dialog with one emblem's description beside the player's name, level, community and head
 * icon, reached either from the emblem box or from several other menus. `Init` picks one of two
 * layouts. From the box, two buttons appear, and the second equips the emblem or acts on the
 * current one. From every other source, a single centred button appears. Callers that return to a
 * level or stage page must first call `SetLevel` or `SetStageInfoPage`, because `Button1CallBack`
 * reads those fields. `Start` shows the shared `GeneralFG` overlay and `Destroy` hides it again,
 * so the two must stay paired.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoViewEmblemDetailDialog : MonoBehaviour
    {
        private const int BUTTON_EQUIP_TO_MOON_HUNTER_TEXT_ID = 10012;
        private const int BUTTON_EQUIP_TO_OTHERS_TEXT_ID = 10879;
        private const int BUTTON_UES_CUR_TEXT_ID = 10035;

        private const int CUR_LEVEL_TEXT_ID = 10024;

        private const int SOCIETY_TEXT_ID = 10571;

        /// <summary>
        /// Source identifiers passed to `Init`. They choose the layout and decide which menu
        /// `Button1CallBack` reopens; any other value throws `InvalidStateException`.
        /// </summary>
        public const int FROM_BOX_FOR_CHANGE = 1;
        public const int FROM_LEVEL_DETAIL = 2;
        public const int FROM_LEVEL_END = 3;
        public const int FROM_TASK_BOX = 4;
        public const int FROM_WORLD_BOSS_EXCHANGE_BOX = 5;
        public const int FROM_STAGE_INFO_DIALOG = 6;

        private int m_from;

        private GameObject viewHeadIcon;

        /// <summary>
        /// World position of the instantiated head icon, set before the icon is parented to this
        /// dialog.
        /// </summary>
        private static readonly Vector3 m_headPos = new Vector3(-80f, 60f, 48.4f); //hardcode!

        private GeneralShortFunctionButton m_button1;
        private GeneralShortFunctionButton m_button2;

        private int curClickEmblem;
        private EmblemItem curClickEmblemItem;

        /// <summary>
        /// Filled only by `SetLevel` and read only when closing back to the level detail page. If
        /// `SetLevel` was never called, `m_level` is null there and `GetLevel` fails.
        /// </summary>
        private LevelMetaDataV2 m_level;
        private int m_mode; 
        private bool m_useStaminaSaved;
        private byte m_hardlevel;
        /// <summary>
        /// Set by `SetStageInfoPage` and passed back when reopening the stage info dialog.
        /// </summary>
        private int m_page;

        #region CallBack and Init
        public void Awake()
        {

        }

        /// <summary>
        /// An emblem missing from the player's box still gets a freshly built `EmblemItem`, so the
        /// dialog can show emblems the player does not own.
        /// </summary>
        public void Init(int emblemMID, int scanior)
        {
            curClickEmblem = emblemMID;
            curClickEmblemItem = EmblemGeneralLogic.GetEmblemItemInBoxWithId(emblemMID);
            if (curClickEmblemItem == null)
            {
                curClickEmblemItem = new EmblemItem(emblemMID); 
            }
            m_from = scanior;
            switch (m_from){
                case FROM_BOX_FOR_CHANGE:
                    InitFromBoxForChange();
                    break;
                case FROM_LEVEL_DETAIL:
                case FROM_LEVEL_END:
                case FROM_TASK_BOX:
                case FROM_WORLD_BOSS_EXCHANGE_BOX:
                case FROM_STAGE_INFO_DIALOG:
                    InitFromChildMenu();
                    break;
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        /// <summary>
        /// The second button's label depends on whether the clicked emblem is the one currently
        /// equipped. `Button2CallBack` branches on the same comparison.
        /// </summary>
        private void InitFromBoxForChange()
        {
            EmblemItem checkEmblem = EmblemGeneralLogic.GetEmblemItemInBoxWithId(curClickEmblemItem.GetId());
            m_button1 = new GeneralShortFunctionButton(transform.Find("Button1"), Button1CallBack);
            CommonMenuUIData.SetupTransformText(transform.Find("Button1/ButtonText"), BUTTON_EQUIP_TO_MOON_HUNTER_TEXT_ID, CommonMenuUIData.GREEN_COLOR, true);
            m_button2 = new GeneralShortFunctionButton(transform.Find("Button2"), Button2CallBack);
            CommonMenuUIData.SetupTransformText(transform.Find("Button2/ButtonText"), curClickEmblemItem.GetId() == EmblemGeneralLogic.GetCurEmblemId() ? BUTTON_UES_CUR_TEXT_ID : BUTTON_EQUIP_TO_OTHERS_TEXT_ID, CommonMenuUIData.GREEN_COLOR, true);


            // With an empty description, the name and community lines move up 40 units to fill the
            // gap; with a description they stay where the prefab put them.
            float extraY = curClickEmblemItem.GetDesc(VIPGeneralLogic.GetCurVIPLev()).Length > 0 ? 0 : 40;
            transform.Find("NameText").position += new Vector3(0, extraY, 0);
            transform.Find("SocietyText").position += new Vector3(0, extraY, 0);
            CommonMenuUIData.SetupTransformText(transform.Find("TitleText"), curClickEmblemItem.GetDesc(VIPGeneralLogic.GetCurVIPLev()), CommonMenuUIData.GREEN_COLOR_2, true);

            CommonMenuUIData.SetupTransformText(transform.Find("NameText"), PlayerGeneralLogicV2.DisplayName, CommonMenuUIData.GREEN_COLOR, true);
            CommonMenuUIData.SetupTransformText(transform.Find("LevelText"), string.Concat(LocalizationGeneralLogicData.GetStringWithId(CUR_LEVEL_TEXT_ID), PlayerGeneralLogicV2.GetCurrentPlayerLev()), CommonMenuUIData.GREEN_COLOR, true);

            // The community line shows "label: name" only when the player belongs to one;
            // otherwise it is hidden by scaling it to zero.
            if (CommunityGeneralLogic.HasMyHome())
            {
                CommonMenuUIData.SetupTransformText(transform.Find("SocietyText"), LocalizationGeneralLogicData.GetStringWithId(SOCIETY_TEXT_ID) + ": " + CommunityGeneralLogic.GetMyHome().GetCommunityName(), CommonMenuUIData.GREEN_COLOR_3, true);
            }
            else
            {
                transform.Find("SocietyText").localScale = Vector3.zero;
            }

            SetIcon(PlayerGeneralLogicV2.aacl());
        }

        /// <summary>
        /// Same content as the box layout, but with `Button1` centred at local x 0 and `Button2`
        /// hidden and left null, which makes `Update` skip it and leaves `Button2CallBack`
        /// unreachable here.
        /// </summary>
        private void InitFromChildMenu()
        {
            m_button1 = new GeneralShortFunctionButton(transform.Find("Button1"), Button1CallBack);
            CommonMenuUIData.SetupTransformText(transform.Find("Button1/ButtonText"), BUTTON_EQUIP_TO_MOON_HUNTER_TEXT_ID, CommonMenuUIData.GREEN_COLOR, true);
            transform.Find("Button1").SetLocalPositionX(0f);
            m_button2 = null;
            transform.Find("Button2").localScale = Vector3.zero;

            float extraY = curClickEmblemItem.GetDesc(VIPGeneralLogic.GetCurVIPLev()).Length > 0 ? 0 : 40;
            transform.Find("NameText").position += new Vector3(0, extraY, 0);
            transform.Find("SocietyText").position += new Vector3(0, extraY, 0);
            CommonMenuUIData.SetupTransformText(transform.Find("TitleText"), curClickEmblemItem.GetDesc(VIPGeneralLogic.GetCurVIPLev()), CommonMenuUIData.GREEN_COLOR_2, true);

            CommonMenuUIData.SetupTransformText(transform.Find("NameText"), PlayerGeneralLogicV2.DisplayName, CommonMenuUIData.GREEN_COLOR, true);
            CommonMenuUIData.SetupTransformText(transform.Find("LevelText"), string.Concat(LocalizationGeneralLogicData.GetStringWithId(CUR_LEVEL_TEXT_ID), PlayerGeneralLogicV2.GetCurrentPlayerLev()), CommonMenuUIData.GREEN_COLOR, true);

            if (CommunityGeneralLogic.HasMyHome())
            {
                CommonMenuUIData.SetupTransformText(transform.Find("SocietyText"), LocalizationGeneralLogicData.GetStringWithId(SOCIETY_TEXT_ID) + ": " + CommunityGeneralLogic.GetMyHome().GetCommunityName(), CommonMenuUIData.GREEN_COLOR_3, true);
            }
            else
            {
                transform.Find("SocietyText").localScale = Vector3.zero;
            }

            SetIcon(PlayerGeneralLogicV2.aacl());
        }



        /// <summary>
        /// Icon ids are 1-based, and each shared material holds `MAX_PHOTO_IN_ONE_IMAGE` icons. If
        /// that constant were 16, id 20 would give material 1 and local index 4, while ids 1
        /// through 16 would keep the prefab's own material and index.
        /// </summary>
        public void SetIcon(int iconID)
        {
            viewHeadIcon = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendIcon") as GameObject);
            viewHeadIcon.transform.position = m_headPos;
            viewHeadIcon.transform.parent = transform;
            int materialId = (iconID - 1) / CostumeGeneralLogicV2.MAX_PHOTO_IN_ONE_IMAGE;
            if (materialId > 0)
            {
                // Extra icon materials are cached in `FriendFrame`'s static dictionary, so each
                // sheet is loaded once and shared with friend frames.
                if (FriendFrame.iconMaterialDataABundle.ContainsKey(materialId) == false)
                {
                    FriendFrame.iconMaterialDataABundle.Add(materialId, AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + materialId) as Material);
                }
                viewHeadIcon.transform.Find("Icon").renderer.material = FriendFrame.iconMaterialDataABundle[materialId];
                iconID -= materialId * CostumeGeneralLogicV2.MAX_PHOTO_IN_ONE_IMAGE;
            }
            // UVs are computed from the chosen material's texture size, so the material must be
            // assigned before this point.
            int width = viewHeadIcon.transform.Find("Icon").renderer.material.mainTexture.width;
            int height = viewHeadIcon.transform.Find("Icon").renderer.material.mainTexture.height;
            viewHeadIcon.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetMultiCopyUV(iconID, width, height);
        }

        #endregion

        #region Functions
        /// <summary>
        /// Shows the shared foreground overlay behind the dialog; `Destroy` scales it back to zero.
        /// </summary>
        public void Start()
        {
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.DEFAULT_FG_SCALE;
        }

        public void Update()
        {
            // Button input pauses while an error or connection dialog is up, or while another
            // request is still pending.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                RequestStatusManager.InOtherRequest())
            {
                return;
            }
            if (m_button2 != null)
                m_button2.Update();
            if (m_button1 != null)
                m_button1.Update();
        }

        /// <summary>
        /// The head icon is destroyed explicitly as well as through its parent.
        /// </summary>
        public void Destroy()
        {
            Destroy(gameObject);
            Destroy(viewHeadIcon);
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Unity defers destruction until the end of the frame, so the switch below still runs
        /// after `Destroy`. A level number below 100 selects the `ForMode` prefab, otherwise the
        /// standard one.
        /// </summary>
        public void Button1CallBack()
        {
            Destroy();
            switch (m_from)
            {
                case FROM_BOX_FOR_CHANGE:
                    break;
                case FROM_LEVEL_DETAIL:
                    if (GameObject.Find("LevelDetailPageManager") == null)
                    {
                        if (m_level.GetLevel() < 100)
                        {
                            ((GameObject)GameObject.Instantiate(
                                   AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/LevelDetailPageManagerForMode"))).name =
                                   "LevelDetailPageManager";
                        }
                        else
                        {
                            ((GameObject)GameObject.Instantiate(
                                    AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/LevelDetailPageManager"))).name =
                                    "LevelDetailPageManager";
                        }
                        // The first argument is 1 or 2 depending on `MapGeneralLogicV2.aqky()`,
                        // and the saved level, mode, stamina flag and hard level are handed back
                        // unchanged.
                        GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Init(MapGeneralLogicV2.aqky() ? 1 : 2, m_level,m_mode,m_useStaminaSaved,m_hardlevel);
                    }
                    break;
                case FROM_LEVEL_END:
                    if (GameObject.Find("LevelEndPageManager") == null)
                    {
                        ((GameObject)GameObject.Instantiate(
                                     AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/LevelEndPageManager"))).name =
                                     "LevelEndPageManager";

                        GameObject.FindWithTag("LevelEndPageManager").GetComponent<MonoLevelEndPageManager>().Init(2);
                    }
                    break;
                // Returning to these sources reopens nothing; the dialog simply closes.
                case FROM_TASK_BOX:
                case FROM_WORLD_BOSS_EXCHANGE_BOX:
                    break;
                case FROM_STAGE_INFO_DIALOG:
                    GameObject m_stageInfoDialog = NGUIToolsEX.LoadNGUIToGame("MenusV2/Map/StageInfoDialog");
                    m_stageInfoDialog.GetComponent<MonoStageInfoDialog>().Init(m_page, 2);
                    break;
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        /// <summary>
        /// From the box, clicking the current emblem saves id 0 with second argument 1, while any
        /// other emblem saves its own id with 2. Other sources only close the dialog.
        /// </summary>
        public void Button2CallBack() //Equip Or Use CurEmblem
        {
            Destroy();
            switch (m_from)
            {
                case FROM_BOX_FOR_CHANGE:
                    if (curClickEmblem == EmblemGeneralLogic.GetCurEmblemId())
                    {
                        EmblemGeneralLogic.SaveEmblemTemplateForCurPlayer(0, 1);
                    }
                    else
                    {
                        EmblemGeneralLogic.SaveEmblemTemplateForCurPlayer(curClickEmblem, 2);
                    }
                    break;
                case FROM_LEVEL_DETAIL:
                case FROM_LEVEL_END:
                case FROM_TASK_BOX:
                case FROM_WORLD_BOSS_EXCHANGE_BOX:
                case FROM_STAGE_INFO_DIALOG:
                    break;
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }
        #endregion

        #region Setup View Data
        /// <summary>
        /// Must be called before the dialog is closed with a `FROM_LEVEL_DETAIL` source, since
        /// `Button1CallBack` rebuilds the level detail page from these values.
        /// </summary>
        public void SetLevel(LevelMetaDataV2 level,int mode,bool useStaminaSaved,byte hardlevel)
        {
            m_level = level;
            m_mode = mode;
            m_useStaminaSaved = useStaminaSaved;
            m_hardlevel = hardlevel;
        }
        public void SetStageInfoPage(int page)
        {
            m_page = page;
        }
        #endregion
    }
}
