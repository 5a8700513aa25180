/*
 * Shows the player's items as a scrolling grid of frames in one of several scenarios: browsing,
 * picking power-up material, picking for sale or for a team slot, the handbook, and break-down.
 * The scenario is the int code given to Init, which must come after Awake has built the scroller
 * and the back button. Init picks the kind codes and whether sort and filter bars appear. Refresh
 * then clears the grid, calls the scenario's builder (which adds frames through
 * AddOneEquipmentFrame) and restores the scroll offset saved for the current filter. Frame taps
 * either toggle a pick and restyle frames in place (material, sale) or call Destroy and open
 * another page. Filters, per-filter scroll offsets, the sale picks and the last selection count
 * are static, so they outlive each page instance and shape the next one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
    public partial class MonoEquipmentBoxPageManager : MonoBehaviour
    {
        /// <summary>
        /// Filters the box can apply. FILTER_TYPE_TO_KIND gives the kind codes each one selects,
        /// and GenerateFilterTab makes one tab, in this declaration order, for each filter that
        /// leaves at least one of the scenario's kinds.
        /// </summary>
        public enum FILTER_TYPE
        {
            ALL_EQUIPMENT_FILTER,
            WEAPON_FILTER,
            COSTUME_FILTER,
            SKILL_FILTER,
            PET_FILTER,
            MATERIAL_FILTER
        }

        /// <summary>
        /// Localization ids passed to CommonMenuUIData.SetText or
        /// LocalizationGeneralLogicData.GetString for the bottom panels, the count footer and the
        /// six sort panel entries.
        /// </summary>
        public const int CONTEXT_TEXT_ID = 10026;
        public const int EXPTITLE_TEXT_ID = 10145;
        public const int COSTS_TEXT_ID = 10760;
        public const int GETS_TEXT_ID = 10761;
        public const int CHOOSE_TEXT_ID = 10045;
        public const int ALREADY_CHOOSE_TEXT_ID = 10766;
        public const int SELL_TEXT_ID = 10036;
        public const int SORT_DEFAULT_TEXT_ID = 10147;
        public const int SORT_UID_TEXT_ID = 10148;
        public const int SORT_RARITY_TEXT_ID = 10149;
        public const int SORT_COST_TEXT_ID = 10150;
        public const int SORT_TYPE_TEXT_ID = 10151;
        public const int SORT_PROTECT_TEXT_ID = 10399;
        public const int SORT_STAR_TEXT_ID = 10624;

        public const int DIRECTLY_VIEW_BOX = 1; // 装备系统中的装备盒，直接浏览枪械用
        public const int SELECT_EQUIP_TO_POWER_UP = 2; // 装备系统中的装备盒，选取枪械用于提升用
        public const int SELECT_POWER_UP_MATERIAL = 3; // 装备系统中的装备盒，选取枪械用于强化用

        public const int SELECT_EQUIP_TO_EVO_UP = 4; // 装备系统中的装备盒，选取枪械用于突破用

        public const int SELECT_EQUIP_TO_EQUIP = 5; // 装备系统中的装备盒，选取枪械用于装备用

        public const int SELECT_EQUIP_TO_SELL = 6; // 装备系统中的装备盒，选择装备出售

        public const int VIEW_HANDBOOK = 7; // 装备系统中的装备盒，浏览图鉴

        public const int INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP = 8; // 装备系统中的装备盒，选取枪械用于装备用，且状态是隐藏边境

        public const int INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP = 9; // 装备系统中的装备盒，选取枪械用于装备用，且状态是隐藏边境和无限地图

        public const int DIRECTLY_VIEW_PET_BOX = 10; // 装备系统中的装饰EP仓库，直接浏览

        public const int SELECT_EQUIP_TO_BREAK_DOWN = 11; // 商店拆解

        private const int DESPICT_TEXT_TOP = 5;

        private const int DESPICT_TEXT_BOTTOM = 6;

        private const int DESPICT_TEXT_ROW = 5;

        /// <summary>
        /// AddOneEquipmentFrame uses this as the horizontal step between neighbouring frames on one
        /// grid line; vertical spacing comes from each frame's GetFrameHeight instead.
        /// </summary>
        private const int ONE_ROW_HEIGHT = 160;

        private const int BOTH_HAVE_DESPICT_TEXT_HEIGHT = 30;

        private const int ONLY_ONE_HAVE_DESPICT_TEXT_HEIGHT = 50;

        private const int SETUP_CONTEXT_TEXT_ID = 14941;

        /// <summary>
        /// TOP_RESTRICT, BELOW_RESTRICT and BOTTOM_RESTRICT feed the scroller built in Awake.
        /// BOTTOM_RESTRICT is also the low bottom margin that AdjustActiveAreaOfScroller falls back
        /// to when no bottom panel is up.
        /// </summary>
        public const int TOP_RESTRICT = 230;

        private const int BELOW_RESTRICT = 140;

        private const int BOTTOM_RESTRICT = 20;

        public const float MOVE_RATIO = 1f;

        private const int HORIZONTAL_GAP = 20;

        private const int BOTTOM_EXTRA_ROWS = 5;

        private const int DETAIL_AF = 0;

        /// <summary>
        /// Local position of the warning text that RefreshForBreakDown parents under this object.
        /// </summary>
        private static readonly Vector3 CONTEXT_TEXT_POS = new Vector3(50f, 50f, 200f);

        /// <summary>
        /// Frames per grid line, set once in Awake to 5 or 6. AddOneEquipmentFrame starts a new
        /// line after this many frames and centres each line on it.
        /// </summary>
        private int m_nRow;

        /// <summary>
        /// Scenario code from Init, one of the int constants above. The switches over it throw
        /// InvalidStateException for any code they don't list, so a new scenario needs a case in
        /// each of them.
        /// </summary>
        private int m_nScanior;

        /// <summary>
        /// Vertical offset added to every frame's y in AddOneEquipmentFrame. It stays 0 except in
        /// break-down, where RefreshForBreakDown sets it to GameConfig.DEPICT_HEIGHT before adding
        /// any frame, to leave room for the warning text.
        /// </summary>
        private int m_nDespictTextHeight;

        /// <summary>
        /// Kind codes each filter selects. GetListEquipmentKinds intersects these with the
        /// scenario's own kinds, so a filter whose codes the scenario lacks yields an empty array
        /// and gets no tab.
        /// </summary>
        private static readonly Dictionary<FILTER_TYPE, int[]> FILTER_TYPE_TO_KIND = new Dictionary<FILTER_TYPE, int[]>
        {
            {
                FILTER_TYPE.ALL_EQUIPMENT_FILTER,
                EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_ALL
            },
            {
                FILTER_TYPE.WEAPON_FILTER,
                new int[]
                {
                    1
                }
            },
            {
                FILTER_TYPE.COSTUME_FILTER,
                new int[]
                {
                    2
                }
            },
            {
                FILTER_TYPE.SKILL_FILTER,
                new int[]
                {
                    3
                }
            },
            {
                FILTER_TYPE.PET_FILTER,
                EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_PET
            },
            {
                FILTER_TYPE.MATERIAL_FILTER,
                new int[]
                {
                    4
                }
            }
        };

        /// <summary>
        /// Last chosen filter per scenario. These are static, so the choice survives Destroy and is
        /// reapplied the next time a page in that scenario opens. The equip-to-equip scenarios keep
        /// one per slot kind, chosen in GetCurrentFilterType by the kind of the item being changed.
        /// </summary>
        private static FILTER_TYPE directlyViewBoxFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE directlyViewPetBoxFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToPowerUpFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectPowerUpMaterialFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToEvoUpFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToEquipWeaponFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToEquipCostumeFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToEquipCostumeChipFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToEquipCloneFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToSellFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE viewHandbookFilter = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        private static FILTER_TYPE selectEquipToBreak = FILTER_TYPE.ALL_EQUIPMENT_FILTER;

        /// <summary>
        /// Saved scroll offset per scenario and filter, also static. RecordCurrentTopValue writes
        /// the current offset under the active filter, and SetTopValueToLastTopValue reads it back
        /// after each Refresh, so each filter keeps its own place.
        /// </summary>
        private static Dictionary<FILTER_TYPE, float> directlyViewBoxTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> directlyViewPetBoxTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToPowerUpTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectPowerUpMaterialTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToEvoUpTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToEquipWeaponTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToEquipCostumeTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToEquipCostumeChipTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToEquipCloneTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToSellTopValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> viewHandbookValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        private static Dictionary<FILTER_TYPE, float> selectEquipToBreakValue = MonoEquipmentBoxPageManager.CreateTopRecordTable();

        /// <summary>
        /// Set true by every SetCurrentFilterType call and never cleared in this class. Refresh
        /// uses it to ignore a request for the filter that is already current.
        /// </summary>
        private bool hasFilterChange = false;

        private TabManagerBase m_TopTabManager;

        /// <summary>
        /// Kind codes the scenario shows under the all filter, set by InitBoxPageWithEquipments.
        /// GetListEquipmentKinds narrows it per filter, so it must be set before GenerateFilterTab
        /// or any Refresh reads it.
        /// </summary>
        private int[] m_nEquipmentKind;

        /// <summary>
        /// Root of the filter bar; it exists only when GenerateFilterTab ran. Destroy frees it
        /// together with m_TopTabManager.
        /// </summary>
        private Transform mainEquipmentChoose;

        private VerticalScrollerBaseV2 m_EquipmentVertScroll;

        /// <summary>
        /// Frames in grid order. Its count sets the cell of the next frame in AddOneEquipmentFrame,
        /// and RefreshForMaterial and RefreshForSell walk it to restyle frames without rebuilding
        /// them.
        /// </summary>
        private List<EquipmentFrame> m_EquipFrameList;

        private BackButton m_BackButton;

        private SortButton m_SortBtn;

        /// <summary>
        /// Confirm buttons on the bottom panels. Each is wrapped only when RefreshForMaterial or
        /// RefreshForSell first instantiates its panel, and Update polls them only while they are
        /// non-null.
        /// </summary>
        private GeneralShortFunctionButton m_YesBtn;

        private GeneralShortFunctionButton m_SellBtn;

        /// <summary>
        /// Item being powered up, set through SetPoweredUpEquipment. Init reads it to choose chip
        /// or ordinary material kinds, RefreshSelectPowerUpMaterial checks candidates against it,
        /// and RefreshForMaterial reads its kind whenever any material is picked.
        /// </summary>
        private EquipmentMetaBase poweredUpEquipment;

        /// <summary>
        /// Selection count seen by the last RefreshForMaterial or RefreshForSell; it is static and
        /// shared by both. Comparing it with the new count decides whether the bottom panel slides
        /// in (0 to more) or out (more to 0).
        /// </summary>
        private static int currentSelectedMaterialNums = 0;

        /// <summary>
        /// UIDs picked for sale. Because the set is static, picks outlive this page until
        /// ClearSellList runs; because it is a HashSet, a UID is held at most once and a second tap
        /// removes it.
        /// </summary>
        private static HashSet<int> sellEquipList = new HashSet<int>();

        /// <summary>
        /// Gives every filter an offset of 0, so the indexers in RecordCurrentTopValue and
        /// SetTopValueToLastTopValue always find a key and a first visit starts at the top.
        /// </summary>
        private static Dictionary<FILTER_TYPE, float> CreateTopRecordTable()
        {
            Dictionary<FILTER_TYPE, float> dictionary = new Dictionary<FILTER_TYPE, float>();
            dictionary.Add(FILTER_TYPE.ALL_EQUIPMENT_FILTER, 0f);
            dictionary.Add(FILTER_TYPE.WEAPON_FILTER, 0f);
            dictionary.Add(FILTER_TYPE.COSTUME_FILTER, 0f);
            dictionary.Add(FILTER_TYPE.SKILL_FILTER, 0f);
            dictionary.Add(FILTER_TYPE.PET_FILTER, 0f);
            dictionary.Add(FILTER_TYPE.MATERIAL_FILTER, 0f);
            return dictionary;
        }

        /// <summary>
        /// Sets the grid width, builds the scroller and creates the back button, all of which Init
        /// and the builders rely on. With 3 chips a line holds 6 frames; with 2, or any other
        /// count, it holds 5.
        /// </summary>
        public void Awake()
        {
            if (GlobalVars.GetNumberOfHQtemChips() == 2)
            {
                m_nRow = 5;
            }
            else if (GlobalVars.GetNumberOfHQtemChips() == 3)
            {
                m_nRow = 6;
            }
            else
            {
                // 如果解析度不吻合，那么就采用两个的解析度
                m_nRow = 5;
            }
            // The scroller's bounds come from screen size, the restrict constants, MOVE_RATIO and
            // m_nRow, so m_nRow must already be set above.
            m_EquipmentVertScroll = new VerticalScrollerBaseV2(base.transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, 0, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - BELOW_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_RESTRICT, MOVE_RATIO, TOP_RESTRICT, m_nRow, 200, GlobalVars.GetScreenHeight() + BOTTOM_RESTRICT - BELOW_RESTRICT);

            m_EquipFrameList = new List<EquipmentFrame>();

            // A back button prefab is instantiated for each page. Its transform also anchors the
            // filter bar in GenerateFilterTab.
            GameObject commonBackBtnPrefab = Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/General/BackButton")) as GameObject;
            m_BackButton = new BackButton(commonBackBtnPrefab.transform, BackCallBack);
        }

        /// <summary>
        /// Records the scenario and picks its kind codes, whether filter tabs appear and whether a
        /// sort button is made. Only the direct box, power-up, evolution and handbook scenarios get
        /// filter tabs, and break-down alone has no sort button. Any code not listed throws.
        /// </summary>
        public void Init(int scanior)
        {
            m_nScanior = scanior;
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    // 直接浏览枪械
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_EQUIP, false, true);
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    // 装备系统中的装备盒，选取枪械用于提升用
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_WEAPON, false, true);
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    // 用于突破选择用
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_WEAPON_AND_COSTUME, false, true);
                    break;
                case VIEW_HANDBOOK:
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_ALL, false, true);
                    break;
                case SELECT_EQUIP_TO_SELL:
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_EQUIP, true, true);
                    break;
                case DIRECTLY_VIEW_PET_BOX:
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_PET, true, true);
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    int[] materialKinds;
                    // For the chip case, SetPoweredUpEquipment must have run before Init. With no
                    // item set, or an item that is not a costume chip, the ordinary material kinds
                    // are used.
                    if (poweredUpEquipment != null && poweredUpEquipment.GetEquipmentKind() == EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP)
                    {
                        materialKinds = EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_COSTUMECHIP;
                    }
                    else
                    {
                        materialKinds = EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_MATERIAL;
                    }
                    InitBoxPageWithEquipments(materialKinds, true, true);
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    // Uses only the kind of the slot being changed, so the list holds just items
                    // that fit that slot.
                    InitBoxPageWithEquipments(new int[] { MonoEquipmentEditTeamPageManager.GetEquipmentToChange().GetEquipmentKind() }, true, true);
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    InitBoxPageWithEquipments(EquipmentGeneralLogic.EQUIPMENT_BOX_KINDS_EQUIP, true, false);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Sets the kinds this scenario shows and builds the list. A scenario without filters
        /// always shows all its kinds; the sort button is made only where sorting is offered.
        /// </summary>
        private void InitBoxPageWithEquipments(int[] equipmentKinds, bool withoutFilter, bool withSort)
        {
            m_nEquipmentKind = equipmentKinds;
            // Forcing the all filter also sets hasFilterChange, so a later
            // Refresh(ALL_EQUIPMENT_FILTER) on this page returns at once.
            if (withoutFilter)
            {
                SetCurrentFilterType(FILTER_TYPE.ALL_EQUIPMENT_FILTER);
            }
            if (withSort)
            {
                GenerateTopBar();
            }
            // GenerateFilterTab reads m_nEquipmentKind and the stored filter, so it has to run
            // after both are set and before the first Refresh.
            if (!withoutFilter)
            {
                GenerateFilterTab();
            }
            Refresh();
        }

        /// <summary>
        /// Rebuilds the grid for the scenario. A null filter (first build, re-sorting) always
        /// rebuilds with the stored filter. A non-null one first saves the old filter's scroll
        /// offset and switches filters. Example: viewing WEAPON at offset 300, tapping COSTUME
        /// files 300 under WEAPON, rebuilds, then scrolls to COSTUME's stored value (0 on a first
        /// visit).
        /// </summary>
        public void Refresh(FILTER_TYPE? filterType = null)
        {
            if (filterType != null)
            {
                if (filterType == GetCurrentFilterType()
                     && hasFilterChange)
                {
                    // 如果是一样的Filter且已经refresh过的，那就不在refresh了
                    return;
                }
            }

            if (filterType != null)
            {
                if (filterType != GetCurrentFilterType())
                {
                    // Saving before SetCurrentFilterType matters: RecordCurrentTopValue files the
                    // offset under whichever filter is stored at that moment.
                    RecordCurrentTopValue();
                    SetCurrentFilterType((FILTER_TYPE)filterType);
                }
            }

            // 鑑於frame的改變是特殊的，直接運算後再加
            m_EquipFrameList.Clear();
            // With the list emptied, AddOneEquipmentFrame lays frames out from index 0 again.
            m_EquipmentVertScroll.Reset();

            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    RefreshDirectlyViewBox();
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    RefreshSelectEquipToPowerUp();
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    RefreshSelectEquipToEvoUp();
                    break;
                case VIEW_HANDBOOK:
                    RefreshHandBook();
                    break;
                case SELECT_EQUIP_TO_SELL:
                    RefreshSelectEquipToSell();
                    break;
                case DIRECTLY_VIEW_PET_BOX:
                    RefreshDirectlyViewPetBox();
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    RefreshSelectPowerUpMaterial();
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    RefreshSelectEquipToEquip();
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    RefreshForBreakDown();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }


            // Runs last, after all frames are added. The value the scroller returns is written
            // back as this filter's offset.
            SetTopValueToLastTopValue();
        }

        /// <summary>
        /// 这个函数专门处理素材点选时导致的刷新
        /// </summary>
        public void RefreshForMaterial()
        {
            int i;
            // Restyles each frame in place. A picked material shows as selected and skips the
            // other checks. Otherwise a frame is disabled if equipped, out with a pet explorer,
            // protected, or once the pick count reaches GameConfig.MAX_POWERUP_MATERIAL_NUMBER; if
            // none of these holds, it is enabled and unselected. At the cap every unpicked frame
            // is disabled, but picked ones are not, so they can still be removed.
            for (i = 0; i < m_EquipFrameList.Count; i++)
            {
                if (MonoEquipmentPowerUpPageManager.IsSelectedMaterial(m_EquipFrameList[i].GetEquipment().GetUID()))
                {
                    m_EquipFrameList[i].TurnSelectedSprite();
                    continue;
                }
                if (PlayerGeneralLogicV2.IsEquipedEquipment(m_EquipFrameList[i].GetEquipment().GetUID())
                    || PetExplorerGeneralLogic.IsPetExplorerEquipment(m_EquipFrameList[i].GetEquipment().GetUID())
                    || m_EquipFrameList[i].GetEquipment().IsProtected()
                    || MonoEquipmentPowerUpPageManager.GetMaterialNums() >= GameConfig.MAX_POWERUP_MATERIAL_NUMBER)
                {
                    m_EquipFrameList[i].TurnDisableState();

                    if (PetExplorerGeneralLogic.IsPetExplorerEquipment(m_EquipFrameList[i].GetEquipment().GetUID()))
                    {
                        // Pet-explorer items also lose their main image, matching how the builders
                        // draw them.
                        m_EquipFrameList[i].DeactiveBaseMainImage();
                    }
                }
                else
                {
                    m_EquipFrameList[i].TurnEnableState();
                    m_EquipFrameList[i].ResetSelectStateSelf();
                }
            }

            // Found by name, so repeated calls reuse one panel. On creation its start position
            // depends on the previous count. When that count was 0, the panel sits 150 units below
            // the screen's bottom edge, out of view; otherwise it sits at the edge. The scroller's
            // bottom is set to match.
            GameObject powerUpContent = GameObject.Find("EquipmentBoxPowerUpContent");
            if (powerUpContent == null)
            {
                powerUpContent = Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentBoxPowerUpContent")) as GameObject;
                powerUpContent.name = "EquipmentBoxPowerUpContent";
                if (currentSelectedMaterialNums == 0)
                {
                    powerUpContent.transform.position = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    AdjustActiveAreaOfScroller(false);
                }
                else
                {
                    powerUpContent.transform.position = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    AdjustActiveAreaOfScroller(true);
                }
                // The confirm button closes the page through BackCallBack. It is wrapped only when
                // the panel is created here.
                m_YesBtn = new GeneralShortFunctionButton(powerUpContent.transform.Find("ConfirmBtn"), BackCallBack);
            }


            // Panel texts are rewritten only while something is picked. When the count drops to 0,
            // the old texts stay and the panel slides away.
            if (MonoEquipmentPowerUpPageManager.GetMaterialNums() > 0)
            {
                // 有點與心思選素材時的UI控制
                bool isMoneyEnough = MonoEquipmentPowerUpPageManager.GetCostCoins() <= PlayerGeneralLogicV2.GetMoney();
                bool isPolishChips = poweredUpEquipment.GetEquipmentKind() == EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP;
                CommonMenuUIData.SetText(powerUpContent.transform.Find("CoinNum/CostText"), COSTS_TEXT_ID, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(powerUpContent.transform.Find("CoinNum"), MonoEquipmentPowerUpPageManager.GetCostCoins() + "", (isMoneyEnough ? CommonMenuUIData.CONTENT_ORANGE_COLOR : CommonMenuUIData.CONTENT_RED_COLOR), false);

                // Places the cost label relative to x = the left bound of the coin amount's
                // rendered text minus 10, so it follows the amount's width.
                powerUpContent.transform.Find("CoinNum/CostText").MoveToRightOf(((powerUpContent.transform.Find("CoinNum").GetComponent("TextMesh") as TextMesh).renderer.bounds.min.x - 10f));

                // For a costume chip, text id 0 and an empty string take the place of the exp
                // label and the exp amount.
                CommonMenuUIData.SetText(powerUpContent.transform.Find("GetText"), (isPolishChips ? 0 : GETS_TEXT_ID), CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(powerUpContent.transform.Find("EXPNum"), (isPolishChips ? string.Empty : (MonoEquipmentPowerUpPageManager.GetMaterialExp() + string.Empty)), CommonMenuUIData.CONTENT_ORANGE_COLOR, false);
                CommonMenuUIData.SetText(powerUpContent.transform.Find("EXPText"), (isPolishChips ? 0 : EXPTITLE_TEXT_ID), CommonMenuUIData.CONTENT_WHITE_COLOR, true);

                powerUpContent.transform.Find("GetText").MoveToRightOf(((powerUpContent.transform.Find("EXPNum").GetComponent("TextMesh") as TextMesh).renderer.bounds.min.x - 10f));

                CommonMenuUIData.SetText(powerUpContent.transform.Find("ConfirmBtn/ButtonText"), CHOOSE_TEXT_ID, (isMoneyEnough ? CommonMenuUIData.CONTENT_ORANGE_DISABLE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR), true);

                if (poweredUpEquipment.GetEquipmentKind() == EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP)
                {
                    // 修正磨芯片時因经验没有所产生的位移，保证UI的效果
                    powerUpContent.transform.Find("CoinNum").MoveBy(-50f);
                }

                if (isMoneyEnough)
                {
                    m_YesBtn.SetClickable();
                }
                else
                {
                    m_YesBtn.SetClickDisable();
                }

                // Example: picks go from 0 to 1, so the tween plays forward from 150 below to the
                // edge, and the scroller bottom moves from 20 (BOTTOM_RESTRICT) to 80 above the
                // screen's lower edge.
                if (currentSelectedMaterialNums == 0)
                {
                    // 以前沒有選中素材，現在有東西選中
                    powerUpContent.GetComponent<TweenPosition>().from = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    powerUpContent.GetComponent<TweenPosition>().to = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    powerUpContent.GetComponent<TweenPosition>().PlayForward();
                    AdjustActiveAreaOfScroller(true);
                }
            }
            else
            {
                // 加入這個判斷是為了讓Scroller準確衝量
                if (currentSelectedMaterialNums > 0)
                {
                    // Going from some picks to none, the same from/to pair played in reverse
                    // slides the panel back down, and the scroller gets its low bottom margin
                    // back.
                    powerUpContent.GetComponent<TweenPosition>().from = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    powerUpContent.GetComponent<TweenPosition>().to = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    powerUpContent.GetComponent<TweenPosition>().PlayReverse();
                    AdjustActiveAreaOfScroller(false);
                }
            }
            // Stored for the next call's comparison. RefreshForSell writes the same field, so the
            // two flows share it.
            currentSelectedMaterialNums = MonoEquipmentPowerUpPageManager.GetMaterialNums();
        }

        /// <summary>
        /// Moves the scroller's lower edge to 80 above the screen's bottom while a panel is up, and
        /// to BOTTOM_RESTRICT (20) otherwise. For a screen height of 960 that is -400 or -460.
        /// </summary>
        public void AdjustActiveAreaOfScroller(bool limitBottom)
        {
            int contentHeight = 80;
            int bottomRestrict = limitBottom ? contentHeight : BOTTOM_RESTRICT;
            m_EquipmentVertScroll.SetActiveAreaBottom(-GlobalVars.GetScreenHeight() / 2 + bottomRestrict);
        }


        /// <summary>
        /// 选择出售时所调用的刷新
        /// </summary>
        public void RefreshForSell()
        {
            // Same styling rules as RefreshForMaterial, except that picks come from sellEquipList
            // and the cap is GameConfig.MAX_SELECT_TO_SELL_EQUIPMENT_NUMBER.
            for (int i = 0; i < m_EquipFrameList.Count; i++)
            {
                if (sellEquipList.Contains(m_EquipFrameList[i].GetEquipment().GetUID()))
                {
                    m_EquipFrameList[i].TurnSelectedSprite();
                    continue;
                }
                if (PlayerGeneralLogicV2.IsEquipedEquipment(m_EquipFrameList[i].GetEquipment().GetUID())
                    || PetExplorerGeneralLogic.IsPetExplorerEquipment(m_EquipFrameList[i].GetEquipment().GetUID())
                    || m_EquipFrameList[i].GetEquipment().IsProtected()
                    || sellEquipList.Count >= GameConfig.MAX_SELECT_TO_SELL_EQUIPMENT_NUMBER)
                {
                    m_EquipFrameList[i].TurnDisableState();

                    if (PetExplorerGeneralLogic.IsPetExplorerEquipment(m_EquipFrameList[i].GetEquipment().GetUID()))
                    {
                        m_EquipFrameList[i].DeactiveBaseMainImage();
                    }
                }
                else
                {
                    m_EquipFrameList[i].TurnEnableState();
                    m_EquipFrameList[i].ResetSelectStateSelf();
                }
            }

            // 加上出售相对應的內容
            int nowEquipNum = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetListEquipmentKinds(FILTER_TYPE.ALL_EQUIPMENT_FILTER)).Count;
            // nowEquipNum counts items of every kind in this scenario regardless of the filter,
            // because the footer compares it with the whole box volume.
            GameObject sellContent = GameObject.Find("EquipmentBoxSellContent");
            if (sellContent == null)
            {
                sellContent = Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentBoxSellContent")) as GameObject;
                sellContent.name = "EquipmentBoxSellContent";
                // The start position reads currentSelectedMaterialNums, which
                // RefreshSelectEquipToSell zeroes just before calling here, so a newly made sell
                // panel starts below the screen.
                if (currentSelectedMaterialNums == 0)
                {
                    sellContent.transform.position = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    AdjustActiveAreaOfScroller(false);
                }
                else
                {
                    sellContent.transform.position = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    AdjustActiveAreaOfScroller(true);
                }

                m_SellBtn = new GeneralShortFunctionButton(sellContent.transform.Find("ConfirmBtn"), SellCallBack);
            }

            // The coin total comes from GetTotalSellCoin, and the pick count is shown against the
            // cap.
            if (sellEquipList.Count > 0)
            {
                CommonMenuUIData.SetText(sellContent.transform.Find("GetText"), GETS_TEXT_ID, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("CoinNum"), GetTotalSellCoin() + "", CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                sellContent.transform.Find("GetText").MoveToRightOf(((sellContent.transform.Find("CoinNum").GetComponent("TextMesh") as TextMesh).renderer.bounds.min.x - 10f));

                CommonMenuUIData.SetText(sellContent.transform.Find("PickText"), ALREADY_CHOOSE_TEXT_ID, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("MaxPickNum"), "/ " + GameConfig.MAX_SELECT_TO_SELL_EQUIPMENT_NUMBER, CommonMenuUIData.CONTENT_WHITE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("PickNum"), "" + sellEquipList.Count, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                sellContent.transform.Find("PickText").MoveToRightOf(((sellContent.transform.Find("PickNum").GetComponent("TextMesh") as TextMesh).renderer.bounds.min.x - 10f));

                CommonMenuUIData.SetText(sellContent.transform.Find("VolumeText"), CONTEXT_TEXT_ID, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("VolumeNum"), "/ " + EquipmentGeneralLogic.GetInverntoryBoxEquipmentVolume(), CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                // Shows what the box would hold after the sale. Example: 48 items with 3 picked
                // shows 45 against the volume.
                CommonMenuUIData.SetText(sellContent.transform.Find("ItemNum"), "" + (nowEquipNum - sellEquipList.Count), CommonMenuUIData.CONTENT_WHITE_COLOR, true);
                sellContent.transform.Find("VolumeText").MoveToRightOf(((sellContent.transform.Find("ItemNum").GetComponent("TextMesh") as TextMesh).renderer.bounds.min.x - 10f));

                CommonMenuUIData.SetText(sellContent.transform.Find("ConfirmBtn/ButtonText"), SELL_TEXT_ID, CommonMenuUIData.CONTENT_ORANGE_DISABLE_COLOR, true);

                // Example: opening the sale view while 2 picks remain in the static set: the count
                // was zeroed first, so the panel slides in on this very first call.
                if (currentSelectedMaterialNums == 0)
                {
                    // 以前沒有選中素材，現在有東西選中
                    sellContent.GetComponent<TweenPosition>().from = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    sellContent.GetComponent<TweenPosition>().to = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    sellContent.GetComponent<TweenPosition>().PlayForward();
                    AdjustActiveAreaOfScroller(true);
                }
            }
            else
            {
                // With nothing picked, the amounts reset to 0 and the item count shows the full
                // box.
                CommonMenuUIData.SetText(sellContent.transform.Find("CoinNum"), "0", CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("MaxPickNum"), "/ " + GameConfig.MAX_SELECT_TO_SELL_EQUIPMENT_NUMBER, CommonMenuUIData.CONTENT_WHITE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("PickNum"), "0", CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(sellContent.transform.Find("ItemNum"), "" + nowEquipNum, CommonMenuUIData.CONTENT_ORANGE_COLOR, true);

                // 加入這個判斷是為了讓Scroller準確衝量
                if (currentSelectedMaterialNums > 0)
                {
                    sellContent.GetComponent<TweenPosition>().from = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2 - 150, 150f);
                    sellContent.GetComponent<TweenPosition>().to = new Vector3(0f, -GlobalVars.GetScreenHeight() / 2, 150f);
                    sellContent.GetComponent<TweenPosition>().PlayReverse();
                    AdjustActiveAreaOfScroller(false);
                }
            }
            // Kept for the next call's tween decision. It is the same static field the material
            // flow uses.
            currentSelectedMaterialNums = sellEquipList.Count;
        }


        /// <summary>
        /// Kinds for the stored filter. Every builder passes them to
        /// GetAllNeedEquipmentMetasBoxedByKinds.
        /// </summary>
        private int[] GetEquipmentKinds()
        {
            return GetListEquipmentKinds(GetCurrentFilterType());
        }

        /// <summary>
        /// The all filter returns the scenario's own array. Any other filter keeps those of its
        /// codes that the scenario lists, in the filter's order. Example: with scenario kinds {1,
        /// 2, 4}, WEAPON_FILTER ({1}) gives {1} and SKILL_FILTER ({3}) gives an empty array.
        /// </summary>
        private int[] GetListEquipmentKinds(FILTER_TYPE filter)
        {
            if (FILTER_TYPE.ALL_EQUIPMENT_FILTER == filter)
                return m_nEquipmentKind;
            int[] intendedKinds = FILTER_TYPE_TO_KIND[filter];
            List<int> filteredList = new List<int>();
            foreach (int kind in intendedKinds)
            {
                foreach (int eqKind in m_nEquipmentKind)
                {
                    if (kind == eqKind)
                    {
                        filteredList.Add(kind);
                        // Stopping at the first match adds each filter code at most once, even if
                        // the scenario lists it twice.
                        break;
                    }
                }
            }
            return filteredList.ToArray();
        }

        /// <summary>
        /// Reads the static filter for the current scenario. SetCurrentFilterType,
        /// RecordCurrentTopValue and SetTopValueToLastTopValue branch the same way, so a new
        /// scenario or slot kind needs a case in all four, or they throw InvalidStateException.
        /// </summary>
        private FILTER_TYPE GetCurrentFilterType()
        {
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    return directlyViewBoxFilter;
                case DIRECTLY_VIEW_PET_BOX:
                    return directlyViewPetBoxFilter;
                case SELECT_EQUIP_TO_POWER_UP:
                    return selectEquipToPowerUpFilter;
                case SELECT_POWER_UP_MATERIAL:
                    return selectPowerUpMaterialFilter;
                case SELECT_EQUIP_TO_EVO_UP:
                    return selectEquipToEvoUpFilter;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    {
                        // The team page is asked for the item being changed on every call, so that
                        // item's kind decides which record is used.
                        EquipmentMetaBase script = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();
                        switch (script.GetEquipmentKind())
                        {
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_WEAPON:
                                return selectEquipToEquipWeaponFilter;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME:
                                return selectEquipToEquipCostumeFilter;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_SKILL:
                                return selectEquipToEquipCostumeChipFilter;
                            case 8: // the pet slot (item type 8) keeps the costume chips' record, which no slot opens
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP:
                                return selectEquipToEquipCloneFilter;
                            default:
                                throw new MoleExceptions.InvalidStateException();
                        }
                    }
                case VIEW_HANDBOOK:
                    return viewHandbookFilter;
                case SELECT_EQUIP_TO_SELL:
                    return selectEquipToSellFilter;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    return selectEquipToBreak;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Writes the filter into the scenario's static slot and marks hasFilterChange. Nothing is
        /// rebuilt here; callers follow up with Refresh.
        /// </summary>
        private void SetCurrentFilterType(FILTER_TYPE filterType)
        {
            hasFilterChange = true;
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    directlyViewBoxFilter = filterType;
                    break;
                case DIRECTLY_VIEW_PET_BOX:
                    directlyViewPetBoxFilter = filterType;
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    selectEquipToPowerUpFilter = filterType;
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    selectPowerUpMaterialFilter = filterType;
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    selectEquipToEvoUpFilter = filterType;
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    {
                        EquipmentMetaBase script = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();
                        switch (script.GetEquipmentKind())
                        {
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_WEAPON:
                                selectEquipToEquipWeaponFilter = filterType;
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME:
                                selectEquipToEquipCostumeFilter = filterType;
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_SKILL:
                                selectEquipToEquipCostumeChipFilter = filterType;
                                break;
                            case 8: // the pet slot
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP:
                                selectEquipToEquipCloneFilter = filterType;
                                break;
                            default:
                                throw new MoleExceptions.InvalidStateException();
                        }
                    }
                    break;
                case VIEW_HANDBOOK:
                    viewHandbookFilter = filterType;
                    break;
                case SELECT_EQUIP_TO_SELL:
                    selectEquipToSellFilter = filterType;
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    selectEquipToBreak = filterType;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Reuses an object named SortButton if one exists, otherwise loads one, and wraps it with
        /// SortCallBack. Update polls m_SortBtn only when this has run.
        /// </summary>
        private void GenerateTopBar()
        {
            GameObject sortButton = GameObject.Find("SortButton");
            if (sortButton == null)
            {
                sortButton = Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/General/SortButton")) as GameObject;
                sortButton.name = "SortButton";
            }
            m_SortBtn = new SortButton(sortButton.transform, SortCallBack);
        }

        /// <summary>
        /// The filter bar, built as the market builds its own: one tab a filter that shows some of
        /// this scenario's kinds (all first), on the bar's children "Filter1", "Filter2" ...; a tap
        /// refreshes the box with its filter. The current filter's tab starts open.
        /// </summary>
        private void GenerateFilterTab()
        {
            mainEquipmentChoose = (Instantiate(AssetBundleManager.GetInstance().LoadResourceSync("MenusV2/Equipment/EquipFilterTabManager")) as GameObject).transform;
            // Anchored to the back button's position, so the bar follows wherever that button
            // sits.
            mainEquipmentChoose.position = m_BackButton.GetTransform().position + new Vector3(520, -148, -150);
            List<FILTER_TYPE> filters = new List<FILTER_TYPE>();
            // Enum order sets tab order. Filters that leave no kinds get no tab, so a tab's index
            // need not equal its enum value.
            foreach (FILTER_TYPE filter in Enum.GetValues(typeof(FILTER_TYPE)))
            {
                if (GetListEquipmentKinds(filter).Length > 0)
                {
                    filters.Add(filter);
                }
            }
            m_TopTabManager = new TabManagerBase(filters.Count);
            SingleTabBase[] singleTabs = new SingleTabBase[filters.Count];
            for (int i = 0; i < filters.Count; i++)
            {
                // The child path is built from i while constructing, so each tab takes its own
                // Filter(i+1) objects. The lambda passes the filter the tab reports to Refresh.
                singleTabs[i] = new EquipFilterTab(filters[i], filter => Refresh(filter), mainEquipmentChoose.Find("Filter" + (i + 1) + "/TabUp"), mainEquipmentChoose.Find("Filter" + (i + 1) + "/TabDown"), i, m_TopTabManager);
            }
            m_TopTabManager.InitSingleTabArray(singleTabs);
            // IndexOf gives -1 when the stored filter has no tab here. Mathf.Max turns that into
            // 0, so the first tab opens.
            m_TopTabManager.SwitchTag(Mathf.Max(0, filters.IndexOf(GetCurrentFilterType())));
        }

        /// <summary>
        /// Adds a frame per listed item, then blank frames up to the box volume, then writes the
        /// count footer. Item frames open the detail page through ViewEquipmentByUIDCallBack.
        /// </summary>
        private void RefreshDirectlyViewBox()
        {
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                EquipmentMetaBase thisEquip = needEquipments[i];
                if (null == thisEquip)
                    continue;
                EquipmentFrame frame = new EquipmentFrame(ViewEquipmentByUIDCallBack, thisEquip.GetUID(), null);
                AddOneEquipmentFrame(frame);
            }

            // Blank frames take keys 0, -1, -2 … and have no tap callback. Example: volume 100
            // with 93 listed items adds 7 blanks keyed 0 to -6; at or over the volume, none are
            // added. The count used is the filtered list, so under a filter the grid still fills
            // to the full volume.
            for (int i = 0; i < EquipmentGeneralLogic.GetInverntoryBoxEquipmentVolume() - needEquipments.Count; i++)
            {
                EquipmentFrame frame = new EquipmentFrame(null, 0 - i, null);
                AddOneEquipmentFrame(frame);
            }


            // The footer is found by name and created once at the screen's lower right; Destroy
            // removes it.
            GameObject despictText = GameObject.Find("EquipmentBoxContent");
            if (despictText == null)
            {
                despictText = Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentBoxContent")) as GameObject;
                despictText.name = "EquipmentBoxContent";
                despictText.transform.position = new Vector3(GlobalVars.GetScreenWidth() / 2, -GlobalVars.GetScreenHeight() / 2, 150f);
            }

            int nowEquipNum = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetListEquipmentKinds(FILTER_TYPE.ALL_EQUIPMENT_FILTER)).Count;
            // The warning colour appears only when the count of all kinds exceeds the volume; a
            // count equal to the volume keeps the normal colour.
            Color fontColor = nowEquipNum <= EquipmentGeneralLogic.GetInverntoryBoxEquipmentVolume() ? CommonMenuUIData.CONTENT_ORANGE_COLOR : CommonMenuUIData.CONTENT_WARNING_COLOR;
            CommonMenuUIData.SetText(despictText.transform.Find("DespText"), LocalizationGeneralLogicData.GetString(CONTEXT_TEXT_ID) + " " + nowEquipNum + " / " + EquipmentGeneralLogic.GetInverntoryBoxEquipmentVolume(), fontColor, true);
        }

        /// <summary>
        /// Runs CheckCombinePet first, which may open the combine animation page, then lists the
        /// pet box.
        /// </summary>
        private void RefreshDirectlyViewPetBox()
        {
            CheckCombinePet();

            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                EquipmentMetaBase thisEquip = needEquipments[i];
                if (null == thisEquip)
                    continue;

                EquipmentFrame frame;
                if (thisEquip.GetEquipmentKind() == EquipmentGeneralLogic.EQUIPMENT_KIND_PET)
                {
                    // A pet for which IsPetOld holds passes 0 as the last argument. Any other pet
                    // passes its GetPetLevel and is shown disabled with the used sprite. The cast
                    // expects every pet-kind meta to be a PetChipMeta.
                    bool isBreak = PetGeneralLogic.IsPetOld(thisEquip.GetEquipmentMID());
                    int combineFromUID = isBreak ? 0 : (thisEquip as PetChipMeta).GetPetLevel();
                    frame = new EquipmentFrame(ViewEquipmentByUIDCallBack, thisEquip.GetUID(), thisEquip, null, combineFromUID);
                    if (!isBreak)
                    {
                        frame.TurnDisableState();
                        frame.ReplaceNotificationWithUsedSprite();
                    }
                }
                else
                {
                    frame = new EquipmentFrame(ViewEquipmentByUIDCallBack, thisEquip.GetUID(), null);
                }
                AddOneEquipmentFrame(frame);
            }

            // This scenario shows no count footer, so one left behind by the direct box view is
            // hidden by scaling it to zero.
            GameObject powerUpContent = GameObject.Find("EquipmentBoxContent");
            if (powerUpContent != null)
            {
                powerUpContent.transform.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Lists every item of the filtered kinds. Pet-explorer items stay visible but are disabled
        /// and lose their main image. Taps open the detail page through ViewEquipmentByUIDCallBack.
        /// </summary>
        private void RefreshSelectEquipToPowerUp()
        {
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                // Scroller keys are the UID as a string. Every IsExistingFrameInScroller check in
                // this class uses that same key.
                if (m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + needEquipments[i].GetUID()))
                {
                    continue;
                }
                EquipmentFrame frame = new EquipmentFrame(ViewEquipmentByUIDCallBack, needEquipments[i].GetUID(), null);
                if (PetExplorerGeneralLogic.IsPetExplorerEquipment(needEquipments[i].GetUID()))
                {
                    frame.TurnDisableState();
                    frame.DeactiveBaseMainImage();
                }
                AddOneEquipmentFrame(frame);
            }
        }

        /// <summary>
        /// Keeps only items that are valid material for poweredUpEquipment, are not the main item
        /// itself, are not already shown, and are neither protected nor equipped. Taps toggle
        /// picks, and the view callback opens details.
        /// </summary>
        private void RefreshSelectPowerUpMaterial()
        {
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                if (!EquipmentGeneralLogic.CheckIfIsValidMaterialEquipment(needEquipments[i], poweredUpEquipment)
                    || MonoEquipmentPowerUpPageManager.GetMainEquipmentUID() == needEquipments[i].GetUID()
                    || m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + needEquipments[i].GetUID()))
                {
                    continue;
                }
                if (needEquipments[i].IsProtected() || PlayerGeneralLogicV2.IsEquipedEquipment(needEquipments[i].GetUID()))
                {
                    continue;
                }
                EquipmentFrame frame = new EquipmentFrame(EquipmentFrameButtonCallBack, needEquipments[i].GetUID(), null);
                frame.TurnBlueLayerState();
                frame.SetViewEquipmentCallBack(ViewEquipmentCallBack);
                if (PetExplorerGeneralLogic.IsPetExplorerEquipment(needEquipments[i].GetUID()))
                {
                    frame.TurnDisableState();
                    frame.DeactiveBaseMainImage();
                }
                AddOneEquipmentFrame(frame);
            }

            // Called after every frame is added, because it styles frames by walking
            // m_EquipFrameList and also builds the bottom panel.
            RefreshForMaterial();
        }

        /// <summary>
        /// Like RefreshSelectEquipToPowerUp, but lists only items that pass
        /// CheckIfCanEvoUpEquipment.
        /// </summary>
        private void RefreshSelectEquipToEvoUp()
        {
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                if (m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + needEquipments[i].GetUID()))
                {
                    continue;
                }
                if (!EquipmentGeneralLogic.CheckIfCanEvoUpEquipment(needEquipments[i]))
                {
                    continue;
                }
                EquipmentFrame frame = new EquipmentFrame(ViewEquipmentByUIDCallBack, needEquipments[i].GetUID(), null);
                if (PetExplorerGeneralLogic.IsPetExplorerEquipment(needEquipments[i].GetUID()))
                {
                    frame.TurnDisableState();
                    frame.DeactiveBaseMainImage();
                }
                AddOneEquipmentFrame(frame);
            }
        }

        /// <summary>
        /// Protected and equipped items get no frame at all. Taps on the others toggle sale picks
        /// in EquipmentFrameButtonCallBack.
        /// </summary>
        private void RefreshSelectEquipToSell()
        {
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                if (m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + needEquipments[i].GetUID()))
                {
                    continue;
                }

                if (!needEquipments[i].IsProtected() && !PlayerGeneralLogicV2.IsEquipedEquipment(needEquipments[i].GetUID()))
                {
                    EquipmentFrame frame = new EquipmentFrame(EquipmentFrameButtonCallBack, needEquipments[i].GetUID(), null);
                    frame.TurnBlueLayerState();
                    frame.SetViewEquipmentCallBack(ViewEquipmentCallBack);
                    AddOneEquipmentFrame(frame);
                }
            }

            // Zeroing the shared count makes RefreshForSell treat this as the panel's first
            // appearance: a new panel starts hidden, and if static picks remain from before, it
            // slides in.
            currentSelectedMaterialNums = 0;
            RefreshForSell();
        }

        /// <summary>
        /// Builds the picker for the team page's slot. An empty frame keyed 0 comes first when the
        /// current item passes IsEquipInChallenge against itself and has a non-zero UID. Tapping
        /// that frame sends 0 to EquipmentFrameButtonCallBack, which clears the slot.
        /// </summary>
        private void RefreshSelectEquipToEquip()
        {
            EquipmentMetaBase script = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();
            EquipmentFrame emptyFrame;
            if (EquipmentGeneralLogic.IsEquipInChallenge(script, script))
            {
                if (script.GetUID() != 0)
                {
                    if (!m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + 0))
                    {
                        emptyFrame = new EquipmentFrame(EquipmentFrameButtonCallBack, 0, null);
                        emptyFrame.TurnEmptyWeapon();
                        AddOneEquipmentFrame(emptyFrame);
                    }
                }
            }

            // select equip to equip
            List<EquipmentMetaBase> needEquipments = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            for (int i = 0; i < needEquipments.Count; i++)
            {
                if (m_EquipmentVertScroll.IsExistingFrameInScroller(string.Empty + needEquipments[i].GetUID()))
                {
                    continue;
                }

                EquipmentFrame frame = new EquipmentFrame(EquipmentFrameButtonCallBack, needEquipments[i].GetUID(), null);

                // Items that fail IsEquipInChallenge against the slot's item, or are out with a
                // pet explorer, are shown but disabled.
                if (!EquipmentGeneralLogic.IsEquipInChallenge(needEquipments[i], script) || PetExplorerGeneralLogic.IsPetExplorerEquipment(needEquipments[i].GetUID()))
                {
                    frame.TurnDisableState();
                    if (PetExplorerGeneralLogic.IsPetExplorerEquipment(needEquipments[i].GetUID()))
                    {
                        frame.DeactiveBaseMainImage();
                    }
                }

                // In the two inside-infinite scenarios the enable layer is shown, and items
                // meeting UserEquipmentReachSpecificReq are disabled too.
                if (m_nScanior == INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP || m_nScanior == INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP)
                {
                    frame.ActiveBaseEnableLayer();
                    // 只有IsHidden才無法更換武器

                    if (InsideWorldGeneralLogic.UserEquipmentReachSpecificReq(frame.GetEquipmentMeta()))
                    {
                        frame.TurnDisableState();
                    }
                }

                // Frames whose UID appears in PlayerGeneralLogicV2.aqpd() are marked selected and
                // given the blue layer. Zero entries never match, so empty slots mark nothing.
                int[] pickedWeaponIDtemp = PlayerGeneralLogicV2.aqpd();
                for (int i_weaponCostumeHelper = 0; i_weaponCostumeHelper < pickedWeaponIDtemp.Length; i_weaponCostumeHelper++)
                {
                    if ((needEquipments[i].GetUID() == pickedWeaponIDtemp[i_weaponCostumeHelper]) && pickedWeaponIDtemp[i_weaponCostumeHelper] != 0)
                    {
                        frame.TurnSelectedSprite();
                        frame.TurnBlueLayerState();
                    }
                }
                AddOneEquipmentFrame(frame);
            }
        }

        /// <summary>
        /// Lists only items that CanEquipBeBrokenDown accepts, under a warning text. Frame taps
        /// open the detail page in break-down mode.
        /// </summary>
        private void RefreshForBreakDown()
        {
            List<EquipmentMetaBase> equips = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());
            List<EquipmentMetaBase> picked = new List<EquipmentMetaBase>();
            foreach (EquipmentMetaBase meta in equips)
            {
                if (EquipBreakDownGeneralLogic.CanEquipBeBrokenDown(meta))
                {
                    picked.Add(meta);
                }
            }

            // Set before any AddOneEquipmentFrame call, so every frame in this scenario is offset
            // by DEPICT_HEIGHT to clear the text.
            m_nDespictTextHeight = GameConfig.DEPICT_HEIGHT;

            // A new warning text is made on each refresh and parented to this object, so
            // destroying the page's GameObject also removes it.
            GameObject despictTextTitle = CommonMenuUIData.GenerateDespictText("MenusV2/General/GeneralWarningText");
            despictTextTitle.transform.parent = base.transform;
            despictTextTitle.transform.localPosition = CONTEXT_TEXT_POS;
            string sellcontexttemp = LocalizationGeneralLogicData.GetStringWithLineBreak(SETUP_CONTEXT_TEXT_ID);
            CommonMenuUIData.SetMultilineText(despictTextTitle.transform, sellcontexttemp, CommonMenuUIData.CONTENT_ORANGE_COLOR, false);

            for (int i = 0; i < picked.Count; i++)
            {
                EquipmentFrame frame = new EquipmentFrame(EquipmentFrameButtonCallBack, picked[i].GetUID(), null);
                AddOneEquipmentFrame(frame);
            }
        }

        /// <summary>
        /// Lists one frame per character entry, built from its MID at level 1 and sorted by
        /// ascending quality. Received entries get the received state and no view callback. Entries
        /// missing from the handbook IDs are disabled with the used sprite. Every entry not yet
        /// received gets the view callback.
        /// </summary>
        private void RefreshHandBook()
        {
            EquipmentFrame equip = null;
            List<EquipmentFrame> charS = new List<EquipmentFrame>();

            if (!EquipmentGeneralLogic.IsSyncHandbook)
            {
                SyncHandbookPacket syncPacket = new SyncHandbookPacket();
                MonoNetworkManagerV2.GetInstance().SendPack(syncPacket);
            }
            HashSet<int> handbookCharacterIDs = EquipmentGeneralLogic.GetAllHandbookCharacterIDs();
            HashSet<int> handbookReceiveIDs = MiscData.GetReceiveHandbookAwardIDs();
            List<EquipmentMetaBase> equips = EquipmentGeneralLogic.GetAllNeedEquipmentMetasBoxedByKinds(GetEquipmentKinds());

            foreach (EquipmentMetaBase meta in equips)
            {
                if (meta.IsCharacter())
                {
                    equip = new EquipmentFrame(EquipmentFrameButtonCallBack, meta.GetEquipmentMID(), 1, 0, false);
                    if (handbookReceiveIDs.Contains(equip.GetBaseEquipmentMID()))
                    {
                        equip.TurnReceivedState();
                    }
                    else
                    {
                        if (!handbookCharacterIDs.Contains(equip.GetBaseEquipmentMID()))
                        {
                            equip.ReplaceNotificationWithUsedSprite();
                            equip.TurnDisableState();
                        }
                        equip.SetViewEquipmentCallBack(ViewEquipmentCallBack);
                    }

                    charS.Add(equip);
                }
            }

            // List.Sort is not stable, so entries of equal quality may change order. A frame with
            // a null meta compares equal to anything.
            charS.Sort(EquipSort);
            for (int i = 0; i < charS.Count; i++)
            {
                // A frame whose key the scroller already holds is destroyed instead of added, so a
                // duplicate key shows once.
                if (m_EquipmentVertScroll.IsExistingFrameInScroller(charS[i].GetKeyWord()))
                {
                    charS[i].Destroy();
                    charS[i] = null;
                    continue;
                }
                AddOneEquipmentFrame(charS[i]);
            }
        }

        /// <summary>
        /// Orders frames by ascending GetQuality. Example: qualities 3 and 5 give -1, so quality 3
        /// comes first.
        /// </summary>
        private static int EquipSort(EquipmentFrame e1, EquipmentFrame e2)
        {
            if (e1.GetEquipmentMeta() == null || e2.GetEquipmentMeta() == null)
            {
                return 0;
            }
            if (e1.GetEquipmentMeta().GetQuality() < e2.GetEquipmentMeta().GetQuality())
            {
                return -1;
            }
            else if (e1.GetEquipmentMeta().GetQuality() > e2.GetEquipmentMeta().GetQuality())
            {
                return 1;
            }
            return 0;
        }

        private void AddOneEquipmentFrame(EquipmentFrame frame)
        {
            m_EquipFrameList.Add(frame);
            int nowEquipIdx = m_EquipFrameList.Count - 1;
            int row = nowEquipIdx % m_nRow;
            int column = nowEquipIdx / m_nRow;
            Vector3 position = new Vector3(row * ONE_ROW_HEIGHT - (ONE_ROW_HEIGHT * m_nRow / 2) + ONE_ROW_HEIGHT / 2 + GameConfig.SMALLFRAME_ADJUST_X, frame.GetFrameHeight() * column + m_nDespictTextHeight, 0);
            m_EquipmentVertScroll.AddChildFrame(frame, position);
        }

        public void Start()
        {
        }

        /// <summary>
        /// Each frame this does nothing while a connection, error, exception or sell dialog exists,
        /// or while a double-button dialog is present and not tweening out, so input reaches only
        /// that dialog. Otherwise it polls the buttons, lets the grid take touches unless sorting
        /// UI is up, and passes touches to the filter tabs.
        /// </summary>
        public void Update()
        {
            // fixbug 用tag找才稳定
            if ((GameObject.FindWithTag("ConnectionDialog") != null)
                || (GameObject.FindWithTag("ErrorDialog") != null)
                || (GameObject.FindWithTag("ExceptionAlertDialog") != null)
                || ((GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) && !(GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().IsTweenOut()))
                || (GameObject.FindWithTag("SellEquipmentDialog") != null))
            {
                return;
            }

            m_BackButton.ListenToPressBack();
            if (m_SortBtn != null)
            {
                m_SortBtn.ListenToPressBack();
            }
            if (m_SellBtn != null)
            {
                m_SellBtn.ListenToPressBack();
            }
            if (m_YesBtn != null)
            {
                m_YesBtn.ListenToPressBack();
            }

            bool isSortBtnNotNull = m_SortBtn != null && m_SortBtn.IsSortBtnPressed();
            // True when an object tagged SortPanel exists.
            bool isSortPanelClose = GameObject.FindWithTag("SortPanel") != null;

            // 按下 SortBtn 期间和 SortPanel 开启期间禁用滚动条拖动
            if (!isSortBtnNotNull && !isSortPanelClose && m_EquipmentVertScroll != null)
            {
                m_EquipmentVertScroll.TouchAllChildFrame();
            }

            if (m_TopTabManager != null)
            {
                m_TopTabManager.TouchInput();
            }
        }

        /// <summary>
        /// Draws the scroller's active range as a gizmo once the scroller exists.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (m_EquipmentVertScroll != null)
            {
                m_EquipmentVertScroll.DrawScrollerActiveRange();
            }
        }

        /// <summary>
        /// Tears the page down. The scroll offset is recorded first, while the scroller still holds
        /// it. Destroy(gameObject) calls Unity's Object.Destroy, not this method, and Unity removes
        /// the object at the end of the frame, so callers can still read m_nScanior after calling
        /// Destroy(). Shared panels and the sort panel are found and removed as well.
        /// </summary>
        public void Destroy()
        {
            RecordCurrentTopValue();

            m_EquipFrameList.Clear();
            m_EquipmentVertScroll.Reset();
            m_BackButton.Destroy();
            if (m_SortBtn != null)
            {
                m_SortBtn.Destroy();
            }
            m_YesBtn = null;
            m_SellBtn = null;
            Destroy(gameObject);
            if (GameObject.Find("EquipmentBoxContent"))
            {
                Destroy(GameObject.Find("EquipmentBoxContent"));
            }
            if (GameObject.Find("EquipmentBoxPowerUpContent"))
            {
                Destroy(GameObject.Find("EquipmentBoxPowerUpContent"));
            }
            if (GameObject.Find("EquipmentBoxSellContent"))
            {
                Destroy(GameObject.Find("EquipmentBoxSellContent"));
            }

            // Destroy的时候保证销毁SortPanel
            // 避免切换场景时 SortPanel 的入场动画会复写 Transform 常量导致问题

            if (GameObject.FindWithTag("SortPanel"))
            {
                GameObject.FindWithTag("SortPanel").GetComponent<MonoSortPanel>().Destroy();
            }

            // The filter bar exists only when GenerateFilterTab ran, which is the case exactly
            // when m_TopTabManager is set.
            if (m_TopTabManager != null)
            {
                Destroy(mainEquipmentChoose.gameObject);
                m_TopTabManager = null;
            }
        }

        /// <summary>
        /// Tap handler for frames in the direct box, pet box, power-up and evolution views. It
        /// closes this page and opens the detail page with the end type for the scenario. Destroy()
        /// runs before the switch, so an unlisted scenario throws after the page is already torn
        /// down. A detail page is created only when none exists.
        /// </summary>
        public void ViewEquipmentByUIDCallBack(int equipmentUID)
        {
            Destroy();
            int EndType;
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                case DIRECTLY_VIEW_PET_BOX:
                    EndType = MonoEquipmentDetailPageManager.DIRECTLY_VIEW_BOX;
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    EndType = MonoEquipmentDetailPageManager.SELECT_EQUIP_TO_POWER_UP;
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    EndType = MonoEquipmentDetailPageManager.SELECT_EQUIP_TO_EVO_UP;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
                Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                // Fetched by tag straight after Instantiate, so the prefab must carry the
                // EquipmentDetailPageManager tag.
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID(equipmentUID), EndType);
            }
        }


        /// <summary>
        /// View handler for material, sell and handbook frames. The handbook passes UID 0, so the
        /// detail page shows the catalogue entry rather than an owned item. poweredUpEquipment is
        /// handed on to the detail page.
        /// </summary>
        public void ViewEquipmentCallBack(int equipmentMID, int equipmentLevel, int equipmentUID)
        {
            Destroy();
            // 进化页面的选择装备界面的查看装备效果
            int EndType;
            switch (m_nScanior)
            {
                case SELECT_POWER_UP_MATERIAL:
                    EndType = DIRECTLY_VIEW_PET_BOX;
                    break;
                case SELECT_EQUIP_TO_SELL:
                    // 直接查看装备选择出售页面数值
                    EndType = MonoEquipmentDetailPageManager.SELECT_EQUIP_TO_SELL;
                    break;
                case VIEW_HANDBOOK:
                    // 直接查看图鉴数值
                    equipmentUID = 0;
                    EndType = MonoEquipmentDetailPageManager.VIEW_HANDBOOK;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMID, equipmentLevel, equipmentUID, EndType);
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetPoweredUpEquipment(poweredUpEquipment);
            }
        }

        /// <summary>
        /// Tap handler for selectable frames. In most scenarios the id is a UID; in the handbook it
        /// is a MID, because those frames are built from MIDs.
        /// </summary>
        public void EquipmentFrameButtonCallBack(int equipID)
        {
            switch (m_nScanior)
            {
                case SELECT_POWER_UP_MATERIAL:
                    // Toggles the material, then RefreshForMaterial restyles the frames and
                    // updates the cost, which changes as picks change.
                    if (MonoEquipmentPowerUpPageManager.IsSelectedMaterial(equipID))
                    {
                        MonoEquipmentPowerUpPageManager.RemoveMaterial(equipID);
                    }
                    else
                    {
                        MonoEquipmentPowerUpPageManager.AddMaterial(equipID);
                    }

                    // 磨芯片的价格会改变
                    RefreshForMaterial();
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                    // A positive UID opens the detail page to confirm the swap. An id of 0, from
                    // the empty frame, clears the slot at once and returns to the team page. The
                    // three equip cases differ only in the mode passed on.
                    if (equipID > 0)
                    {
                        // 背包中非保护状态
                        Destroy();

                        if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                        {
                            // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                            GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID(equipID), MonoEquipmentDetailPageManager.SELECT_EQUIP_TO_EQUIP);
                        }
                    }
                    else
                    {
                        // 取消更換
                        PlayerGeneralLogicV2.ChangeEquipment(MonoEquipmentEditTeamPageManager.GetEquipmentToChange(), equipID);
                        Destroy();
                        if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                        }
                        GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.SELECT_EQUIP_TO_EQUIP);
                    }
                    break;
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                    if (equipID > 0)
                    {
                        // 背包中非保护状态
                        Destroy();

                        if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                        {
                            // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                            GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID(equipID), MonoEquipmentDetailPageManager.INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP);
                        }
                    }
                    else
                    {
                        // 取消更換
                        PlayerGeneralLogicV2.ChangeEquipment(MonoEquipmentEditTeamPageManager.GetEquipmentToChange(), equipID);
                        Destroy();
                        if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                        }
                        GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP);
                    }
                    break;
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    if (equipID > 0)
                    {
                        // 背包中非保护状态
                        Destroy();

                        if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                        {
                            // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                            GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID(equipID), MonoEquipmentDetailPageManager.INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP);
                        }
                    }
                    else
                    {
                        // 取消更換
                        PlayerGeneralLogicV2.ChangeEquipment(MonoEquipmentEditTeamPageManager.GetEquipmentToChange(), equipID);
                        Destroy();
                        if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                        {
                            Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                        }
                        GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP);
                    }
                    break;
                // Toggles the UID in the static set, then RefreshForSell redraws cap states and
                // totals. Example: at the cap, tapping a picked item removes it, the count drops
                // below the cap, and the disabled frames are enabled again.
                case SELECT_EQUIP_TO_SELL:
                    // 选择出售框直接选择
                    if (sellEquipList.Contains(equipID))
                    {
                        sellEquipList.Remove(equipID);
                    }
                    else
                    {
                        sellEquipList.Add(equipID);
                    }
                    RefreshForSell();
                    break;

                case VIEW_HANDBOOK:
                    // Builds a throwaway meta at level 1 only to read the level that the detail
                    // page should show.
                    if (GameObject.Find("EquipmentDetailPageManager") == null)
                    {
                        // 一定要加GameObject.Find監聽，不然Destroy的Script會報錯
                        Destroy();
                        EquipmentMetaBase equipMeta = EquipmentMetaBase.CreateEquipmentMeta(equipID, 1, 0, null, null, 0, 0, default(int?), 0, 0, 0);
                        int equipLevel = equipMeta.GetLevel();

                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipID, equipLevel, 0, MonoEquipmentDetailPageManager.VIEW_HANDBOOK);
                    }
                    break;

                case SELECT_EQUIP_TO_BREAK_DOWN:
                    // Closes the market page if present and opens the detail page in
                    // DIRECTLY_VIEW_BREAKDOWN mode. This page is not destroyed here.
                    if (GameObject.Find("MarketPageManager") != null)
                    {
                        GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().Destroy();
                    }
                    if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                    {
                        GameObject go = CommonMenuUIData.GeneratePrefabAndSetTagAndSetName("MenusV2/Equipment/EquipmentDetailPageManager", "EquipmentDetailPageManager");
                        go.GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID(equipID), MonoEquipmentDetailPageManager.DIRECTLY_VIEW_BREAKDOWN);
                    }
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Closes this page, then opens the page each scenario returns to. The box, power-up,
        /// evolution and sell views go to the equipment top buttons; material goes to the power-up
        /// page; the equip views go to the team page; the handbook goes to the other top buttons.
        /// The sell view also closes an open SellEquipmentDialog.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                case DIRECTLY_VIEW_PET_BOX:
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
                    }
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
                    }
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
                    }
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    // 强化
                    if (GameObject.Find("EquipmentPowerUpPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentPowerUpPageManager")).name = "EquipmentPowerUpPageManager";
                    }
                    // Init runs even when the power-up page already existed, with 0 and
                    // DIRECTLY_VIEW.
                    GameObject.Find("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager>().Init(0, MonoEquipmentPowerUpPageManager.DIRECTLY_VIEW);
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                    Destroy();
                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                    }
                    GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.SELECT_EQUIP_TO_EQUIP);
                    break;

                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                    Destroy();
                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                    }
                    GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP);
                    break;
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    Destroy();
                    if (GameObject.Find("EquipmentEditTeamPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                    }
                    GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP);
                    break;

                case SELECT_EQUIP_TO_SELL:
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentTopBtnManager")).name = "EquipmentTopBtnManager";
                    }
                    if (GameObject.Find("SellEquipmentDialog"))
                    {
                        GameObject.Find("SellEquipmentDialog").GetComponent<MonoSellEquipmentDialog>().Destroy();
                    }
                    break;
                case VIEW_HANDBOOK:
                    if (GameObject.Find("OtherTopBtnManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
                    }
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    // The market page stays open beneath this page, so closing this page returns to it.
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Saves the scroller's offset under the scenario's current filter. It is called before a
        /// filter switch, from Destroy and from SellCallBack, so switching back or reopening
        /// returns to the same place.
        /// </summary>
        private void RecordCurrentTopValue()
        {
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    directlyViewBoxTopValue[directlyViewBoxFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case DIRECTLY_VIEW_PET_BOX:
                    directlyViewPetBoxTopValue[directlyViewPetBoxFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    selectEquipToPowerUpTopValue[selectEquipToPowerUpFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    selectPowerUpMaterialTopValue[selectPowerUpMaterialFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    selectEquipToEvoUpTopValue[selectEquipToEvoUpFilter]= m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    {
                        EquipmentMetaBase script = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();
                        switch (script.GetEquipmentKind())
                        {
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_WEAPON:
                                selectEquipToEquipWeaponTopValue[selectEquipToEquipWeaponFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME:
                                selectEquipToEquipCostumeTopValue[selectEquipToEquipCostumeFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_SKILL:
                                selectEquipToEquipCostumeChipTopValue[selectEquipToEquipCostumeChipFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                                break;
                            case 8: // the pet slot
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP:
                                selectEquipToEquipCloneTopValue[selectEquipToEquipCloneFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                                break;
                            default:
                                throw new MoleExceptions.InvalidStateException();
                        }
                    }
                    break;
                case SELECT_EQUIP_TO_SELL:
                    selectEquipToSellTopValue[selectEquipToSellFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case VIEW_HANDBOOK:
                    viewHandbookValue[viewHandbookFilter] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    selectEquipToBreakValue[selectEquipToBreak] = m_EquipmentVertScroll.GetCurrentScrollerThrottlePulledOffset();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Applies the saved offset for the current filter and stores back whatever value the
        /// scroller returns after adjusting.
        /// </summary>
        private void SetTopValueToLastTopValue()
        {
            switch (m_nScanior)
            {
                case DIRECTLY_VIEW_BOX:
                    directlyViewBoxTopValue[directlyViewBoxFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(directlyViewBoxTopValue[directlyViewBoxFilter]);
                    break;
                case DIRECTLY_VIEW_PET_BOX:
                    directlyViewPetBoxTopValue[directlyViewPetBoxFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(directlyViewPetBoxTopValue[directlyViewPetBoxFilter]);
                    break;
                case SELECT_EQUIP_TO_POWER_UP:
                    selectEquipToPowerUpTopValue[selectEquipToPowerUpFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToPowerUpTopValue[selectEquipToPowerUpFilter]);
                    break;
                case SELECT_POWER_UP_MATERIAL:
                    selectPowerUpMaterialTopValue[selectPowerUpMaterialFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectPowerUpMaterialTopValue[selectPowerUpMaterialFilter]);
                    break;
                case SELECT_EQUIP_TO_EVO_UP:
                    selectEquipToEvoUpTopValue[selectEquipToEvoUpFilter]= m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToEvoUpTopValue[selectEquipToEvoUpFilter]);
                    break;
                case SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP:
                case INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP:
                    {
                        EquipmentMetaBase script = MonoEquipmentEditTeamPageManager.GetEquipmentToChange();
                        switch (script.GetEquipmentKind())
                        {
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_WEAPON:
                                selectEquipToEquipWeaponTopValue[selectEquipToEquipWeaponFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToEquipWeaponTopValue[selectEquipToEquipWeaponFilter]);
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME:
                                selectEquipToEquipCostumeTopValue[selectEquipToEquipCostumeFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToEquipCostumeTopValue[selectEquipToEquipCostumeFilter]);
                                break;
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_SKILL:
                                selectEquipToEquipCostumeChipTopValue[selectEquipToEquipCostumeChipFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToEquipCostumeChipTopValue[selectEquipToEquipCostumeChipFilter]);
                                break;
                            case 8: // the pet slot
                            case EquipmentGeneralLogic.EQUIPMENT_KIND_COSTUME_CHIP:
                                selectEquipToEquipCloneTopValue[selectEquipToEquipCloneFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToEquipCloneTopValue[selectEquipToEquipCloneFilter]);
                                break;
                            default:
                                throw new MoleExceptions.InvalidStateException();
                        }
                    }
                    break;
                case SELECT_EQUIP_TO_SELL:
                    selectEquipToSellTopValue[selectEquipToSellFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToSellTopValue[selectEquipToSellFilter]);
                    break;
                case VIEW_HANDBOOK:
                    viewHandbookValue[viewHandbookFilter] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(viewHandbookValue[viewHandbookFilter]);
                    break;
                case SELECT_EQUIP_TO_BREAK_DOWN:
                    selectEquipToBreakValue[selectEquipToBreak] = m_EquipmentVertScroll.SetCurrentScrollerThrottlePulledOffsetAndAdjust(selectEquipToBreakValue[selectEquipToBreak]);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Toggles the sort panel. Opening it labels six entries, shows the current sort type in
        /// white and the others in orange, and wires each entry to its SortButtonN callback. If the
        /// panel is already open, it is closed instead.
        /// </summary>
        public void SortCallBack() // 排序
        {
            if (GameObject.FindWithTag("SortPanel") == null)
            {
                GameObject go = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/General/SortPanel")) as GameObject;
                go.name = "SortPanel";
                CommonMenuUIData.SetText(go.transform.Find("SortType1"), SORT_DEFAULT_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_NATIVE_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(go.transform.Find("SortType2"), SORT_UID_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_UID_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(go.transform.Find("SortType3"), SORT_RARITY_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_RARITY_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(go.transform.Find("SortType4"), SORT_COST_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_COST_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(go.transform.Find("SortType5"), SORT_TYPE_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_KIND_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                CommonMenuUIData.SetText(go.transform.Find("SortType6"), SORT_STAR_TEXT_ID, EquipmentGeneralLogic.m_sortIndex == EquipmentGeneralLogic.EQUIPMENT_STARS_SORT_TYPE ? CommonMenuUIData.CONTENT_WHITE_COLOR : CommonMenuUIData.CONTENT_ORANGE_COLOR, true);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType1"), SortButton1CallBack);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType2"), SortButton2CallBack);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType3"), SortButton3CallBack);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType4"), SortButton4CallBack);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType5"), SortButton5CallBack);
                go.GetComponent<MonoSortPanel>().AddSortPanelButton(go.transform.Find("SortType6"), SortButton6CallBack);
            }
            else
            {
                GameObject.FindWithTag("SortPanel").GetComponent<MonoSortPanel>().Destroy();
            }
        }

        /// <summary>
        /// Each sort callback sets the global sort type in EquipmentGeneralLogic and calls
        /// Refresh() with no filter. The filter and its saved offset stay, and the grid is rebuilt
        /// in the new order.
        /// </summary>
        public void SortButton1CallBack()
        {
            // default
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_NATIVE_SORT_TYPE);

            Refresh();
        }

        public void SortButton2CallBack()
        {
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_UID_SORT_TYPE);

            Refresh();
        }

        public void SortButton3CallBack()
        {
            // 稀有度
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_RARITY_SORT_TYPE);

            Refresh();
        }

        public void SortButton4CallBack()
        {
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_COST_SORT_TYPE);

            Refresh();
        }

        public void SortButton5CallBack()
        {
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_KIND_SORT_TYPE);

            Refresh();
        }

        public void SortButton6CallBack()
        {
            EquipmentGeneralLogic.SetSortingType(EquipmentGeneralLogic.EQUIPMENT_STARS_SORT_TYPE);
            Refresh();
        }

        /// <summary>
        /// Hands a copy of the picks to the sell dialog and saves the scroll offset. This page
        /// stays open underneath, and Update ignores input while the dialog exists.
        /// </summary>
        public void SellCallBack()
        {
            //不能在SellCallBack内部遍历selectToSell避免被SellEquipmentDialog直接删除
            IEnumerator e1 = sellEquipList.GetEnumerator();
            List<int> tempSell = new List<int>();
            while (e1.MoveNext())
            {
                tempSell.Add((int)e1.Current);
            }

            if (GameObject.Find("SellEquipmentDialog") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/SellEquipmentDialog")).name = "SellEquipmentDialog";
            }

            GameObject.Find("SellEquipmentDialog").GetComponent<MonoSellEquipmentDialog>().Init(tempSell);

            RecordCurrentTopValue();
        }

        /// <summary>
        /// Sums GetSellValue over the picked UIDs; a UID with no meta adds nothing. Example: picks
        /// worth 120 and 80 plus one missing UID give 200.
        /// </summary>
        public int GetTotalSellCoin()
        {
            int totalSelectCoin = 0;

            IEnumerator e = sellEquipList.GetEnumerator();
            while (e.MoveNext())
            {
                EquipmentMetaBase meta = EquipmentGeneralLogic.GetEquipmentMetaByEquipmentUID((int)e.Current);
                if (meta != null)
                {
                    totalSelectCoin += meta.GetSellValue();
                }
            }
            return totalSelectCoin;
        }

        /// <summary>
        /// The only place in this class that empties the static sale picks; single picks are
        /// removed by tapping.
        /// </summary>
        public void ClearSellList()
        {
            sellEquipList.Clear();
        }

        public int GetScanior()
        {
            return m_nScanior;
        }

        /// <summary>
        /// In the material scenario this must come before Init, since Init reads it to choose the
        /// kind set.
        /// </summary>
        public void SetPoweredUpEquipment(EquipmentMetaBase equip)
        {
            poweredUpEquipment = equip;
        }

        //若有将要进化的舰装，则显示进化动画
        public void CheckCombinePet()
        {
            // Opens the combine animation only when no such page exists. UsePetCombine is called
            // only in that branch, so a pending combine stays pending while an animation page is
            // already open.
            if (PetGeneralLogic.IsPetNeedCombine())
            {
                if (GameObject.FindWithTag("EquipmentShowAniPageManager") == null)
                {
                    Instantiate(AssetBundleManager.GetInstance().LoadResAtPath("MenusV2/Equipment/EquipmentShowAniPageManager")).name = "EquipmentShowAniPageManager";
                    GameObject.FindWithTag("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(PetGeneralLogic.GetNeedCombinePet(), MonoEquipmentShowAniPageManager.PET_COMBINE);
                    PetGeneralLogic.UsePetCombine();
                }
            }
        }
    }
}
