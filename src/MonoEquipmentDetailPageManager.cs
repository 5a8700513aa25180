/*
 * Builds and runs a detail page for one equipment item. Callers instantiate the prefab, so Awake
 * builds the back button, and then call one Init overload. Init picks the property rows, level
 * panel, skill display and figure from the item's yql() type, then calls InitForScanior, which
 * adds at most one function button chosen by the scanior code of the calling page. FuncCallBack
 * handles that button and BackCallBack handles the back button; both call Destroy and then rebuild
 * or initialize the caller page. They use context stored beforehand by SetLevel, SetStoreScanior,
 * SetPetExplorerInfo, SetPetChipPageInfo, SetPoweredUpEquipment and SetStageInfoPage, which Init
 * never reads, while SetDisplayPetChipNum is read inside Init and must come first. Update forwards
 * per-frame calls to the controls unless an object with one of six dialog tags is present.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoEquipmentDetailPageManager : MonoBehaviour
    {
        /// <summary>
        /// Text ids handed to wvb or jkq, or, for SWITCH_TO_PET_TEXT_ID, to the SmallButton
        /// constructor. They are lookup keys only; nothing in this class does arithmetic with them.
        /// </summary>
        public const int CURRENT_LV_TEXT_ID = 10024;
        public const int MAX_LV_TEXT_ID = 10025;
        public const int NEXT_EXP_TEXT_ID = 10027;
        public const int ADD_HP_TEXT_ID = 10034;
        public const int STAR_LEVEL_TEXT_ID = 10632;
        public const int COSTUME_STAR_TITLE_TEXT_ID = 10636;
        public const int SKILL_STAR_TITLE_TEXT_ID = 10637;
        public const int ADDITIONAL_ADD_TEXT_ID = 14245;
        public const int HOMOLOGY_TEXT_ID = 10994;
        public const int POWER_UP_TEXT_ID = 10015;
        public const int EVO_UP_TEXT_ID = 10019;
        public const int PROTECT_TEXT_ID = 10397;
        public const int UNPROTECT_TEXT_ID = 10398;
        public const int EQUIP_TEXT_ID = 10045;
        public const int UNEQUIP_TEXT_ID = 10035;
        public const int BREAK_DOWN_ID = 14926;
        public const int SWITCH_TO_PET_TEXT_ID = 10982;

        private const int HP_MIN = 70018;
        private const int HP_MAX = 70019;
        private const int ATK = 70020;
        private const int DEF = 70021;

        /// <summary>
        /// Scanior codes name the page that opened this one, and currentScanior holds one of them.
        /// InitForScanior and FuncCallBack switch on the bare numbers 1, 2, 3, 8, 9, 36, 39 and 63
        /// rather than on these names, so renumbering a constant detaches those cases without any
        /// compile error. BackCallBack has a case for every value declared here and throws for any
        /// other, so a new code needs a back case.
        /// </summary>
        public const int FROM_BOX_ONLY_VIEW_DETAIL = 1;
        public const int FROM_SELECT_EQUIP_TO_POWER_UP = 2;
        public const int FROM_SELECT_EQUIP_TO_EVO_UP = 3;
        public const int FROM_MACHINE_LOW_LEVEL = 4;
        public const int FROM_MACHINE_MID_LEVEL = 5;
        public const int FROM_MACHINE_HIGH_LEVEL = 6;
        public const int FROM_SELECT_EQUIP_TO_SELL = 7;
        public const int FROM_SELECT_EQUIP_TO_EQUIP = 8;
        public const int FROM_HANDBOOK = 9;
        public const int FROM_SELECT_POWER_UP_MATERIAL = 10;
        public const int FROM_POWER_UP_VIEW_DETAIL = 11;
        public const int FROM_EVO_UP_VIEW_DETAIL = 12;
        public const int FROM_EDIT_TEAM_VIEW_DETAIL = 13;
        public const int FROM_FRIEND_EQUIPS_VIEW_DETAIL = 14;
        public const int FROM_COMMUNITY_EQUIPS_VIEW_DETAIL = 15;
        public const int FROM_FRIEND_SEARCH_EQUIPS_VIEW_DETAIL = 16;
        public const int FROM_NOTIFICATION_EQUIPS_VIEW_DETAIL = 17;
        public const int FROM_VIEW_FIGHT_EQUIPS_VIEW_DETAIL = 18;
        public const int FROM_LEVEL_END_EQUIPS_VIEW_DETAIL = 19;
        public const int FROM_VIEW_TASK_PAGE = 20;
        public const int FROM_VIEW_PVP_FRIEND_EQUIPS_VIEW_DETAIL = 21;
        public const int FROM_VIEW_PVP_COMMUNITY_EQUIPS_VIEW_DETAIL = 22;
        public const int FROM_MACHINE_VIP_LEVEL = 23;
        public const int FROM_VIP_DETAIL_PAGE = 24;
        public const int FROM_VIEW_COMMUNITY_RANK_BOX_PAGE_VIA_MAP = 25;
        public const int FROM_VIEW_COMMUNITY_RANK_BOX_PAGE_VIA_MY_COMMUNITY = 26;
        public const int FROM_LEVEL_BEGIN_DROPS_VIEW_DETAIL = 27;
        public const int FROM_LEVEL_END_DROPS_VIEW_DETAIL = 28;
        public const int FROM_WORLDBOSS_LEVEL_BEGIN = 29;
        public const int FROM_WORLDBOSS_RANK = 30;
        public const int FROM_WORLDOBSS_EXCHANGE = 31;
        public const int FROM_MAP_MINIGAME_RESULT = 32;
        public const int FROM_INSIDEWORLD_EXCHANGE = 33;
        public const int FROM_INSIDEWORLD_RANKREWARD = 34;
        public const int FROM_INSIDEWORLD_RANK = 35;
        public const int FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP = 36;
        public const int FROM_INSIDE_INFINITE_EDIT_TEAM_VIEW_DETAIL = 37;
        public const int FROM_INSIDE_INFINITE_EDIT_TEAM_VIEW_DETAIL_VIA_MAP = 38;
        public const int FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP_VIA_MAP = 39;
        public const int FROM_PET_CHIP_DETAIL_PAGE = 40;
        public const int FROM_STAGE_INFO_DIALOG = 41;
        public const int FROM_INSIDEWORLD_STATUS_PANEL = 43;
        public const int FROM_RUN_RUN_RUN_STATUS_PANEL = 44;
        public const int FROM_RUN_RUN_RUN_REWARD = 45;
        public const int FROM_HAUNTED_HOUSE_EXCHANGE = 46;
        public const int FROM_FACTION_BATTLE_REWARD = 47;
        public const int FROM_FACTION_BATTLE_STATUS_PANEL = 48;
        public const int FROM_FACTION_BATTLE_RANK = 49;
        public const int FROM_DEEP_SEA_STATUS_PANEL = 50;
        public const int FROM_PET_EXPLORER_DETAIL_PAGE = 51;
        public const int FROM_PET_EXPLORER_FINISH_PAGE = 52;
        public const int FROM_WORLD_BOSS_STATUS_PANEL = 53;
        public const int FROM_WORLD_BOSS_REWARD = 54;
        public const int FROM_DEEP_SEA_REWARD = 55;
        public const int FROM_PET_SELECT_PAGE = 56;
        public const int FROM_DEEP_SEA_RANK = 57;
        public const int FROM_CARNIVAL_STATUS_PANEL = 58;
        public const int FROM_CARNIVAL_REWARD = 59;
        public const int FORM_PURCHASE_LEVEL_BOX_PAGE = 60;
        public const int FROM_NORMAL_MARKET = 61;
        public const int FROM_SENIOR_MARKET = 62;
        public const int FROM_BREAK_DOWN_LIST = 63;
        public const int FROM_OLD_PLAYER_RETURN_PAGE = 64;
        // The equipment box names its sources by these forms.
        public const int DIRECTLY_VIEW_BOX = FROM_BOX_ONLY_VIEW_DETAIL;
        /// <summary>
        /// Each alias equals its FROM_ code, so testing currentScanior against either name gives
        /// the same result.
        /// </summary>
        public const int SELECT_EQUIP_TO_POWER_UP = FROM_SELECT_EQUIP_TO_POWER_UP;
        public const int SELECT_EQUIP_TO_EVO_UP = FROM_SELECT_EQUIP_TO_EVO_UP;
        public const int SELECT_EQUIP_TO_SELL = FROM_SELECT_EQUIP_TO_SELL;
        public const int SELECT_EQUIP_TO_EQUIP = FROM_SELECT_EQUIP_TO_EQUIP;
        public const int VIEW_HANDBOOK = FROM_HANDBOOK;
        public const int INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP = FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP;
        public const int INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP = FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP_VIA_MAP;
        public const int DIRECTLY_VIEW_BREAKDOWN = FROM_BREAK_DOWN_LIST;

        /// <summary>
        /// Works with the post-increment in Destroy. The counter is tested before it is increased,
        /// so the test first sees 9, which is above 8, on the tenth Destroy of any detail page.
        /// That call unloads unused assets and resets the counter to 0, so the unload repeats on
        /// every tenth Destroy.
        /// </summary>
        public const int UNLOAD_RESOURCES_THRESHOLD = 8;

        private const float HIDDEN_ALPHA = 0.9f;

        /// <summary>
        /// Label id for the element mark that CreateSkillFrames shows on a skill whose
        /// GetPropElement(i) is 1.
        /// </summary>
        private const int ELEMENT_TEXT_ID = 10927;

        /// <summary>
        /// Static, so one count is shared by every instance of this page rather than kept per page.
        /// </summary>
        private static int destroyCount;

        /// <summary>
        /// Set at the start of Init. InitForScanior, FuncCallBack and BackCallBack branch on it,
        /// and Destroy leaves it untouched so those paths can still read it after tearing the page
        /// down.
        /// </summary>
        private int currentScanior;

        /// <summary>
        /// Created only on the handbook path of InitForScanior. It is never parented to this page,
        /// so Destroy has to remove it on its own.
        /// </summary>
        private GameObject whiteForeground;
        /// <summary>
        /// Built in Awake from the BackButton prefab, with BackCallBack as its handler. Init also
        /// reads its position to place the title and the switch-to-pet button.
        /// </summary>
        private BackButton backButton;
        /// <summary>
        /// Set only by CreateFunctionButton. It stays null whenever InitForScanior chooses no
        /// button, and Update and Destroy both allow for that.
        /// </summary>
        private GeneralLongFunctionButton functionButton;
        /// <summary>
        /// Non-null only for a yql() 9 item whose GetId() is not 8005.
        /// </summary>
        private SmallButton switchPetButton;

        public static int FROM_INSIDEWORLD_RANKREWARD_INDEX = 0;

        /// <summary>
        /// The equipment to show again when returning from the pet chip page.
        /// </summary>
        private EquipmentMetaBase petChipPageEquipment;
        /// <summary>
        /// Scanior of the chip page. When the pet page opened by SwitchToPet goes back through
        /// FROM_PET_CHIP_DETAIL_PAGE, this value and petChipPageEquipment rebuild that chip page.
        /// </summary>
        private int petChipPageScanior;
        private EquipmentTitle equipmentTitle;
        /// <summary>
        /// Stays null for types that get no property rows: 4, 9, 10 and 6, and 3 unless
        /// GetLevelProp() is above zero. The positioning step in Init and the Dispose in Destroy
        /// both check for null.
        /// </summary>
        private BaseStaticPanel propertyPanel;
        /// <summary>
        /// Built for every type except 6. figureX, the description text and the pet sync button all
        /// take their position from it.
        /// </summary>
        private BaseStaticPanel levelPanel;
        /// <summary>
        /// Set only in CreateSkillTabs, which runs for yql() 8.
        /// </summary>
        private TabManagerBase skillTabManager;
        /// <summary>
        /// Created only when GetLevelProp() is above zero for types 1, 2 and 3. Update calls into
        /// it every frame while it exists.
        /// </summary>
        private EquipmentStarText starText;

        /// <summary>
        /// Set only by InitForFriendItemDetail. The friend, rank and community back cases pass it
        /// to MonoFriendDetailPageManager.Init, so a page opened another way passes null there.
        /// </summary>
        private FriendItemV2 friendItem;

        /// <summary>
        /// SetLevel stores currentLevel, mode, useStaminaSaved and levelHardLevel. Several back
        /// cases call zhk(), zhi() or zhh() on currentLevel, so a caller opening the page from a
        /// level-related scanior has to call SetLevel first.
        /// </summary>
        private LevelMetaDataV2 currentLevel;
        private int mode;
        /// <summary>
        /// Set by SetStoreScanior. It is passed with storeSelectedLevel to
        /// MonoVIPDetailPageManager.Init on the FROM_VIP_DETAIL_PAGE back path.
        /// </summary>
        private int storeScanior;
        private int storeSelectedLevel;
        private bool useStaminaSaved;
        private byte levelHardLevel;
        /// <summary>
        /// Set by SetPoweredUpEquipment. It is handed to the box page on the
        /// FROM_SELECT_POWER_UP_MATERIAL back path and copied into every detail page this one
        /// spawns.
        /// </summary>
        private EquipmentMetaBase poweredUpEquipment;

        /// <summary>
        /// Set with petExplorerItem and setLeft by SetPetExplorerInfo. They are passed back to the
        /// pet explorer detail and pet select pages.
        /// </summary>
        private int[] petMIDs;

        private PetExplorerItem petExplorerItem;
        private bool setLeft;

        /// <summary>
        /// The equipment on display.
        /// </summary>
        private EquipmentMetaBase equipment;
        /// <summary>
        /// Set by SetStageInfoPage and passed to MonoStageInfoDialog.Init when going back from
        /// FROM_STAGE_INFO_DIALOG.
        /// </summary>
        private int stageInfoPage;

        /// <summary>
        /// Whether the displaying equipment is from you or your friend.
        /// </summary>
        private bool? displayingSelfOne;
        /// <summary>
        /// Built only for the viewer's own yql() 8 PetMeta, with TryFullPetSyn as its handler.
        /// </summary>
        private GeneralFunctionButtonBase petSynButton;
        /// <summary>
        /// Assigned in Init, together with synExpBar, just before the first RefreshPetSyn call,
        /// which writes into both. RefreshPetSyn's early return for items that are not the viewer's
        /// own or not type 8 covers the pages where Init leaves them unset.
        /// </summary>
        private Transform homologyTitleText;
        private ExpProgressBar synExpBar;
        /// <summary>
        /// Created empty in Awake so the loop in Update is safe before Init runs. Destroy clears
        /// it, and IsPetCharacterShow reports whether it holds anything.
        /// </summary>
        private List<SimpleRectButtonBase> petCharacterIcons;

        /// <summary>
        /// Used only for change pet chip to display when select pet page
        /// </summary>
        private int petChipDisplayNum;

        #region MonoBehaviour Lifecycle Methods

        /// <summary>
        /// Initialize equipment detail page manager.
        /// </summary>
        private void Awake()
        {
            // Initialize back button.
            GameObject go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
            // Awake runs during Instantiate, so the back button exists before any Init overload
            // reads its position.
            this.backButton = new BackButton(go.transform, this.BackCallBack);
            TransformExtension.aops(go.transform, 99.5f);

            // Initialize left center and right buttons to NULL.
            this.switchPetButton = null;
            // Left null so InitForFriendItemDetail or the id-based Init can set it before
            // Init(EquipmentMetaBase, int) falls back to true.
            this.displayingSelfOne = null;
            this.petSynButton = null;
            this.petCharacterIcons = new List<SimpleRectButtonBase>();
        }

        /// <summary>
        /// Initializes the page from equipment ids.
        /// </summary>
        public void Init(int equipMID, int equipLevel, int equipUID, int scanior)
        {
            // Three outcomes. A nonzero uid loads the stored item through GetByIndex and marks it
            // as the viewer's own. Otherwise a nonzero mid or level builds a new meta through yql,
            // with every other argument zero or null, and marks it as not owned. With all three
            // ids zero the meta stays null, and the next overload stops early, leaving only the
            // back button on the page.
            EquipmentMetaBase equipBase = null;

            if (equipUID != 0)
            {
                this.displayingSelfOne = true;
                equipBase = EquipmentGeneralLogic.GetByIndex(equipUID);
            }
            else if (equipMID != 0 || equipLevel != 0)
            {
                this.displayingSelfOne = false;
                equipBase = EquipmentMetaBase.yql(equipMID, equipLevel, 0, null, null, 0, 0, null, 0, 0, 0);
            }

            this.Init(equipBase, scanior);
        }

        /// <summary>
        /// Initializes the page for an equipment of a friend.
        /// </summary>
        public void InitForFriendItemDetail(EquipmentMetaBase equipBase, FriendItemV2 friendBase, int scanior)
        {
            // Setting the flag before Init means Init's fallback to true is skipped. That keeps
            // the pet sync row, the sync button and RefreshPetSyn off for a friend's item.
            this.friendItem = friendBase;
            this.displayingSelfOne = false;
            this.Init(equipBase, scanior);
        }

        /// <summary>
        /// Builds the panels, skills and figure of the equipment.
        /// </summary>
        public void Init(EquipmentMetaBase equipBase, int scanior)
        {
            // The scanior and equipment are stored before the null check, so even an empty page
            // keeps its caller code for the back button.
            this.currentScanior = scanior;
            this.equipment = equipBase;

            if (!this.displayingSelfOne.HasValue)
            {
                this.displayingSelfOne = true;
            }

            // A null item returns here, before any panel is built and before InitForScanior, so no
            // function button exists either.
            if (equipBase == null)
            {
                return;
            }

            // When the page is opened from one of the machine pages, the item is not marked seen.
            if (this.currentScanior != FROM_MACHINE_LOW_LEVEL
                && this.currentScanior != FROM_MACHINE_MID_LEVEL
                && this.currentScanior != FROM_MACHINE_HIGH_LEVEL
                && this.currentScanior != FROM_MACHINE_VIP_LEVEL)
            {
                EquipmentGeneralLogic.__SyncUnLockStatus(equipBase);
            }

            // The title is anchored to the back button and then shifted by 460 and -5. Every
            // panel, skill frame and tab root below takes its vertical position from the title's
            // y, so the title must be built first.
            this.equipmentTitle = new EquipmentTitle(equipBase);
            this.equipmentTitle.GetObject().position = this.backButton.ahqz().position;
            this.equipmentTitle.GetObject().position += new Vector3(460f, -5f, 0f);

            Transform line;

            // Picks the property rows by yql(). Unknown values throw here before anything else is
            // built, so the later switches in this method only ever see 1, 2, 3, 4, 8, 9 or 10.
            // Adding a type means adding it here and to the skill, figure and description switches
            // below.
            switch (equipBase.yql())
            {
                case 1:
                    // Case 1 adds four rows: the type name from GetWeaponTypeName, then
                    // GetStatText(1), (2) and (3).
                    this.propertyPanel = new BaseStaticPanel(170, 144, 36);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    // The first row uses jjs as its style argument and the stat rows use jjp,
                    // which is the same split case 8 makes.
                    CommonMenuUIData.jkq(line, this.GetWeaponTypeName(equipBase.GetId()), CommonMenuUIData.jjs, true);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(1), CommonMenuUIData.jjp, true);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(2), CommonMenuUIData.jjp, true);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(3), CommonMenuUIData.jjp, true);

                    // The star line goes on the property row that matches the kind of star bonus
                    // GetWeaponShowPropDescribe returns. A "damage" bonus uses row 1 and an "ammo" bonus uses row 2.
                    // Any other kind throws, so a new bonus kind needs a row here.
                    if (equipBase.GetLevelProp() > 0)
                    {
                        int starRow;

                        switch (WeaponGeneralLogicV2.GetWeaponShowPropDescribe(equipBase.GetId()))
                        {
                            case "damage":
                                starRow = 1;
                                break;
                            case "ammo":
                                starRow = 2;
                                break;
                            default:
                                throw new MoleExceptions.InvalidStateException();
                        }

                        // The star text is built on the row chosen above. ajbg receives that row
                        // again and the value GetWeaponShowPropHoldV2 returns for this id and star
                        // level.
                        this.starText = new EquipmentStarText(this.propertyPanel.GetItemAt(starRow), equipBase.GetLevelProp());
                        this.starText.ajbg(this.propertyPanel.GetItemAt(starRow), WeaponGeneralLogicV2.GetWeaponShowPropHoldV2(equipBase.GetId(), equipBase.GetLevelProp()));
                    }

                    break;

                case 2:
                    // Case 2 adds a title row and a row joining the ADD_HP_TEXT_ID text, a space
                    // and GetDefense(). With a star level above zero, the star text goes on
                    // GetItemAt(1) and uses the value from CostumeGeneralLogicV2.apyq.
                    this.propertyPanel = new BaseStaticPanel(170, 144, 36);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(COSTUME_STAR_TITLE_TEXT_ID), CommonMenuUIData.jjp, true);
                    line = this.propertyPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(ADD_HP_TEXT_ID) + " " + equipBase.GetDefense(), CommonMenuUIData.jjp, true);

                    if (equipBase.GetLevelProp() > 0)
                    {
                        this.starText = new EquipmentStarText(this.propertyPanel.GetItemAt(1), equipBase.GetLevelProp());
                        this.starText.ajbg(this.propertyPanel.GetItemAt(1), CostumeGeneralLogicV2.apyq(equipBase.GetId(), equipBase.GetLevelProp()));
                    }

                    break;

                case 3:
                    // Case 3 builds a panel only when GetLevelProp() is above zero. Otherwise
                    // propertyPanel stays null and the positioning step after the switch is
                    // skipped.
                    if (equipBase.GetLevelProp() > 0)
                    {
                        // The percent is computed before the panel exists; it depends only on the
                        // id and the star level.
                        float additionalPercent = PossiveGeneralLogicV2.aqqy(equipBase.GetId(), equipBase.GetLevelProp());
                        this.propertyPanel = new BaseStaticPanel(170, 144, 36);
                        line = this.propertyPanel.aoof(6f, 2f, 2f);
                        CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(SKILL_STAR_TITLE_TEXT_ID), CommonMenuUIData.jjp, true);
                        line = this.propertyPanel.aoof(6f, 2f, 2f);
                        // An empty row is added on purpose. ajbh fills GetItemAt(1) with the
                        // ADDITIONAL_ADD_TEXT_ID label, the percent from aqqy and a "%" suffix.
                        CommonMenuUIData.jkq(line, string.Empty, CommonMenuUIData.jjp, true);
                        this.starText = new EquipmentStarText(this.propertyPanel.GetItemAt(1), equipBase.GetLevelProp());
                        this.starText.ajbh(this.propertyPanel.GetItemAt(1), LocalizationGeneralLogicData.wvb(ADDITIONAL_ADD_TEXT_ID), "%", additionalPercent);
                    }

                    break;

                // Types 4 and 10 get no property panel, but they still get a level panel, skill
                // frames, a figure and a name below.
                case 4:
                case 10:
                    break;

                // Case 8 passes 5.5 to aoof where case 1 passes 6. Its first row is the fixed text
                // id 10991 instead of a type name.
                case 8:
                    this.propertyPanel = new BaseStaticPanel(170, 144, 36);
                    line = this.propertyPanel.aoof(5.5f, 2f, 2f);
                    CommonMenuUIData.jkq(line, 10991, CommonMenuUIData.jjs, true);
                    line = this.propertyPanel.aoof(5.5f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(1), CommonMenuUIData.jjp, true);
                    line = this.propertyPanel.aoof(5.5f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(2), CommonMenuUIData.jjp, true);
                    line = this.propertyPanel.aoof(5.5f, 2f, 2f);
                    CommonMenuUIData.jkq(line, equipBase.GetStatText(3), CommonMenuUIData.jjp, true);
                    break;

                // Type 9 builds no property rows; its extra line is added to the level panel
                // further down.
                case 9:
                    break;

                // Type 6 passes this switch, and the emblem branch after it builds its whole page.
                case 6:
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            // Type 6 shows only the emblem icon and its name. No level panel, skills, figure or
            // switch button is built for it. CreateFunctionButton looks for a child named
            // "Figure", so the emblem icon takes that name.
            if (equipBase.yql() == 6)
            {
                // The emblem icon is parented to this page, so destroying the page object removes
                // it too.
                GameObject emblemIcon = Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EmblemIcon")) as GameObject;
                emblemIcon.transform.position = new Vector3(-245f, -50f, 150f);
                emblemIcon.transform.parent = this.transform;
                emblemIcon.name = "Figure";

                // One material is shared by Icon and IconBG. Each mesh gets its own UV set from
                // wpa: one for GetFigureId() and one for the index 1.
                Material badgeMaterial = AssetBundleManager.abl().apbh("MenusV2/VIP/VIPFrameBadge") as Material;
                // The texture size is read once and passed to both wpa calls, so both UV sets are
                // computed against the same texture.
                int textureWidth = badgeMaterial.mainTexture.width;
                int textureHeight = badgeMaterial.mainTexture.height;

                emblemIcon.transform.Find("Icon").renderer.material = badgeMaterial;
                emblemIcon.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.wpa(equipBase.GetFigureId(), textureWidth, textureHeight);
                emblemIcon.transform.Find("IconBG").localScale = Vector3.one;
                emblemIcon.transform.Find("IconBG").renderer.material = badgeMaterial;
                emblemIcon.transform.Find("IconBG").GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.wpa(1, textureWidth, textureHeight);

                // The name label sits at y -190, the same y the other types use for their name
                // label under the figure.
                Transform emblemText = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralWarningText")) as GameObject).transform;
                emblemText.position = new Vector3(-237.5f, -190f, 150f);
                emblemText.localScale = Vector3.one * 6f;
                CommonMenuUIData.jkq(emblemText, equipBase.GetNameId(), CommonMenuUIData.jjs, true);
                emblemText.parent = this.transform;
            }
            else
            {
                if (this.propertyPanel != null)
                {
                    // aopq receives GetScreenWidth() / 2 - 50 - GetWidth(). For example, a screen
                    // width of 960 and a panel width of 170 give 480 - 50 - 170 = 260.
                    TransformExtension.aopq(this.propertyPanel.GetTransform(), GlobalVars.GetScreenWidth() / 2 - 50 - this.propertyPanel.GetWidth());
                    TransformExtension.aopr(this.propertyPanel.GetTransform(), this.equipmentTitle.GetObject().position.y - 38f);
                    TransformExtension.aops(this.propertyPanel.GetTransform(), 150f);
                }

                // Built for every type other than 6. It holds a level line, an exp bar and a
                // next-exp line, followed by at most one extra row from the branches below.
                this.levelPanel = new BaseStaticPanel(240, 144, 28);
                line = this.levelPanel.aoof(5.5f, 2f, 2f);
                // The current-level label is followed directly by GetLevel() and the max-level
                // label directly by GetMaxLevel(), with a single space between the two pairs.
                CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(CURRENT_LV_TEXT_ID) + equipBase.GetLevel() + " " + LocalizationGeneralLogicData.wvb(MAX_LV_TEXT_ID) + equipBase.GetMaxLevel(), CommonMenuUIData.jjp, true);

                ExpProgressBar expBar = this.levelPanel.aoof(2f, 2f);
                // GetExpProgress() fills the bar, and SetNextExpBarPercent(0f) is called on it right afterwards.
                expBar.SetExpBarPercent(equipBase.GetExpProgress());
                expBar.SetNextExpBarPercent(0f);

                // GetExpToNextLevel() is appended after the NEXT_EXP_TEXT_ID label and one space.
                line = this.levelPanel.aoof(5.5f, 2f, 2f);
                CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(NEXT_EXP_TEXT_ID) + " " + equipBase.GetExpToNextLevel(), CommonMenuUIData.jjp, true);

                // Both the yql() value and the PetMeta type test must hold. A type 8 item that is
                // not a PetMeta falls through to the star-level branch instead.
                if (equipBase.yql() == 8 && equipBase is PetMeta)
                {
                    // Only the viewer's own pet gets the sync row and button. Friend pets and pets
                    // built from ids skip them, and for the same reason RefreshPetSyn returns
                    // early for those pets.
                    if (this.displayingSelfOne.Value)
                    {
                        // homologyTitleText and synExpBar are assigned before RefreshPetSyn runs,
                        // because that method writes into both of them.
                        this.homologyTitleText = this.levelPanel.aoof(5.5f, 2f, -4f);
                        this.synExpBar = this.levelPanel.AddItemSync(2f, -4f);
                        this.synExpBar.SetNextExpBarPercent(0f);
                        this.RefreshPetSyn();

                        // The sync button is parented to the level panel and given a fixed local
                        // offset of (210, -113, -10), so it follows the panel wherever the panel
                        // is placed.
                        this.petSynButton = new GeneralFunctionButtonBase(
                            (Instantiate(AssetBundleManager.abl().apbh("MenusV2/Pet/PetSynUpButton")) as GameObject).transform,
                            this.TryFullPetSyn,
                            50,
                            50);
                        this.petSynButton.GetTransform().parent = this.levelPanel.GetTransform();
                        this.petSynButton.GetTransform().localPosition = new Vector3(210f, -113f, -10f);
                    }
                }
                else if (equipBase.yql() == 9 && equipBase is PetChipMeta)
                {
                    PetChipMeta petChip = equipBase as PetChipMeta;
                    line = this.levelPanel.aoof(5.5f, 2f, -4f);

                    // A petChipDisplayNum of 0 means no override, so the row shows yrs() after
                    // text 70018. Any other value, set through SetDisplayPetChipNum before Init,
                    // is shown after text 70019 instead.
                    if (this.petChipDisplayNum == 0)
                    {
                        CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(70018) + " " + petChip.yrs(), CommonMenuUIData.jjp, true);
                    }
                    else
                    {
                        CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(70019) + " " + this.petChipDisplayNum, CommonMenuUIData.jjp, true);
                    }
                }
                else if (equipBase.GetLevelProp() > 0)
                {
                    // Other items with a star level above zero get a row such as "+3" after the
                    // STAR_LEVEL_TEXT_ID label for a star level of 3.
                    line = this.levelPanel.aoof(6f, 2f, 2f);
                    CommonMenuUIData.jkq(line, LocalizationGeneralLogicData.wvb(STAR_LEVEL_TEXT_ID) + " +" + equipBase.GetLevelProp(), CommonMenuUIData.jjs, true);
                }

                // aopq receives GetScreenWidth() / 2 - 235 - GetWidth(). With 960 and a panel
                // width of 240 that is 480 - 235 - 240 = 5. aopr gets the same title y minus 38
                // that the property panel got.
                TransformExtension.aopq(this.levelPanel.GetTransform(), GlobalVars.GetScreenWidth() / 2 - 235 - this.levelPanel.GetWidth());
                TransformExtension.aopr(this.levelPanel.GetTransform(), this.equipmentTitle.GetObject().position.y - 38f);
                TransformExtension.aops(this.levelPanel.GetTransform(), 150f);

                // yql() 8 gets tabbed skills; the other listed types get up to two stacked frames.
                switch (equipBase.yql())
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 9:
                    case 10:
                        this.CreateSkillFrames(equipBase);
                        break;
                    case 8:
                        this.CreateSkillTabs(equipBase);
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }

                // The figure is centred halfway between the left screen edge and the level panel.
                // For example, if GetScreenWidth() returns 960 and the panel's x is 100, figureX is (-480 +
                // 100) / 2 = -190.
                float figureX = (-GlobalVars.GetScreenWidth() / 2 + this.levelPanel.GetTransform().position.x) / 2f;

                // Every figure is named "Figure" because CreateFunctionButton reads the x position
                // of the child with that name.
                switch (equipBase.yql())
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 9:
                    case 10:
                        // The figure is loaded from GetFigurePath() and placed at figureX, y -30,
                        // under this page.
                        BaseFigure figure = new BaseFigure(equipBase.GetFigurePath(), 0, 0);
                        figure.arvq().position = new Vector3(figureX, -30f, 150f);
                        figure.arvq().name = "Figure";
                        figure.arvq().parent = this.transform;
                        break;

                    case 8:
                        // PetManager.ahfo builds the avatar at figureX with y -150, lower than the
                        // -30 used for other figures.
                        BasePetAvatar petAvatar = PetManager.ahfo(equipBase as PetMeta, new Vector3(figureX, -150f, 150f), null);

                        // SetReady runs only for these eight scaniors. Opened from any other page,
                        // the avatar keeps whatever state ahfo gave it.
                        if (this.currentScanior == FROM_SELECT_EQUIP_TO_EQUIP
                            || this.currentScanior == FROM_SELECT_EQUIP_TO_EVO_UP
                            || this.currentScanior == FROM_SELECT_EQUIP_TO_POWER_UP
                            || this.currentScanior == FROM_PET_CHIP_DETAIL_PAGE
                            || this.currentScanior == FROM_EDIT_TEAM_VIEW_DETAIL
                            || this.currentScanior == FROM_BOX_ONLY_VIEW_DETAIL
                            || this.currentScanior == FROM_PET_EXPLORER_DETAIL_PAGE
                            || this.currentScanior == FROM_PET_SELECT_PAGE)
                        {
                            petAvatar.SetReady();
                        }

                        petAvatar.GetPetTransform().name = "Figure";
                        petAvatar.GetPetTransform().parent = this.transform;
                        petAvatar.__nca358758f6d27e6cf4527293();

                        // Character icons are skipped for the select-to-equip, evolve and power-up
                        // codes and for both inside-infinite equip codes. InitForScanior can add a
                        // function button for each of these five.
                        if (this.currentScanior != FROM_SELECT_EQUIP_TO_EQUIP
                            && this.currentScanior != FROM_SELECT_EQUIP_TO_EVO_UP
                            && this.currentScanior != FROM_SELECT_EQUIP_TO_POWER_UP
                            && this.currentScanior != FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP
                            && this.currentScanior != FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP_VIA_MAP)
                        {
                            // GetAttackType() gives one id per icon, and its length decides the
                            // layout below.
                            int[] characterIDs = PetGeneralLogic.GetPetData((equipBase as PetMeta).GetId()).GetAttackType();
                            Transform[] characterIcons = new Transform[characterIDs.Length];

                            // Every icon first goes to figureX - 10 at y -255 with scale 0.6,
                            // under this page.
                            for (int i = 0; i < characterIDs.Length; i++)
                            {
                                characterIcons[i] = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetCharacterIcon")) as GameObject).transform;
                                characterIcons[i].parent = this.transform;
                                characterIcons[i].localScale = Vector3.one * 0.6f;
                                characterIcons[i].position = new Vector3(figureX - 10f, -255f, 150f);
                            }

                            // aopz receives figureX - 10 shifted by ±40 for two icons and by ±80
                            // for the outer pair of three. The middle icon of three is not passed
                            // to aopz and keeps its start position. With figureX -190 the values
                            // are -240 and -160 for two icons, and -280 and -120 for three. More
                            // than three icons match no case, so all of them stay at -200.
                            switch (characterIDs.Length)
                            {
                                case 0:
                                    break;
                                case 1:
                                    // Exactly one icon per layout is renamed "PetCharacterIcon":
                                    // the single icon, the second of two, or the middle of three.
                                    TransformExtension.aopz(characterIcons[0], figureX - 10f);
                                    characterIcons[0].name = "PetCharacterIcon";
                                    break;
                                case 2:
                                    TransformExtension.aopz(characterIcons[0], figureX - 10f - 40f);
                                    TransformExtension.aopz(characterIcons[1], figureX - 10f + 40f);
                                    characterIcons[1].name = "PetCharacterIcon";
                                    break;
                                case 3:
                                    TransformExtension.aopz(characterIcons[0], figureX - 10f - 80f);
                                    TransformExtension.aopz(characterIcons[2], figureX - 10f + 80f);
                                    characterIcons[1].name = "PetCharacterIcon";
                                    break;
                            }

                            for (int i = 0; i < characterIDs.Length; i++)
                            {
                                // The third argument is true for icons before the middle index.
                                // (Length - 1) / 2f is 1 for three icons, 0.5 for two and 0 for
                                // one, so only icon 0 of a two- or three-icon layout gets true.
                                PetCharacterIcon characterIcon = new PetCharacterIcon(characterIcons[i], characterIDs[i], i < (characterIDs.Length - 1) / 2f);
                                this.petCharacterIcons.Add(characterIcon);
                            }
                        }

                        break;

                    default:
                        throw new MoleExceptions.InvalidStateException();
                }

                // The name label is centred on figureX at y -190 and parented to this page.
                Transform warningText = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralWarningText")) as GameObject).transform;
                warningText.position = new Vector3(figureX, -190f, 150f);
                warningText.localScale = Vector3.one * 6f;
                CommonMenuUIData.jkq(warningText, equipBase.GetNameId(), CommonMenuUIData.jjs, true);
                warningText.parent = this.transform;

                // The description text is styled before it is placed. Its position is the level
                // panel's position minus (150, 20, 0), so it follows the panel.
                Transform smallText = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSmallText")) as GameObject).transform;
                CommonMenuUIData.jkq(smallText, equipBase.GetDescription(), CommonMenuUIData.jjp, true);

                // This switch only checks the type; every listed case takes the same position.
                switch (equipBase.yql())
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 8:
                    case 9:
                    case 10:
                        smallText.position = this.levelPanel.GetTransform().position - new Vector3(150f, 20f, 0f);
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }

                smallText.parent = this.transform;

                // The switch-to-pet button is added for yql() 9 items except the one whose GetId()
                // is 8005. It sits 93 units below the back button.
                if (equipBase.yql() == 9 && equipBase.GetId() != 8005)
                {
                    this.switchPetButton = new SmallButton(
                        SWITCH_TO_PET_TEXT_ID,
                        (Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/SmallButton")) as GameObject).transform,
                        this.SwitchToPet);
                    this.switchPetButton.GetTransform().position = this.backButton.ahqz().position - new Vector3(0f, 93f, 0f);
                }
            }

            // Must run last: CreateFunctionButton reads the "Figure" child built above, and the
            // button label depends on equipment being stored.
            this.InitForScanior();
        }

        /// <summary>
        /// Creates the function button that fits the page the detail was opened from.
        /// </summary>
        public void InitForScanior()
        {
            // Reads this.equipment with no null check, so it must run after Init has stored a
            // non-null item; Init calls it itself at the end. isPetOrChip covers yql() 8 and 9. A
            // scanior with no case here gets no function button, so FuncCallBack is only ever
            // reached for the codes handled below.
            bool isPetOrChip = this.equipment.yql() == 8 || this.equipment.yql() == 9;
            int buttonTextID;

            switch (this.currentScanior)
            {
                // 8, 36 and 39 are FROM_SELECT_EQUIP_TO_EQUIP and the two inside-infinite
                // select-to-equip codes, the same three FuncCallBack groups together.
                case 8:
                case 36:
                case 39:
                    {
                        // The item in the slot being edited comes from the edit team page's static
                        // state; it is read again in FuncCallBack after the press.
                        EquipmentMetaBase equipmentToChange = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();

                        // The button appears only when IsEquipInChallenge accepts this item for the slot being
                        // changed. If the uid matches the item already in that slot, the label
                        // reads unequip instead of equip.
                        if (EquipmentGeneralLogic.IsEquipInChallenge(this.equipment, equipmentToChange))
                        {
                            this.CreateFunctionButton();
                            // For example, a slot item with gid 15 and a shown item with gid 15
                            // give UNEQUIP_TEXT_ID; a shown item with gid 16 gives EQUIP_TEXT_ID.
                            buttonTextID = equipmentToChange.GetGid() != this.equipment.GetGid() ? EQUIP_TEXT_ID : UNEQUIP_TEXT_ID;
                            CommonMenuUIData.jkq(this.functionButton.GetTransform().Find("ButtonText"), buttonTextID, CommonMenuUIData.jjr, true);
                        }

                        break;
                    }

                // The power-up code adds its button with no eligibility check.
                case 2:
                    this.CreateFunctionButton();
                    CommonMenuUIData.jkq(this.functionButton.GetTransform().Find("ButtonText"), POWER_UP_TEXT_ID, CommonMenuUIData.jjr, true);
                    break;

                // 3 is FROM_SELECT_EQUIP_TO_EVO_UP.
                case 3:
                    // The evolve button appears only when CheckIfCanEvoUpEquipment allows it for this item.
                    if (EquipmentGeneralLogic.CheckIfCanEvoUpEquipment(this.equipment))
                    {
                        this.CreateFunctionButton();
                        CommonMenuUIData.jkq(this.functionButton.GetTransform().Find("ButtonText"), EVO_UP_TEXT_ID, CommonMenuUIData.jjr, true);
                    }

                    break;

                // Box view: only items that are neither yql() 8 nor 9 get the protect toggle, and
                // its label follows IsLock(). Types 8 and 9 opened from the box get no button.
                case 1:
                    if (!isPetOrChip)
                    {
                        this.CreateFunctionButton();
                        buttonTextID = this.equipment != null && this.equipment.IsLock() ? UNPROTECT_TEXT_ID : PROTECT_TEXT_ID;
                        CommonMenuUIData.jkq(this.functionButton.GetTransform().Find("ButtonText"), buttonTextID, CommonMenuUIData.jjr, true);
                    }

                    break;

                // 63 is FROM_BREAK_DOWN_LIST.
                case 63:
                    // The break-down button appears only when _ShowBreakDown allows it for this item.
                    if (EquipmentGeneralLogic._ShowBreakDown(this.equipment))
                    {
                        this.CreateFunctionButton();
                        CommonMenuUIData.jkq(this.functionButton.GetTransform().Find("ButtonText"), BREAK_DOWN_ID, CommonMenuUIData.jjr, true);
                    }

                    break;

                // 9 is FROM_HANDBOOK. This case never creates a function button, only the
                // foreground.
                case 9:
                    {
                        // The set is tested with GetId(), not with the gid.
                        HashSet<int> handbookIDs = EquipmentGeneralLogic.GetSelectedList();

                        // The white foreground appears only for items whose mid is not in the set
                        // returned by GetSelectedList. It is destroyed in Destroy.
                        if (!handbookIDs.Contains(this.equipment.GetId()))
                        {
                            this.whiteForeground = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/WhiteFG")) as GameObject;
                            // The scale comes from CommonMenuUIData.jkp.
                            this.whiteForeground.transform.localScale = CommonMenuUIData.jkp;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// On start, do nothing.
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Update back and function buttons, stars, and tabs.
        /// </summary>
        public void Update()
        {
            // Six tag lookups run every frame. While any object with one of these tags exists,
            // none of the controls below gets its per-frame call, the back button included.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("BreakDownEquipmentRewardDialog") != null)
            {
                return;
            }

            // Update back button.
            if (this.backButton != null)
            {
                this.backButton.__n452ba1ddef80246c48be7690();
            }

            // Update function button.
            if (this.functionButton != null)
            {
                this.functionButton.__n452ba1ddef80246c48be7690();
            }

            // Update particular function button.
            if (this.switchPetButton != null)
            {
                this.switchPetButton.__n452ba1ddef80246c48be7690();
            }

            // Update level display stars.
            if (this.starText != null)
            {
                this.starText.__nbd4fc42a21f1f860a1030e6e();
            }

            // Update skill tab manager.
            if (this.skillTabManager != null)
            {
                this.skillTabManager.aopi();
            }

            // Update particular function button.
            if (this.petSynButton != null)
            {
                this.petSynButton.__n452ba1ddef80246c48be7690();
            }

            // Update character icon
            for (int i = 0; i < petCharacterIcons.Count; i++)
            {
                petCharacterIcons[i].__n452ba1ddef80246c48be7690();
            }
        }

        /// <summary>
        /// Destroys equipment detail page manager.
        /// </summary>
        public void Destroy()
        {
            // Releases each control and panel and nulls its field, so a second call skips them,
            // then queues the page object for destruction. Unity's Object.Destroy takes effect at
            // the end of the frame, and this method does not clear equipment, currentScanior or
            // the stored context. FuncCallBack, BackCallBack and SwitchToPet therefore keep
            // reading those fields after calling it.
            if (this.backButton != null)
            {
                this.backButton.ahqy();
                this.backButton = null;
            }

            if (this.functionButton != null)
            {
                this.functionButton.ahsd();
                this.functionButton = null;
            }

            if (this.switchPetButton != null)
            {
                this.switchPetButton.aiag();
                this.switchPetButton = null;
            }

            // Uses Unity's object truth test, so a foreground that was already destroyed also
            // counts as absent.
            if (this.whiteForeground)
            {
                UnityEngine.Object.Destroy(this.whiteForeground);
                this.whiteForeground = null;
            }

            if (this.equipmentTitle != null)
            {
                this.equipmentTitle.ajbw();
                this.equipmentTitle = null;
            }

            if (this.propertyPanel != null)
            {
                this.propertyPanel.Dispose();
                this.propertyPanel = null;
            }

            if (this.levelPanel != null)
            {
                this.levelPanel.Dispose();
                this.levelPanel = null;
            }

            // The title, figure, labels, frames, tabs and icons parented to this page go with this
            // object.
            UnityEngine.Object.Destroy(base.gameObject);

            // For example, with destroyCount at 9 the test passes, the counter is reset to 0 and
            // UnloadUnusedAssets starts; with 3 it only becomes 4.
            if (MonoEquipmentDetailPageManager.destroyCount++ > MonoEquipmentDetailPageManager.UNLOAD_RESOURCES_THRESHOLD)
            {
                MonoEquipmentDetailPageManager.destroyCount = 0;
                AsyncOperation operation = Resources.UnloadUnusedAssets();
            }

            if (petSynButton != null)
            {
                petSynButton.ahsd();
            }

            // After the clear, IsPetCharacterShow returns false. The icon objects are children of
            // this page and are removed with it.
            if (petCharacterIcons != null)
            {
                petCharacterIcons.Clear();
            }
        }

        #endregion

        #region Additional Methods Initializers

        /// <summary>
        /// Equipment functions logic.
        /// Responds to a button press after fetching the power up, protect, and equip messages.
        /// </summary>
        public void FuncCallBack()
        {
            // Handler of the function button, so it only runs for codes that InitForScanior gave a
            // button. Every branch except 63 first destroys this page and then opens or
            // initializes the target page. Branch 63 sends a request and leaves the page open.
            switch (currentScanior)
            {
                // Select to equip.
                case 8:
                case 36:
                case 39:
                    {
                        this.Destroy();

                        // The slot item is read after Destroy, which does not affect the edit team
                        // page's static state.
                        EquipmentMetaBase originalEquipment = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();

                        // When the gids match, the shown item already fills the slot, so aaay gets
                        // 0. Otherwise it gets this item's gid. For a slot gid of 15, showing gid
                        // 15 passes 0 and showing gid 16 passes 16.
                        if (originalEquipment.GetGid() == this.equipment.GetGid())
                        {
                            PlayerGeneralLogicV2.aaay(originalEquipment, 0);
                        }
                        else
                        {
                            PlayerGeneralLogicV2.aaay(originalEquipment, this.equipment.GetGid());

                            // If original equipment is a costume, play a voice
                            if (GameObject.FindWithTag("MainMenuTab"))
                            {
                                // The voice needs both a MainMenuTab-tagged object and a replaced
                                // item whose yql() is 2. The matching-gid branch above never plays
                                // it.
                                if (originalEquipment.yql() == 2)
                                {
                                    // Pick one of two voices at random
                                    if (UnityEngine.Random.value < 0.5f)
                                    {
                                        GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(MonoEquipmentDetailPageManager.FROM_VIEW_PVP_FRIEND_EQUIPS_VIEW_DETAIL);
                                    }
                                    else
                                    {
                                        GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(MonoEquipmentDetailPageManager.FROM_VIEW_TASK_PAGE);
                                    }
                                }
                            }
                        }

                        // The edit team page is created if absent and is initialized either way.
                        if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                        {
                            GameObject gameObj
                                = UnityEngine.Object.Instantiate(
                                                            AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEditTeamPageManager"))
                                                            as GameObject;

                            gameObj.name = "EquipmentEditTeamPageManager";
                        }

                        // initType is 1 by default, 2 for code 36 and 3 for the via-map code 39.
                        // These are the same values BackCallBack uses for the edit team view codes
                        // 13, 37 and 38.
                        int initType = 1;

                        if (currentScanior == FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP)
                        {
                            initType = 2;
                        }
                        else if (currentScanior == FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP_VIA_MAP)
                        {
                            initType = 3;
                        }

                        GameObject.Find("EquipmentEditTeamPageManager")
                            .GetComponent<MonoEquipmentEditTeamPageManager>().Init(initType);

                        break;
                    }

                // Select to power up.
                case 2:

                    // Opens the power-up page for this item's gid, with 1 as the second Init
                    // argument.
                    this.Destroy();

                    if (GameObject.Find("EquipmentPowerUpPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentPowerUpPageManager"))
                                                        as GameObject;

                        gameObj.name = "EquipmentPowerUpPageManager";
                    }

                    GameObject.Find("EquipmentPowerUpPageManager")
                        .GetComponent<MonoEquipmentPowerUpPageManager>()
                        .Init(this.equipment.GetGid(), 1);

                    break;

                // Select to evolution up.
                case 3:

                    // The evolve page receives this item's gid, 1 and 0.
                    this.Destroy();

                    if (GameObject.Find("EquipmentEvoUpPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEvoUpPageManager"))
                                                        as GameObject;

                        gameObj.name = "EquipmentEvoUpPageManager";
                    }

                    GameObject.Find("EquipmentEvoUpPageManager")
                        .GetComponent<MonoEquipmentEvoUpPageManager>()
                        .Init(this.equipment.GetGid(), 1, 0);

                    break;

                // Select to protected state.
                case 1:

                    // The packet's first argument is the new state: 0 when IsLock() is true and 1
                    // otherwise, so each press flips the lock.
                    this.Destroy();

                    UpdatePackItemProtectionPacket packet;

                    // Performs the equip protection action based on the state.
                    if (this.equipment.IsLock())
                    {
                        // Unprotect the equip.
                        packet = new UpdatePackItemProtectionPacket(0, this.equipment.GetGid());
                        bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
                    }
                    else
                    {
                        // Protect the equip.
                        packet = new UpdatePackItemProtectionPacket(1, this.equipment.GetGid());
                        bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
                    }

                    // The box page is rebuilt with Init(1) straight after the packet is sent,
                    // without waiting for any reply.
                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                                        as GameObject;
                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>().Init(1);

                    break;

                // Select to break down.
                case 63:
                    {
                        // While either part-compose request is pending, the press does nothing.
                        // Otherwise the decompose info request goes out for this gid and the page
                        // stays open.
                        if (RequestStatusManager.IsRequesting(RequestStatusManager.GET_PART_COMPOSE_REQUEST_ID)
                            || RequestStatusManager.IsRequesting(RequestStatusManager.EXECUTE_PART_COMPOSE_REQUEST_ID))
                        {
                            return;
                        }

                        RequestStatusManager.GetDecomposeInfoWritePacket(equipment.GetGid());
                        break;
                    }
            }
        }

        /// <summary>
        /// Back event logic.
        /// </summary>
        public void BackCallBack()
        {
            // The break-down page cannot be left while a compose request is pending. This check
            // runs before Destroy, so a refused back press leaves the page fully intact.
            if (this.currentScanior == FROM_BREAK_DOWN_LIST
                && (RequestStatusManager.IsRequesting(RequestStatusManager.GET_PART_COMPOSE_REQUEST_ID) || RequestStatusManager.IsRequesting(RequestStatusManager.EXECUTE_PART_COMPOSE_REQUEST_ID)))
            {
                return;
            }

            Destroy();

            // Read only by the FROM_BOX_ONLY_VIEW_DETAIL case: yql() 8 or 9 returns to the box
            // with Init(10), everything else with Init(1).
            bool useFormationUI
                = equipment.yql() == 8 || equipment.yql() == 9;

            // Each case makes sure the caller page exists, creating it from its prefab and naming
            // it so GameObject.Find can locate it, and then initializes it. Some cases call Init
            // whether the page was found or created; others call it only when they had to create
            // the page, so an existing page is left as it was.
            switch (this.currentScanior)
            {
                case 1:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(
                            !useFormationUI
                                ? 1
                                : 10);

                    break;

                // Back from the power-up selection: box Init(2).
                case 2:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(2);

                    break;

                // Back from the evolve selection: box Init(4).
                case 3:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = UnityEngine.Object.Instantiate(
                                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(4);

                    break;

                case FROM_MACHINE_LOW_LEVEL:
                case FROM_MACHINE_MID_LEVEL:
                case FROM_MACHINE_HIGH_LEVEL:
                case FROM_MACHINE_VIP_LEVEL:

                    // The machine page is looked up by tag and initialized only when it had to be
                    // created.
                    if (GameObject.FindWithTag("MachinePageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Machine/MachinePageManager"))
                                        as GameObject;

                        gameObj.name = "MachinePageManager";
                        gameObj.GetComponent<MonoMachinePageManager>().Init();
                    }

                    break;

                // Box Init arguments for the remaining box cases: sell 6, equip 5, inside-infinite
                // equip 8, its via-map form 9, handbook 7, power-up material 3.
                case FROM_SELECT_EQUIP_TO_SELL:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(6);

                    break;

                case FROM_SELECT_EQUIP_TO_EQUIP:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                    as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(5);

                    break;

                case FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(8);

                    break;

                case FROM_INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP_VIA_MAP:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(9);

                    break;

                case FROM_HANDBOOK:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(7);

                    break;

                case FROM_SELECT_POWER_UP_MATERIAL:

                    if (GameObject.Find("EquipmentBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentBoxPageManager";
                    }

                    // The powered-up item is handed over before Init(3) is called.
                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .SetPoweredUpEquipment(this.poweredUpEquipment);

                    GameObject.Find("EquipmentBoxPageManager")
                        .GetComponent<MonoEquipmentBoxPageManager>()
                        .Init(3);

                    break;

                // Init(0, 1): unlike the power-up path in FuncCallBack, no gid is passed here.
                case FROM_POWER_UP_VIEW_DETAIL:

                    if (GameObject.Find("EquipmentPowerUpPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentPowerUpPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentPowerUpPageManager";
                    }

                    GameObject.Find("EquipmentPowerUpPageManager")
                        .GetComponent<MonoEquipmentPowerUpPageManager>().Init(0, 1);

                    break;

                // The evolve page gets the static _sourceEquipmentEvolveIndex of
                // MonoEquipmentEvoUpAniPageManager as its third argument.
                case FROM_EVO_UP_VIEW_DETAIL:

                    if (GameObject.Find("EquipmentEvoUpPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEvoUpPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentEvoUpPageManager";
                    }

                    GameObject.Find("EquipmentEvoUpPageManager")
                        .GetComponent<MonoEquipmentEvoUpPageManager>()
                        .Init(0, 1,
                              MonoEquipmentEvoUpAniPageManager._sourceEquipmentEvolveIndex);

                    break;

                // Edit team view codes 13, 37 and 38 map to Init(1), Init(2) and Init(3).
                case FROM_EDIT_TEAM_VIEW_DETAIL:

                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEditTeamPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentEditTeamPageManager";
                    }

                    GameObject.Find("EquipmentEditTeamPageManager")
                        .GetComponent<MonoEquipmentEditTeamPageManager>().Init(1);

                    break;

                case FROM_INSIDE_INFINITE_EDIT_TEAM_VIEW_DETAIL:

                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEditTeamPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentEditTeamPageManager";
                    }

                    GameObject.Find("EquipmentEditTeamPageManager")
                        .GetComponent<MonoEquipmentEditTeamPageManager>().Init(2);

                    break;

                case FROM_INSIDE_INFINITE_EDIT_TEAM_VIEW_DETAIL_VIA_MAP:

                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentEditTeamPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentEditTeamPageManager";
                    }

                    GameObject.Find("EquipmentEditTeamPageManager")
                        .GetComponent<MonoEquipmentEditTeamPageManager>().Init(3);

                    break;

                // The friend detail cases test for the page with Find by name but fetch it with
                // FindWithTag, so the prefab must carry the FriendDetailPageManager tag. The
                // second Init argument depends on the caller: friend 1, search 2, fight view 3,
                // level end 4, notification 5, community 6, pvp friend 7, pvp community 8, rank
                // via map 9, rank via my community 10, world boss rank 11, inside world rank 12,
                // faction rank 13, deep sea rank 14.
                case FROM_FRIEND_EQUIPS_VIEW_DETAIL:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 1);

                    break;

                case FROM_COMMUNITY_EQUIPS_VIEW_DETAIL:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 6);

                    break;

                case FROM_FRIEND_SEARCH_EQUIPS_VIEW_DETAIL:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 2);

                    break;

                case FROM_NOTIFICATION_EQUIPS_VIEW_DETAIL:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 5);

                    break;

                case FROM_VIEW_FIGHT_EQUIPS_VIEW_DETAIL:

                    // The map page is ensured before the friend page is opened. SetLevel then
                    // forwards the stored level context, which the opener must have supplied.
                    this.EnsureMapPageManager();

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 3);

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .SetLevel(this.currentLevel, this.mode, this.useStaminaSaved, this.levelHardLevel);

                    break;

                // Same order as the fight view case, with 7 as the Init argument.
                case FROM_VIEW_PVP_FRIEND_EQUIPS_VIEW_DETAIL:

                    this.EnsureMapPageManager();
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 7);

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .SetLevel(this.currentLevel, this.mode, this.useStaminaSaved, this.levelHardLevel);

                    break;

                // Same order as the fight view case, with 8 as the Init argument.
                case FROM_VIEW_PVP_COMMUNITY_EQUIPS_VIEW_DETAIL:

                    this.EnsureMapPageManager();
                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 8);

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .SetLevel(this.currentLevel, this.mode, this.useStaminaSaved, this.levelHardLevel);

                    break;

                // The map page is ensured here, but unlike the three cases above no SetLevel call
                // follows.
                case FROM_LEVEL_END_EQUIPS_VIEW_DETAIL:

                    this.EnsureMapPageManager();

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 4);

                    break;

                case FROM_VIEW_TASK_PAGE:

                    // The task menu bar is initialized only when it had to be created.
                    if (GameObject.Find("TaskAchiBoxPageMenuBar") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl()
                                                        .apbh("MenusV2/Other/TaskAchiBoxPageMenuBar"))
                                        as GameObject;

                        gameObj.name = "TaskAchiBoxPageMenuBar";

                        GameObject.Find("TaskAchiBoxPageMenuBar")
                            .GetComponent<MonoTaskAchiBoxPageMenuBar>().Init();
                    }

                    break;

                case FROM_VIP_DETAIL_PAGE:

                    if (GameObject.Find("VIPDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl()
                                                    .apbh("MenusV2/VIP/VIPDetailPageManager"))
                                    as GameObject;

                        gameObj.name = "VIPDetailPageManager";

                        // The VIP page is initialized only when created, with storeScanior and
                        // storeSelectedLevel.
                        GameObject.Find("VIPDetailPageManager")
                            .GetComponent<MonoVIPDetailPageManager>()
                            .Init(this.storeScanior, this.storeSelectedLevel);
                    }

                    break;

                case FROM_STAGE_INFO_DIALOG:

                    this.EnsureMapPageManager();

                    // The stage info dialog is created through NGUIToolsEX.aofq every time, with
                    // no check for an existing one, and is given stageInfoPage and 2.
                    GameObject gameObj2
                        = NGUIToolsEX.aofq("MenusV2/Map/StageInfoDialog");

                    gameObj2.GetComponent<MonoStageInfoDialog>().Init(this.stageInfoPage, 2);

                    break;

                case FROM_LEVEL_BEGIN_DROPS_VIEW_DETAIL:

                    this.EnsureMapPageManager();

                    // The level detail page is built only when none exists. zhk() below 100 picks
                    // the mode prefab; otherwise zhi() 400, zhi() 721 to 723, or any other value
                    // picks one of the other three. For example, zhk() 150 with zhi() 722 picks
                    // the deep sea prefab. All four are named LevelDetailPageManager and fetched
                    // by that tag, so each prefab needs the tag.
                    if (GameObject.Find("LevelDetailPageManager") == null)
                    {
                        string resourcePath;

                        if (currentLevel.zhk() < 100)
                        {
                            resourcePath = "MenusV2/Map/LevelDetailPageManagerForMode";
                        }
                        else if (currentLevel.zhi() == 400)
                        {
                            resourcePath = "MenusV2/Map/InsideWorld/InsideWorldLevelDetailManager";
                        }
                        else if (currentLevel.zhi() == 721
                                || currentLevel.zhi() == 722
                                || currentLevel.zhi() == 723)
                        {
                            resourcePath = "MenusV2/Map/DeepSea/LevelDetailPageManagerForDeepSea";
                        }
                        else
                        {
                            resourcePath = "MenusV2/Map/LevelDetailPageManager";
                        }

                        {
                            GameObject gameObjLevelDetailPageManager
                                = Instantiate(
                                            AssetBundleManager.abl()
                                                            .apbh(
                                                                resourcePath)
                                                            )
                                            as GameObject;

                            gameObjLevelDetailPageManager.name = "LevelDetailPageManager";
                        }

                        // The predicates are checked in order and the first true one wins: aqlb 2,
                        // aqln 2 (3 when zhi() is 400), aqld 4, aqlg 5, aqlh 6, aqlj 7, aqll 8,
                        // aqlr 9, none 1. These values go to MonoLevelDetailPageManager.Init and
                        // are not the numbers EnsureMapPageManager gives MonoMapPageManager for
                        // the same predicates.
                        int initType;

                        if (MapGeneralLogicV2.aqlb())
                        {
                            initType = 2;
                        }
                        else if (MapGeneralLogicV2.aqln())
                        {
                            initType = 2;

                            if (currentLevel.zhi() == 400)
                            {
                                initType = 3;
                            }
                        }
                        else if (MapGeneralLogicV2.aqld())
                        {
                            initType = 4;
                        }
                        else if (MapGeneralLogicV2.aqlg())
                        {
                            initType = 5;
                        }
                        else if (MapGeneralLogicV2.aqlh())
                        {
                            initType = 6;
                        }
                        else if (MapGeneralLogicV2.aqlj())
                        {
                            initType = 7;
                        }
                        else if (MapGeneralLogicV2.aqll())
                        {
                            initType = 8;
                        }
                        else if (MapGeneralLogicV2.aqlr())
                        {
                            initType = 9;
                        }
                        else
                        {
                            initType = 1;
                        }

                        GameObject.FindWithTag("LevelDetailPageManager")
                                .GetComponent<MonoLevelDetailPageManager>()
                                .Init(
                                    initType,
                                    this.currentLevel,
                                    this.mode,
                                    this.useStaminaSaved,
                                    this.levelHardLevel);
                    }
                    break;

                // The level end page is initialized with 2, and only when it had to be created.
                case FROM_LEVEL_END_DROPS_VIEW_DETAIL:

                    this.EnsureMapPageManager();

                    if (GameObject.Find("LevelEndPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Map/LevelEndPageManager"))
                                        as GameObject;

                        gameObj.name = "LevelEndPageManager";

                        GameObject.FindWithTag("LevelEndPageManager")
                            .GetComponent<MonoLevelEndPageManager>()
                            .Init(2);
                    }

                    break;

                // Community rank cases: via map uses 9, via my community uses 10.
                case FROM_VIEW_COMMUNITY_RANK_BOX_PAGE_VIA_MAP:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 9);

                    break;

                case FROM_VIEW_COMMUNITY_RANK_BOX_PAGE_VIA_MY_COMMUNITY:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 10);

                    break;

                // The world boss level page is initialized with currentLevel, and only when
                // created.
                case FROM_WORLDBOSS_LEVEL_BEGIN:

                    this.EnsureMapPageManager();

                    if (GameObject.Find("WorldBossLevelDetailManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Map/WorldBoss/WorldBossLevelDetailManager"))
                                        as GameObject;

                        gameObj.name = "WorldBossLevelDetailManager";

                        GameObject.Find("WorldBossLevelDetailManager")
                            .GetComponent<MonoWorldBossLevelDetailManager>().InitForWorldBossLevelDetail(this.currentLevel);
                    }

                    break;

                case FROM_WORLDBOSS_RANK:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 11);

                    break;

                // Exchange page cases always call Init: world boss uses 1, inside world 0, haunted
                // house 2, each with null as the second argument.
                case FROM_WORLDOBSS_EXCHANGE:

                    if (GameObject.Find("ExchangePageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Other/ExchangePageManager"))
                                        as GameObject;

                        gameObj.name = "ExchangePageManager";
                    }

                    GameObject.Find("ExchangePageManager")
                        .GetComponent<MonoExchangePageManager>().Init(
                                                                    1,
                                                                    null);

                    break;

                case FROM_MAP_MINIGAME_RESULT:

                    // Only the map page is ensured; nothing else is opened.
                    this.EnsureMapPageManager();

                    break;

                case FROM_INSIDEWORLD_EXCHANGE:

                    if (GameObject.Find("ExchangePageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Other/ExchangePageManager"))
                                        as GameObject;

                        gameObj.name = "ExchangePageManager";
                    }

                    GameObject.Find("ExchangePageManager")
                        .GetComponent<MonoExchangePageManager>().Init(
                                                                    0,
                                                                    null);

                    break;

                case FROM_HAUNTED_HOUSE_EXCHANGE:

                    if (GameObject.Find("ExchangePageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Other/ExchangePageManager"))
                                        as GameObject;

                        gameObj.name = "ExchangePageManager";
                    }

                    GameObject.Find("ExchangePageManager")
                        .GetComponent<MonoExchangePageManager>().Init(
                                                                    2,
                                                                    null);

                    break;

                case FROM_INSIDEWORLD_RANKREWARD:

                    // Only the menu bar prefab is created, with no Init call. The faction battle,
                    // world boss reward, deep sea reward and old player return cases below work
                    // the same way.
                    if (GameObject.Find("InsideWorldMenuBar") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Map/InsideWorld/InsideWorldMenuBar"))
                                        as GameObject;

                        gameObj.name = "InsideWorldMenuBar";
                    }

                    break;

                case FROM_INSIDEWORLD_RANK:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 12);

                    break;

                case FROM_PET_CHIP_DETAIL_PAGE:

                    {
                        // Rather than searching for an existing page, a new detail page is always
                        // created for the stored chip and its scanior. The context setters are
                        // replayed afterwards so the chip page can still go back later. Init does
                        // not read them, so calling them after Init is enough. petChipDisplayNum
                        // is not copied over.
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentDetailPageManager"))
                                        as GameObject;

                        gameObj.name = "EquipmentDetailPageManager";
                        gameObj.GetComponent<MonoEquipmentDetailPageManager>().Init(
                                                                    this.petChipPageEquipment,
                                                                    this.petChipPageScanior);

                        gameObj.GetComponent<MonoEquipmentDetailPageManager>().SetPoweredUpEquipment(
                                                                        this.poweredUpEquipment);

                        gameObj.GetComponent<MonoEquipmentDetailPageManager>().SetLevel(
                                                                             this.currentLevel,
                                                                             this.mode,
                                                                             this.useStaminaSaved,
                                                                             this.levelHardLevel);

                        gameObj.GetComponent<MonoEquipmentDetailPageManager>().SetStoreScanior(
                                                                            this.storeScanior,
                                                                            this.storeSelectedLevel);

                        gameObj.GetComponent<MonoEquipmentDetailPageManager>().SetPetExplorerInfo(
                                                                            this.petExplorerItem,
                                                                            this.petMIDs,
                                                                            this.setLeft);
                    }

                    break;

                case FROM_INSIDEWORLD_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                        as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    // Status panel cases always call Init before the panel loader: inside world 3,
                    // run 4, faction battle 5, deep sea 7, world boss 2, carnival 9.
                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(3);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .LoadInsideWorldStatusPanel();

                    break;

                case MonoEquipmentDetailPageManager.FROM_RUN_RUN_RUN_REWARD:

                    if (GameObject.Find("RunRunRunRewardBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl()
                                        .apbh("MenusV2/Map/RunRunRun/RunRunRunRewardBoxPageManager"))
                                        as GameObject;

                        gameObj.name = "RunRunRunRewardBoxPageManager";
                    }

                    // The run reward page is initialized with 2 whether it was found or created.
                    GameObject.Find("RunRunRunRewardBoxPageManager")
                        .GetComponent<MonoRunRunRunRewardBoxPageManager>().
                            Init(2);

                    break;

                case FROM_RUN_RUN_RUN_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                    as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(4);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>().LoadRunRunRunStatusPanel();

                    break;

                case FROM_FACTION_BATTLE_REWARD:

                    if (GameObject.Find("FactionBattleMenuBar") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl()
                                                    .apbh("MenusV2/Map/FactionBattle/FactionBattleMenuBar"))
                                        as GameObject;

                        gameObj.name = "FactionBattleMenuBar";
                    }

                    break;

                case FROM_FACTION_BATTLE_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                    as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(5);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>().LoadFactionBattleStatusPanel();

                    break;

                case FROM_DEEP_SEA_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                    as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(7);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>().LoadDeepSeaStatusPanel();

                    break;

                case FROM_FACTION_BATTLE_RANK:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                    as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 13);

                    break;

                case FROM_PET_EXPLORER_DETAIL_PAGE:

                    if (GameObject.FindWithTag("PetExplorerDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetExplorerDetailPageManager"))
                                    as GameObject;

                        gameObj.name = "PetExplorerDetailPageManager";
                    }

                    // initForPetExplorerDetail runs whether the page was found or created, and
                    // receives petExplorerItem and petMIDs.
                    GameObject.FindWithTag("PetExplorerDetailPageManager")
                        .GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(this.petExplorerItem, this.petMIDs);

                    break;

                case FROM_PET_EXPLORER_FINISH_PAGE:

                    if (GameObject.FindWithTag("PetExplorerFinishPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetExplorerFinishPageManager"))
                                    as GameObject;

                        gameObj.name = "PetExplorerFinishPageManager";

                        // The finish page gets Init(true), and only when it had to be created.
                        GameObject.FindWithTag("PetExplorerFinishPageManager")
                            .GetComponent<MonoPetExplorerFinishPageManager>().Init(true);
                    }

                    break;

                case FROM_WORLD_BOSS_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                    as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(2);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>().LoadWorldBossStatusPanel();

                    break;

                case FROM_WORLD_BOSS_REWARD:

                    if (GameObject.FindWithTag("WorldBossRankMenuBar") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/WorldBoss/WorldBossRankMenuBar"))
                                    as GameObject;

                        gameObj.name = "WorldBossRankMenuBar";
                    }

                    break;

                case FROM_DEEP_SEA_REWARD:

                    if (GameObject.FindWithTag("DeepSeaMenuBar") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/DeepSea/DeepSeaMenuBar"))
                                    as GameObject;

                        gameObj.name = "DeepSeaMenuBar";
                    }

                    break;

                case FROM_PET_SELECT_PAGE:

                    if (GameObject.FindWithTag("PetSelectBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetSelectBoxPageManager"))
                                    as GameObject;

                        gameObj.name = "PetSelectBoxPageManager";

                        // The pet select page gets the stored explorer context, and only when it
                        // had to be created.
                        GameObject.FindWithTag("PetSelectBoxPageManager")
                            .GetComponent<MonoPetSelectBoxPageManager>().Init(this.petExplorerItem, this.petMIDs, this.setLeft);
                    }

                    break;

                case FROM_DEEP_SEA_RANK:

                    if (GameObject.Find("FriendDetailPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Friend/FriendDetailPageManager"))
                                    as GameObject;

                        gameObj.name = "FriendDetailPageManager";
                    }

                    GameObject.FindWithTag("FriendDetailPageManager")
                        .GetComponent<MonoFriendDetailPageManager>()
                        .Init(this.friendItem, 14);

                    break;

                case FROM_CARNIVAL_STATUS_PANEL:

                    if (GameObject.FindWithTag("MapPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"))
                                    as GameObject;

                        gameObj.name = "MapPageManager";
                    }

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>()
                        .Init(9);

                    GameObject.FindWithTag("MapPageManager")
                        .GetComponent<MonoMapPageManager>().LoadCarnivalStatusPanel();

                    break;

                case FROM_CARNIVAL_REWARD:

                    if (GameObject.Find("GeneralRewardBoxPageManager") == null)
                    {
                        GameObject gameObj
                            =  Instantiate(
                                            AssetBundleManager.abl().apbh("MenusV2/Map/GeneralRewardBoxPageManager"))
                                            as GameObject;

                        gameObj.name = "GeneralRewardBoxPageManager";
                    }

                    // The general reward page gets 0 and 2 every time.
                    GameObject.Find("GeneralRewardBoxPageManager")
                        .GetComponent<MonoGeneralRewardBoxPageManager>().Init(
                                                                            0,
                                                                            2);

                    break;

                case FORM_PURCHASE_LEVEL_BOX_PAGE:

                    if (GameObject.Find("PurchaseLevelBoxPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Other/PurchaseLevelBoxPageManager"))
                                    as GameObject;

                        gameObj.name = "PurchaseLevelBoxPageManager";
                    }

                    GameObject.Find("PurchaseLevelBoxPageManager")
                        .GetComponent<MonoPurchaseLevelBoxPageManager>().Init();

                    // Init() runs first, then InitPurchasedLevelDetail with zhh() cast to short.
                    // The cast keeps only the low 16 bits, so values above 32767 wrap.
                    GameObject.Find("PurchaseLevelBoxPageManager")
                        .GetComponent<MonoPurchaseLevelBoxPageManager>().InitPurchasedLevelDetail(
                                                                            (short)this.currentLevel.zhh());

                    break;

                case FROM_NORMAL_MARKET:

                    if (GameObject.Find("MarketPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Market/MarketPageManager"))
                                    as GameObject;

                        gameObj.name = "MarketPageManager";

                        // Market cases initialize only on creation: normal (0, 0), senior (0, 1),
                        // break-down list (0, 2).
                        GameObject.Find("MarketPageManager")
                            .GetComponent<MonoMarketPageManager>().Init(0, 0);
                    }

                    break;

                case FROM_SENIOR_MARKET:

                    if (GameObject.Find("MarketPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                    AssetBundleManager.abl().apbh("MenusV2/Market/MarketPageManager"))
                                    as GameObject;

                        gameObj.name = "MarketPageManager";

                        GameObject.Find("MarketPageManager")
                            .GetComponent<MonoMarketPageManager>().Init(0, 1);
                    }

                    break;

                case FROM_BREAK_DOWN_LIST:
                    {
                        if (RequestStatusManager.IsRequesting(RequestStatusManager.GET_PART_COMPOSE_REQUEST_ID)
                            || RequestStatusManager.IsRequesting(RequestStatusManager.EXECUTE_PART_COMPOSE_REQUEST_ID))
                        {
                            return;
                        }

                        if (GameObject.Find("MarketPageManager") == null)
                        {
                            GameObject gameObj
                                = Instantiate(
                                        AssetBundleManager.abl().apbh("MenusV2/Market/MarketPageManager"))
                                        as GameObject;

                            gameObj.name = "MarketPageManager";

                            GameObject.Find("MarketPageManager")
                                .GetComponent<MonoMarketPageManager>().Init(0, 2);
                        }

                        break;
                    }

                case FROM_OLD_PLAYER_RETURN_PAGE:

                    if (GameObject.Find("OldPlayerReturnPageManager") == null)
                    {
                        GameObject gameObj
                            = Instantiate(
                                AssetBundleManager.abl().apbh("MenusV2/Other/OldPlayerReturn/OldPlayerReturnPageManager"))
                                as GameObject;
                        gameObj.name = "OldPlayerReturnPageManager";
                    }

                    break;

                default:
                    // For example, a currentScanior of 99 throws with the message "Unknown
                    // scanior: 99".
                    throw new MoleExceptions.InvalidStateException(
                        "Unknown scanior: " + currentScanior);
            }
        }

        /// <summary>
        /// Creates the long function button below the figure.
        /// </summary>
        private void CreateFunctionButton()
        {
            // Needs a child named "Figure" on this page; Transform.Find returns null without one,
            // and reading its position then throws. The figure's x goes to aopq, -255 to aopr and
            // 150 to aops, and the button gets FuncCallBack as its handler. A second call would
            // replace the field while the first button object stays in the scene.
            Transform functionButton = ((GameObject)Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralLongFunctionButton"))).transform;
            functionButton.name = "FunctionButton";
            TransformExtension.aopq(functionButton, this.transform.Find("Figure").position.x);
            TransformExtension.aopr(functionButton, -255f);
            TransformExtension.aops(functionButton, 150f);
            // The tag is set on the new object so other code can find the button with FindWithTag.
            functionButton.tag = "GeneralLongFunctionButton";

            this.functionButton = new GeneralLongFunctionButton(functionButton, FuncCallBack);
        }

        /// <summary>
        /// Creates up to two skill frames for the equipment.
        /// </summary>
        private void CreateSkillFrames(EquipmentMetaBase equipBase)
        {
            // At most two frames are shown, even when GetPropCount() reports more skills.
            int skillCount = equipBase.GetPropCount();

            // The loop stops at index 2 whatever GetPropCount() returns. A skill with an empty
            // title is skipped but keeps its index, so titles "" and "A" give one frame, placed in
            // the second slot, 125 units lower.
            for (int i = 0; i < skillCount && i < 2; i++)
            {
                string skillTitle = equipBase.GetPropTitle(i);

                if (string.IsNullOrEmpty(skillTitle))
                {
                    continue;
                }

                Transform skillFrame = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/SkillFrameV2")) as GameObject).transform;
                CommonMenuUIData.jkq(skillFrame.Find("TitleText"), skillTitle, CommonMenuUIData.jjs, true);

                string description;

                // Skills with a prop level above zero show a styled description plus the level
                // pips. Other skills show the plain description from GetPropDescription.
                if (equipBase.__n1f18d650d205d71d934c3646(i) > 0)
                {
                    // The level and __nc555eab45d08845ae9f10d45(i) are passed to
                    // SetupSkillFramePropLevels as propLevel and maxLevel.
                    description = equipBase.GetColoredPropDescription(i, equipBase.__n1f18d650d205d71d934c3646(i), CommonMenuUIData.jjp, CommonMenuUIData.jjz);
                    CommonMenuUIData.jkr(skillFrame.Find("DespText"), description);
                    SetupSkillFramePropLevels(skillFrame, equipBase.__n1f18d650d205d71d934c3646(i), equipBase.__nc555eab45d08845ae9f10d45(i));
                }
                else
                {
                    description = equipBase.GetPropDescription(i);
                    CommonMenuUIData.jkq(skillFrame.Find("DespText"), description, CommonMenuUIData.jjp, true);
                }

                // Only skills whose element is 1 get the element mark.
                if (equipBase.GetPropElement(i) == 1)
                {
                    // The mark is scaled to 0.9, labeled with ELEMENT_TEXT_ID, and -195 is passed
                    // to aopt.
                    skillFrame.Find("ElementMark").localScale = Vector3.one * 0.9f;
                    CommonMenuUIData.jkq(skillFrame.Find("ElementMark/ElementText"), ELEMENT_TEXT_ID, CommonMenuUIData.jjr, true);
                    TransformExtension.aopt(skillFrame.Find("ElementMark"), -195f);
                }

                // aopq gets GetScreenWidth() / 2 - 265, and aopr gets the title y minus 273 minus
                // 125 per index. For index 0 that is title y - 273, and for index 1 it is title y
                // - 398.
                TransformExtension.aopq(skillFrame, GlobalVars.GetScreenWidth() / 2 - 265);
                TransformExtension.aopr(skillFrame, this.equipmentTitle.GetObject().position.y - 273f - i * 125);
                TransformExtension.aops(skillFrame, 150f);
                skillFrame.parent = this.transform;
            }
        }

        /// <summary>
        /// Creates the skill tabs of a pet.
        /// </summary>
        private void CreateSkillTabs(EquipmentMetaBase equipBase)
        {
            // Builds one SkillTab per GetPropCount() entry, all sharing skillTabManager. firstTab
            // starts at skillCount as a "none found" marker and ends as the lowest index whose
            // IsSkillActivated() is true, or 0 when none is. For example, three skills with only
            // index 2 activated give 2.
            int skillCount = equipBase.GetPropCount();
            this.skillTabManager = new TabManagerBase(skillCount);
            // The prefab is expected to hold "Skill1" to "SkillN" children, each with "TabUp" and
            // "TabDown", for N = GetPropCount(). Fewer children would pass null transforms to the tabs.
            SingleTabBase[] tabs = new SingleTabBase[skillCount];

            // The tab root is parented before it is positioned, so the local position is relative
            // to this page.
            Transform tabRoot = (Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/SkillTabManger")) as GameObject).transform;
            tabRoot.parent = this.transform;
            tabRoot.localPosition = new Vector3(GlobalVars.GetScreenWidth() / 2 - 264, this.equipmentTitle.GetObject().position.y - 348f, 150f);

            int firstTab = skillCount;

            for (int i = 0; i < skillCount; i++)
            {
                tabs[i] = new SkillTab(
                    equipBase,
                    tabRoot.Find("Skill" + (i + 1) + "/TabUp"),
                    tabRoot.Find("Skill" + (i + 1) + "/TabDown"),
                    i,
                    this.skillTabManager);

                if ((tabs[i] as SkillTab).IsSkillActivated() && i < firstTab)
                {
                    firstTab = i;
                }
            }

            // The tabs are registered first, then the chosen index is passed to aopi.
            this.skillTabManager.aopi(tabs);
            this.skillTabManager.aopi(firstTab != skillCount ? firstTab : 0);
        }

        /// <summary>
        /// Opens the detail page of the pet a pet chip belongs to.
        /// </summary>
        private void SwitchToPet()
        {
            // Only yql() 9 items continue. The PetChipMeta cast also guards against a type 9 item
            // of another class.
            if (this.equipment.yql() != 9)
            {
                return;
            }

            PetChipMeta petChip = this.equipment as PetChipMeta;
            if (petChip != null)
            {
                int equipedPetID = petChip.yru();
                // When yru() returns 1, a single-button dialog with texts 10470 and 14292 is shown
                // unless one is already open, and the page stays as it is.
                if (equipedPetID == 1)
                {
                    if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                    {
                        GameObject go = (GameObject)Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog"));
                        go.name = "GeneralSingleButtonDialog";
                        go.GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 14292, null);
                    }
                    return;
                }
                else
                {
                    // A level-1 meta is built only to read GetMaxLevel() for this pet. The pet page then
                    // opens at that level as a non-owned item, because the uid is 0.
                    EquipmentMetaBase petMeta = EquipmentMetaBase.yql(equipedPetID, 1, 0, null, null, 0, 0, null, 0, 0, 0);
                    // The new page is initialized with FROM_PET_CHIP_DETAIL_PAGE and given this
                    // chip and scanior through SetPetChipPageInfo, so its back button rebuilds
                    // this chip page. Because the uid passed is 0, the pet is shown as not owned
                    // and gets no sync controls. The rest of the context is copied before this
                    // page destroys itself.
                    GameObject equipmentDetailPageManager = Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
                    equipmentDetailPageManager.name = "EquipmentDetailPageManager";
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().Init(equipedPetID, petMeta.GetMaxLevel(), 0, MonoEquipmentDetailPageManager.FROM_PET_CHIP_DETAIL_PAGE);
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().SetPetChipPageInfo(this.equipment, this.currentScanior);
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().SetPoweredUpEquipment(this.poweredUpEquipment);
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().SetLevel(this.currentLevel, this.mode, this.useStaminaSaved, this.levelHardLevel);
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().SetStoreScanior(this.storeScanior, this.storeSelectedLevel);
                    equipmentDetailPageManager.GetComponent<MonoEquipmentDetailPageManager>().SetPetExplorerInfo(this.petExplorerItem, this.petMIDs, this.setLeft);
                    Destroy();
                }
            }
        }

        /// <summary>
        /// Gets the localized name of a weapon type.
        /// </summary>
        /// <returns>The weapon type name.</returns>
        /// <param name="a">The index into the weapon type table.</param>
        private string GetWeaponTypeName(int a)
        {
            // a is used directly as the index into aapb. Init passes GetId(), so the item's id
            // must be a valid key or index there.
            return EquipmentGeneralLogicData.GetFilterKeyname(WeaponGeneralLogicV2.aapb[a]);
        }

        #endregion

        #region Additional Mutators

        /// <summary>
        /// Setup the skill frame property levels.
        /// </summary>
        /// <param name="skillFrame">Skill frame.</param>
        /// <param name="propLevel">Property level.</param>
        /// <param name="maxLevel">Max level.</param>
        public static void SetupSkillFramePropLevels(UnityEngine.Transform skillFrame, int propLevel, int maxLevel)
        {
            // Sets the slots named "1" to "10" under PropLevels in three bands. A slot above
            // maxLevel is hidden. The top propLevel slots at or below maxLevel show
            // EquipmentPropBlue. The remaining slots show EquipmentPropGreyBk. EquipmentPropBright
            // is always scaled to zero. With maxLevel 5 and propLevel 2, slots 6 to 10 are hidden,
            // 4 and 5 are blue and 1 to 3 are grey.
            UnityEngine.Transform propLevelTransform = skillFrame.Find("PropLevels");

            for (int i = 1; i <= 10; i++)
            {
                // string.Empty + i gives the child name, for example "3". A missing child makes
                // Find return null and the next access throw.
                UnityEngine.Transform prop = propLevelTransform.Find(string.Empty + i);

                if (i > maxLevel)
                {
                    prop.localScale = UnityEngine.Vector3.zero;
                    prop.Find("EquipmentPropBlue").localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropGreyBk").localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropBright").localScale = UnityEngine.Vector3.zero;
                }
                else if (i > maxLevel - propLevel)
                {
                    // Reached when i > maxLevel - propLevel. With propLevel at or above maxLevel
                    // this holds for every shown slot, so all of them are blue; with propLevel 0
                    // it never holds, so all of them are grey.
                    prop.localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropBlue").localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropGreyBk").localScale = UnityEngine.Vector3.zero;
                    prop.Find("EquipmentPropBright").localScale = UnityEngine.Vector3.zero;
                }
                else
                {
                    prop.localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropBlue").localScale = UnityEngine.Vector3.zero;
                    prop.Find("EquipmentPropGreyBk").localScale = UnityEngine.Vector3.one;
                    prop.Find("EquipmentPropBright").localScale = UnityEngine.Vector3.zero;
                }
            }
        }

        /// <summary>
        /// Set level to its respective fields.
        /// </summary>
        /// <param name="level">Level.</param>
        /// <param name="mode">Mode.</param>
        /// <param name="useStaminaSaved">If set to <c>true</c> use stamina saved.</param>
        /// <param name="hardLevel">Hard level.</param>
        public void SetLevel(LevelMetaDataV2 level, int mode, bool useStaminaSaved, byte hardLevel)
        {
            // Only stores the values. Init never reads them; BackCallBack does, and SwitchToPet
            // and the pet chip back path copy them into the pages they create, so the call may
            // come before or after Init.
            this.currentLevel = level;
            this.mode = mode;
            this.useStaminaSaved = useStaminaSaved;
            this.levelHardLevel = hardLevel;
        }

        /// <summary>
        /// Sets store scanior and selected level.
        /// </summary>
        /// <param name="scanior">Scanior.</param>
        /// <param name="selectedLevel">Selected level.</param>
        public void SetStoreScanior(int scanior, int selectedLevel)
        {
            // Read by the FROM_VIP_DETAIL_PAGE back path and copied into detail pages spawned from
            // this one.
            this.storeScanior = scanior;
            this.storeSelectedLevel = selectedLevel;
        }

        /// <summary>
        /// Sets pet explorer info.
        /// </summary>
        /// <param name="petExplorerItem">Pet explorer item.</param>
        /// <param name="petMIDs">Pet m Ids.</param>
        /// <param name="setLeft">If set to <c>true</c> set left.</param>
        public void SetPetExplorerInfo(PetExplorerItem petExplorerItem, int[] petMIDs, bool setLeft = true)
        {
            // setLeft is true when the caller omits it.
            this.petExplorerItem = petExplorerItem;
            this.petMIDs = petMIDs;
            this.setLeft = setLeft;
        }

        /// <summary>
        /// Creates and initializes the map page only when no MapPageManager-tagged object exists;
        /// an existing page is left untouched. The predicates are tried in order and the first true
        /// one picks the Init value: aqlb 2, aqln 3, aqld 4, aqlg 6, aqlh 5, aqlj 7, aqlr 9, aqll
        /// 8, otherwise 1. The new object is fetched by tag after it is named, so the prefab must
        /// carry the MapPageManager tag.
        /// </summary>
        private void EnsureMapPageManager()
        {
            if (GameObject.FindWithTag("MapPageManager") == null)
            {
                GameObject gameObj
                = Instantiate(
                    AssetBundleManager.abl()
                                        .apbh("MenusV2/Map/MapPageManager"))
                    as GameObject;

                gameObj.name = "MapPageManager";

                if (MapGeneralLogicV2.aqlb())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(2);
                }
                else if (MapGeneralLogicV2.aqln())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(3);
                }
                else if (MapGeneralLogicV2.aqld())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(4);
                }
                else if (MapGeneralLogicV2.aqlg())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(6);
                }
                else if (MapGeneralLogicV2.aqlh())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(5);
                }
                else if (MapGeneralLogicV2.aqlj())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(7);
                }
                else if (MapGeneralLogicV2.aqlr())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(9);
                }
                else if (MapGeneralLogicV2.aqll())
                {
                    GameObject.FindWithTag("MapPageManager")
                               .GetComponent<MonoMapPageManager>().
                                 Init(8);
                }
                else
                {
                    GameObject.FindWithTag("MapPageManager")
                                .GetComponent<MonoMapPageManager>().
                                Init(1);
                }
            }
        }

        /// <summary>
        /// Sets the pet chip page info.
        /// </summary>
        /// <param name="equipBase">Equip base.</param>
        /// <param name="scanior">Scanior.</param>
        public void SetPetChipPageInfo(EquipmentMetaBase equipBase, int scanior)
        {
            // SwitchToPet calls this on the page it creates. The values are used when that page's
            // back button reaches the FROM_PET_CHIP_DETAIL_PAGE case.
            this.petChipPageEquipment = equipBase;
            this.petChipPageScanior = scanior;
        }

        /// <summary>
        /// Sets the powered up equipment.
        /// </summary>
        /// <param name="equip">Equip.</param>
        public void SetPoweredUpEquipment(EquipmentMetaBase equip)
        {
            // Read by the FROM_SELECT_POWER_UP_MATERIAL back case and copied into detail pages
            // spawned from this one.
            this.poweredUpEquipment = equip;
        }

        /// <summary>
        /// Sets the stage info page.
        /// </summary>
        /// <param name="page">Page.</param>
        public void SetStageInfoPage(int page)
        {
            // Read on the FROM_STAGE_INFO_DIALOG back path.
            this.stageInfoPage = page;
        }

        /// <summary>
        /// Handler of petSynButton, which Init builds only for the viewer's own PetMeta, so the
        /// cast is expected to succeed. For example, level 40 with a GetMaxLevel() of 50 opens the
        /// confirm dialog, while 50 or more opens the notice. The dialog's transform is passed to
        /// aops with -1 in both cases.
        /// </summary>
        public void TryFullPetSyn()
        {
            PetMeta pet = this.equipment as PetMeta;
            GameObject gameObjDialog = null;

            // Below the limit from GetMaxLevel(), a confirm dialog (yes 10006, no 10040) leads to
            // ConfirmFullPetSyn. At or above the limit, only a notice is shown.
            if (pet.GetLevel() < pet.GetMaxLevel())
            {
                gameObjDialog = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
                gameObjDialog.GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470
                    , 70020
                    , 0
                    , 0
                    , 10006
                    , 10040
                    , ConfirmFullPetSyn);
            }
            else
            {
                gameObjDialog = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                gameObjDialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 70021, null);
            }

            TransformExtension.aops(gameObjDialog.transform, -1);
        }

        /// <summary>
        /// Re-reads the pet by gid and stores the fresh object in equipment, so later reads such as
        /// those in TryFullPetSyn and ConfirmFullPetSyn see the updated values. It needs
        /// displayingSelfOne to have a value, which Init guarantees, and homologyTitleText and
        /// synExpBar to be built.
        /// </summary>
        public void RefreshPetSyn()
        {
            if (!displayingSelfOne.Value || equipment.yql() != 8) return;

            PetMeta pet = EquipmentGeneralLogic.GetByIndex(equipment.GetGid()) as PetMeta;
            equipment = pet;

            // The level is wrapped in "#(" and "#)" markers. With level 5 and max 10 the markers
            // are removed, leaving the title, " 5 / 10". With level 12 and max 10, the 12 is
            // wrapped in a color tag whose value comes from jkq(jjz).
            string homologyText = LocalizationGeneralLogicData.wvb(HOMOLOGY_TEXT_ID) + " #(" + pet.GetLevel()
                             + "#) / " + pet.GetMaxLevel();

            if (pet.GetLevel() > pet.GetMaxLevel())
            {
                homologyText = homologyText.Replace("#(", string.Format("<color=#{0}>", CommonMenuUIData.jkq(CommonMenuUIData.jjz)));
                homologyText = homologyText.Replace("#)", "</color>");
            }
            else
            {
                homologyText = homologyText.Replace("#(", string.Empty);
                homologyText = homologyText.Replace("#)", string.Empty);
            }

            // The last argument is false here, while most other jkq and jkr calls in this class
            // pass true.
            CommonMenuUIData.jkr(homologyTitleText, homologyText, CommonMenuUIData.jjp, false);
            // Clamp01 keeps the bar between 0 and 1: a ratio of 1.3 fills it and -0.2 empties it.
            synExpBar.SetExpBarPercent(Mathf.Clamp01(pet.GetSYNRatio()));
        }

        /// <summary>
        /// True once Init has added at least one character icon. It is false for non-pets, for the
        /// five scaniors that skip icons, for an empty attack-type list, and after Destroy.
        /// </summary>
        public bool IsPetCharacterShow()
        {
            return petCharacterIcons.Count != 0;
        }

        /// <summary>
        /// Read in Init's type 9 branch, so it must be set before Init. A value of 0 brings back
        /// the yrs() value.
        /// </summary>
        public void SetDisplayPetChipNum(int chipNum)
        {
            petChipDisplayNum = chipNum;
        }

        /// <summary>
        /// Confirm handler of the dialog from TryFullPetSyn. equipment here is the object
        /// RefreshPetSyn last stored.
        /// </summary>
        private void ConfirmFullPetSyn()
        {
            // The request is sent with the pet's mid from GetId(), not its uid.
            RequestStatusManager.SyncPetFullPetWritePacket(this.equipment.GetId());
        }

        #endregion
    }
}
