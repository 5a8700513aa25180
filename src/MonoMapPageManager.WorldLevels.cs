/*
 * Builds the level-selection map page for each kind of map: main world, inside world, travelling,
 * faction battle, haunted house, deep sea and purchase. The Init methods share one pattern:
 * InitLevelMetaBasicInfo, an optional "page / total" counter in amdp's TextMesh, a 0x470 by 640
 * BaseFigure stored in amee and named "MapView", the bool amef that picks the layout, and
 * ExecuteOnLevelButtons with a page-specific detail callback. When amef is true, the "GeneralFG"
 * foreground, StageTitleText and StageActiveDespText are scaled to zero and MoveBasicButtonBack
 * runs; otherwise the title shows the map name. The button objects held in amdu and amdw are
 * shared state that most methods destroy and some recreate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    public partial class MonoMapPageManager : MonoBehaviour
    {
        /// <summary>
        /// Builds the page for the current main-world map. The ID from GetMainWorldMapID chooses
        /// the map image, the level gate and the extra UI shown when the page is active. The two
        /// local flags record whether the button objects in amdw/amdx and amdu/amdv survive the
        /// cleanup at the end of the method.
        /// </summary>
        private void InitMainWorldLevel()
        {
            InitLevelMetaBasicInfo();
            // Both flags are set only on map 0x6c when the page is active. In every other case the
            // cleanup at the end destroys amdw and amdu if they exist.
            bool active = false;
            bool flag2 = false;
            // The list is fetched for GetCurMapID, while the counter, image and gates below key on
            // GetMainWorldMapID.
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
            // Shows the current index over the number of maps, for example "3 / 12" when
            // GetCurLevelIndexInMap returns 3 and LevelsInMapList holds 12 entries.
            component.text = MapGeneralLogicDataV2.GetCurLevelIndexInMap(MapGeneralLogicV2.GetMainWorldMapID()) + " / " + MapGeneralLogicDataV2.LevelsInMapList.Count;
            // Map 0x6b gets its image path from the number of levels, map 0x6c from
            // GetCurLevelIndexInMap(true), and every other map indexes MapPaths by its ID, so
            // MapPaths must hold an entry for that ID.
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6b)
            {
                this.amee = new BaseFigure(MapGeneralLogicDataV2.GetPreludeStageMapPath(metaDatas.Count), 0x470, 640);
            }
            else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6c)
            {
                this.amee = new BaseFigure(MapGeneralLogicDataV2.GetCurLevelIndexInMap(true), 0x470, 640);
            }
            else
            {
                this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetMainWorldMapID()], 0x470, 640);
            }
            this.amee.GetTransform().gameObject.name = "MapView";
            // Version 2 always places the map at y -80. The other two branches are identical: y is
            // -30 for map 0x65 and -80 otherwise. Depth stays at 200 in all cases.
            if (GlobalVars.GetWindowsVersion() == 2)
            {
                this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            }
            else if (GlobalVars.GetWindowsVersion() == 3)
            {
                this.amee.GetTransform().position = new Vector3(0f, (MapGeneralLogicV2.GetMainWorldMapID() != 0x65) ? ((float) (-80)) : ((float) (-30)), 200f);
            }
            else
            {
                this.amee.GetTransform().position = new Vector3(0f, (MapGeneralLogicV2.GetMainWorldMapID() != 0x65) ? ((float) (-80)) : ((float) (-30)), 200f);
            }
            // amef starts false and turns true at the first non-null level that is not cleared in
            // normal progress. Null entries are skipped, and an empty list leaves it false.
            this.amef = false;
            for (int i = 0; i < metaDatas.Count; i++)
            {
                if (metaDatas[i] != null)
                {
                    if (!metaDatas[i].IsClear(ProgressType.PROGRESS_TYPE_NORMAL))
                    {
                        this.amef = true;
                        break;
                    }
                }
            }
            // The gates below either replace the loop result or narrow it. Maps 0x66, 0x67, 0x69,
            // 0x65, 0x6a, 0x6c and 110 replace it with a level test, so they can be active even
            // when every level is cleared. Maps 0x68 and 0x6b AND the test onto the loop result.
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x66)
            {
                // Example: with five cleared levels and the player at or above
                // NEEDED_LEVEL_OF_RED_CLIFF, amef becomes true; with an empty list it stays false
                // at any level.
                this.amef = (metaDatas.Count > 0) && (PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_RED_CLIFF);
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x67)
            {
                this.amef = PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PURCHASE_LEVEL;
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x68)
            {
                this.amef = this.amef && (PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_HAUNTED_HOUSE);
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6b)
            {
                this.amef = this.amef && (PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PRELUDE_STAGE);
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x69)
            {
                this.amef = PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_ADDITIONAL_STORY_1;
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x65)
            {
                this.amef = PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_GUIDE_LINE_0;
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6a)
            {
                // The literal 30 matches the level passed to the locked-page text for the same map
                // further down.
                this.amef = PlayerGeneralLogicV2.GetPlayerLevel() >= 30;
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6c)
            {
                // The page is active only while the world boss flag is open and the player meets
                // its level, whatever the level list holds.
                this.amef = WorldBossGeneralLogicData.WorldBossOpen && (PlayerGeneralLogicV2.GetPlayerLevel() >= WorldBossGeneralLogicData.NEEDED_LEVEL);
            }
            if (MapGeneralLogicV2.GetMainWorldMapID() == 110)
            {
                this.amef = PlayerGeneralLogicV2.GetPlayerLevel() >= MapGeneralLogicDataV2.NEEDED_LEVEL_OF_DEEPSEA;
            }
            // The touch listener list and the three references are reset before the buttons are
            // built. Among the Init methods in this file, only this one and InitFactionBattleLevel
            // do this reset.
            this.ameg = new List<TouchEventListener>();
            this.amec = null;
            this.amed = null;
            this.amfp = null;
            // Each level button gets ChangeToSpecialLevelDetail as its callback.
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToSpecialLevelDetail));
            // Active layout: the foreground, title and description are hidden and the basic
            // buttons move back, then a map-specific panel is added. Maps 0x66 and 110 get no
            // extra panel here.
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                if (MapGeneralLogicV2.GetMainWorldMapID() == 0x65)
                {
                    this.ShowRedCliffPurchaseBtn();
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x69)
                {
                    this.ShowFormulaInAdditionalStory();
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6a)
                {
                    this.ShowFlagshipBattlePurchaseBtn();
                }
                else if ((MapGeneralLogicV2.GetMainWorldMapID() == 0x67) || (MapGeneralLogicV2.GetMainWorldMapID() == 0x68))
                {
                    this.ShowLevelPurchaseBtn();
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6b)
                {
                    this.ShowPreludeStage();
                    // The community panel is added only when GetOrder returns an order.
                    if (CommunityGeneralLogic.GetOrder() != null)
                    {
                        this.ShowCommunityUI();
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6c)
                {
                    this.ShowWorldBossUI();
                    // Setting both flags keeps the amdw and amdu objects from the cleanup below.
                    active = true;
                    flag2 = true;
                }
            }
            else
            {
                // Locked layout: the foreground returns to FULL_SIZE_SCALE, the basic buttons move
                // ahead, and the title shows the MapNames entry for the map at scale 10.
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetMainWorldMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                // The text stays empty when no branch sets it. For example, map 0x66 with an empty
                // level list and a player already at the needed level is locked, yet an empty
                // description is still drawn at scale 6.
                string text = string.Empty;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                if (MapGeneralLogicV2.GetMainWorldMapID() == 0x66)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_RED_CLIFF)
                    {
                        // Localized string 10416 with "#1" filled by the required level. The same
                        // pattern repeats for the other level-gated maps below.
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_RED_CLIFF);
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x67)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PURCHASE_LEVEL)
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PURCHASE_LEVEL);
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x68)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_HAUNTED_HOUSE)
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_HAUNTED_HOUSE);
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x65)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_GUIDE_LINE_0)
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_GUIDE_LINE_0);
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x69)
                {
                    // Maps 0x69 and 0x6a need no level check here. Their amef is purely
                    // level-based, so a locked page already means the player is below the required
                    // level.
                    text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_ADDITIONAL_STORY_1);
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6a)
                {
                    text = LocalizationGeneralLogicData.GetReplacedString(PVP_NEED_LEVEL_TEXT_ID, "#1", 30);
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6b)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PRELUDE_STAGE)
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_PRELUDE_STAGE);
                    }
                    else if ((CommunityGeneralLogic.GetState() == 1) || (CommunityGeneralLogic.GetState() == 2))
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(COMMUNITY_STAGE_ACTIVE_DESP_TEXT_ID, "#1", MiscData.GetCvCareerLv());
                    }
                    else
                    {
                        text = LocalizationGeneralLogicData.GetStringByLoadedIndex(COMMUNITY_LEVEL_NOT_READY_TEXT_ID);
                    }
                }
                else if (MapGeneralLogicV2.GetMainWorldMapID() == 0x6c)
                {
                    if (PlayerGeneralLogicV2.GetPlayerLevel() < WorldBossGeneralLogicData.NEEDED_LEVEL)
                    {
                        text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", WorldBossGeneralLogicData.NEEDED_LEVEL);
                    }
                }
                else if ((MapGeneralLogicV2.GetMainWorldMapID() == 110) && (PlayerGeneralLogicV2.GetPlayerLevel() < MapGeneralLogicDataV2.NEEDED_LEVEL_OF_DEEPSEA))
                {
                    text = LocalizationGeneralLogicData.GetReplacedString(10416, "#1", MapGeneralLogicDataV2.NEEDED_LEVEL_OF_DEEPSEA);
                }
                // The description is written first and then given scale 6, so it becomes visible
                // only after its text is set.
                CommonMenuUIData.TransformToString(base.transform.Find("StageActiveDespText"), text, CommonMenuUIData.STANDARD_STICKCOLOR, true);
                base.transform.Find("StageActiveDespText").localScale = Vector3.one * 6f;
            }
            // amem is created once and reused by later calls, while amen is reset on every build.
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
            // The amfn/amfm pair appears only when three things hold: the page is active, the map
            // is not 0x6c, and StageInfoGeneralLogicData has an entry for the map ID. Otherwise
            // amfn is hidden and amfm is scaled to zero.
            if (((MapGeneralLogicV2.GetMainWorldMapID() == 0x6c) || !StageInfoGeneralLogicData.isStageInfoDataItemsContainsKey(MapGeneralLogicV2.GetMainWorldMapID())) || !this.amef)
            {
                this.amfn.Hide();
                this.amfm.transform.localScale = Vector3.zero;
            }
            else
            {
                this.amfn.Show();
                this.amfm.transform.localScale = Vector3.one;
            }
            // The object is destroyed and both references are nulled, so later Init calls that
            // test amdw or amdu for null do not destroy them a second time.
            if (!active)
            {
                if (this.amdw != null)
                {
                    UnityEngine.Object.Destroy(this.amdw);
                    this.amdw = null;
                    this.amdx = null;
                }
            }
            if (!flag2)
            {
                if (this.amdu != null)
                {
                    UnityEngine.Object.Destroy(this.amdu);
                    this.amdu = null;
                    this.amdv = null;
                }
            }
        }

        /// <summary>
        /// Builds an inside-world page. Map IDs start at 200, so the page number is the ID minus
        /// 199; for example, ID 202 gives page 3. The total is GetConfigCount plus one, and the
        /// counter is written only when that total exceeds 1.
        /// </summary>
        public void InitInsideWorldLevel()
        {
            InitLevelMetaBasicInfo();
            int num = (MapGeneralLogicV2.GetInsideWorldMapID() - 200) + 1;
            int num2 = InsideWorldConfigData.GetConfigCount() + 1;
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            // Map 0xcd reads MapPaths at its own ID. Other maps look up
            // insideWorldMapIDToConfigIndex with the page number num, not the map ID, and use the
            // result as the MapPaths index; for example, ID 201 gives num 2.
            if (MapGeneralLogicV2.GetInsideWorldMapID() == 0xcd)
            {
                this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[0xcd], 0x470, 640);
            }
            else
            {
                this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[InsideWorldConfigData.insideWorldMapIDToConfigIndex[num]], 0x470, 640);
            }
            // amfl is instantiated once and reused. It is placed 85 units below the origin and
            // passed 180 through aoqs.
            if (this.amfl == null)
            {
                this.amfl = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/GeneralFGWithHoles")) as GameObject;
                this.amfl.transform.position = Vector3.zero + new Vector3(0f, -85f, 0f);
                this.amfl.transform.aoqs(180f);
            }
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            // The page can be active only while InsideWorldGeneralLogic reports it unlocked. Map
            // 0xcd then depends on HaveStart, and other maps depend on any non-null level not
            // being cleared.
            this.amef = false;
            if (InsideWorldGeneralLogic.IsUnlock())
            {
                if (MapGeneralLogicV2.GetInsideWorldMapID() == 0xcd)
                {
                    if (InsideWorldGeneralLogic.HaveStart())
                    {
                        this.amef = true;
                    }
                }
                else
                {
                    for (int j = 0; j < metaDatas.Count; j++)
                    {
                        if (metaDatas[j] != null)
                        {
                            if (!metaDatas[j].IsClear(ProgressType.PROGRESS_TYPE_NORMAL))
                            {
                                this.amef = true;
                                break;
                            }
                        }
                    }
                }
            }
            // The previous button objects are destroyed before new ones replace the references.
            // Unity removes destroyed objects at the end of the frame, so the old and new buttons
            // exist together until then.
            if (this.amdu != null)
            {
                this.amdv = null;
                UnityEngine.Object.Destroy(this.amdu);
            }
            if (this.amdw != null)
            {
                this.amdx = null;
                UnityEngine.Object.Destroy(this.amdw);
            }
            // Two buttons sit near the bottom-right corner: status at half the collider width
            // minus 180, exchange at half the width minus 60, both 50 above the bottom edge. With
            // width 1000 and height 600 they land at x 320 and 440, y -250. Integer division runs
            // before the float cast, so an odd width of 1001 also gives a half of 500.
            this.amdu = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldStatusButton")) as GameObject;
            this.amdu.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 180));
            this.amdu.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            // The status button opens LoadInsideWorldStatusPanel, and the exchange button created
            // below opens LoadInsideWorldExchangePage.
            this.amdv = new GeneralFunctionButtonBase(this.amdu.transform, new System.Action(this.LoadInsideWorldStatusPanel), 100, 100);
            this.amdw = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldExchangeButton")) as GameObject;
            this.amdw.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 60));
            this.amdw.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            this.amdx = new GeneralFunctionButtonBase(this.amdw.transform, new System.Action(this.LoadInsideWorldExchangePage), 100, 100);
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToInsideLevelDetail));
            // When active, map 0xcd shows its formula and hides amfl, while other maps refresh the
            // holed foreground and show amfl. In both cases the plain GeneralFG is hidden.
            if (this.amef)
            {
                if (MapGeneralLogicV2.GetInsideWorldMapID() == 0xcd)
                {
                    this.ShowFormulaInInsideWorld();
                    this.amfl.transform.localScale = Vector3.zero;
                }
                else
                {
                    this.RefreshFGWithHoles();
                    this.amfl.transform.localScale = Vector3.one;
                }
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {
                // The locked layout shows amfl at full scale and leaves GeneralFG untouched here,
                // unlike the other locked layouts in this file.
                this.amfl.transform.localScale = Vector3.one;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetInsideWorldMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                if (InsideWorldGeneralLogic.IsUnlock())
                {
                    // The description replaces "#1" with this map's refresh count; for example, 2
                    // refreshes turn "#1" into "2". When the inside world is still locked, the
                    // description is hidden.
                    int num3 = InsideWorldGeneralLogic.GetRefreshedTimes(MapGeneralLogicV2.GetInsideWorldMapID());
                    string strToTran = LocalizationGeneralLogicData.GetStringByLoadedIndex(INSIDE_ACTIVE_DESP_TEXT_ID).Replace("#1", (num3 + string.Empty));
                    CommonMenuUIData.TransformToString(base.transform.Find("StageActiveDespText"), strToTran, CommonMenuUIData.STANDARD_STICKCOLOR, true);
                    base.transform.Find("StageActiveDespText").localScale = Vector3.one * 6f;
                }
                else
                {
                    base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                }
            }
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
        }

        /// <summary>
        /// Builds a travelling page, whose map IDs start at 300. It is active only while the
        /// RunRunRun story is open and some non-null level is not cleared.
        /// </summary>
        private void InitTravellingLevel()
        {
            InitLevelMetaBasicInfo();
            int num = (MapGeneralLogicV2.GetTravellingMapID() - 300) + 1;
            int num2 = 1;
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetTravellingMapID()], 0x470, 640);
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            this.amef = false;
            if (AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun))
            {
                for (int j = 0; j < metaDatas.Count; j++)
                {
                    if ((metaDatas[j] != null) && !metaDatas[j].IsClear(ProgressType.PROGRESS_TYPE_NORMAL))
                    {
                        this.amef = true;
                        break;
                    }
                }
            }
            // Both earlier button objects are destroyed, but only a status button is recreated. It
            // goes in the slot the exchange button takes on other pages, half the width minus 60,
            // and opens LoadRunRunRunStatusPanel.
            if (this.amdu != null)
            {
                this.amdv = null;
                UnityEngine.Object.Destroy(this.amdu);
            }
            if (this.amdw != null)
            {
                this.amdx = null;
                UnityEngine.Object.Destroy(this.amdw);
            }
            this.amdu = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldStatusButton")) as GameObject;
            this.amdu.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 60));
            this.amdu.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            this.amdv = new GeneralFunctionButtonBase(this.amdu.transform, new System.Action(this.LoadRunRunRunStatusPanel), 100, 100);
            // Each level button gets ChangeToRunRunRunLevelDetail as its callback.
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToRunRunRunLevelDetail));
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetTravellingMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                // The description is hidden only while the story is closed; otherwise its scale is
                // left as it was.
                if (!AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun))
                {
                    base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                }
            }
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
        }

        /// <summary>
        /// Builds a faction-battle page, whose map IDs start at 500. Unlike the other pages, amef
        /// ignores the level list and is true for any status other than NOTSEND. This method does
        /// not touch the amdu and amdw button objects.
        /// </summary>
        public void InitFactionBattleLevel()
        {
            InitLevelMetaBasicInfo();
            int num = (MapGeneralLogicV2.GetFactionBattleMapID() - 500) + 1;
            int num2 = 1;
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetFactionBattleMapID()], 0x470, 640);
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            this.amef = FactionBattleGeneralLogic.GetStatus() != FactionBattleStatus.NOTSEND;
            this.ameg = new List<TouchEventListener>();
            this.amec = null;
            this.amed = null;
            this.amfp = null;
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToFactionBattleLevelDetail));
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                // In the active layout the page content comes from RefreshOctocatPage, followed by
                // the faction choice dialog below when it applies.
                this.RefreshOctocatPage();
                // While sign-up is open, a player who has chosen no side is asked to choose one.
                if (FactionBattleGeneralLogic.GetClientFactionBattleStatus() == FactionBattleStatus.BATTLE_STATUS_SIGNUP_STARTED && FactionBattleGeneralLogic.GetSignedUpFactionID() == FactionID.FACTION_ID_NONE && GameObject.FindWithTag("FactionChooseDialog") == null)
                {
                    // The dialog is created from a shared asset and renamed. The guard above
                    // searches by tag, not by this name.
                    Instantiate(AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/Map/FactionBattle/FactionChooseDialog")).name = "FactionChooseDialog";
                }
            }
            else
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetFactionBattleMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                string strToTran = string.Empty;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                // In this branch the status is always NOTSEND, because amef is false only then.
                // With no start time, meaning DateTime.MinValue, the not-enabled text is shown.
                // Otherwise the sign-up text gets the start date formatted "yyyy-M-d", so the
                // third month's fifth day prints as the year followed by "-3-5".
                if (FactionBattleGeneralLogic.GetStatus() == FactionBattleStatus.NOTSEND)
                {
                    if (FactionBattleGeneralLogic.GetStartBattleTime() == DateTime.MinValue)
                    {
                        strToTran = LocalizationGeneralLogicData.GetStringByLoadedIndex(FACTION_BATTLE_STAGE_NOT_ENABLED_DESP_TEXT_ID);
                    }
                    else
                    {
                        strToTran = LocalizationGeneralLogicData.GetReplacedText(FACTION_BATTLE_STAGE_SIGN_UP_DESP_TEXT_ID, "#1", FactionBattleGeneralLogic.GetStartBattleTime().ToString("yyyy-M-d"));
                    }
                }
                CommonMenuUIData.TransformToString(base.transform.Find("StageActiveDespText"), strToTran, CommonMenuUIData.STANDARD_STICKCOLOR, true);
                base.transform.Find("StageActiveDespText").localScale = Vector3.one * 6f;
            }
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
        }

        /// <summary>
        /// Builds a haunted-house page, whose map IDs start at 400. The total is fixed at 2, so the
        /// counter is always written; for example, ID 401 shows "2 / 2". The page is active while
        /// the HauntedHouse story is open and some non-null level is not cleared.
        /// </summary>
        private void InitHauntedHouseLevel()
        {
            InitLevelMetaBasicInfo();
            int num = (MapGeneralLogicV2.GetHauntedHouseMapID() - 400) + 1;
            int num2 = 2;
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetHauntedHouseMapID()], 0x470, 640);
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            this.amef = false;
            if (AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.HauntedHouse))
            {
                for (int j = 0; j < metaDatas.Count; j++)
                {
                    if (metaDatas[j] != null)
                    {
                        if (!metaDatas[j].IsClear(ProgressType.PROGRESS_TYPE_NORMAL))
                        {
                            this.amef = true;
                            break;
                        }
                    }
                }
            }
            if (this.amdu != null)
            {
                this.amdv = null;
                UnityEngine.Object.Destroy(this.amdu);
            }
            if (this.amdw != null)
            {
                this.amdx = null;
                UnityEngine.Object.Destroy(this.amdw);
            }
            // Uses the same two-button layout as the inside world, but the status and exchange
            // buttons open the haunted-house panel and page.
            this.amdu = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldStatusButton")) as GameObject;
            this.amdu.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 180));
            this.amdu.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            this.amdv = new GeneralFunctionButtonBase(this.amdu.transform, new System.Action(this.LoadHauntedHouseStatusPanel), 100, 100);
            this.amdw = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldExchangeButton")) as GameObject;
            this.amdw.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 60));
            this.amdw.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            this.amdx = new GeneralFunctionButtonBase(this.amdw.transform, new System.Action(this.LoadHauntedHouseExchangePage), 100, 100);
            // Each level button gets ChangeToHauntedHouseLevelDetail as its callback.
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToHauntedHouseLevelDetail));
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetHauntedHouseMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                // The description is hidden only while the story is closed; otherwise its scale is
                // left unchanged.
                if (!AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.HauntedHouse))
                {
                    base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                }
            }
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
        }

        /// <summary>
        /// Builds a deep-sea page, whose map IDs start at 600. The total comes from GetPageCount,
        /// so the counter appears only for more than one page. The page is active when any non-null
        /// level is not cleared, with no story or unlock gate.
        /// </summary>
        public void InitDeepSeaLevel()
        {
            InitLevelMetaBasicInfo();
            int num = (MapGeneralLogicV2.GetDeepSeaMapID() - 600) + 1;
            int num2 = GetPageCount();
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetDeepSeaMapID()], 0x470, 640);
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            List<LevelMetaDataV2> metaDatas = this.GetSpecificLevelMetaData(MapGeneralLogicV2.GetCurMapID());
            this.amef = false;
            for (int j = 0; j < metaDatas.Count; j++)
            {
                if ((metaDatas[j] != null) && !metaDatas[j].IsClear(ProgressType.PROGRESS_TYPE_NORMAL))
                {
                    this.amef = true;
                    break;
                }
            }
            if (this.amdu != null)
            {
                this.amdv = null;
                UnityEngine.Object.Destroy(this.amdu);
            }
            if (this.amdw != null)
            {
                this.amdx = null;
                UnityEngine.Object.Destroy(this.amdw);
            }
            // A single status button at half the width minus 60 opens LoadDeepSeaStatusPanel. The
            // exchange button is only destroyed above, not recreated.
            this.amdu = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadRes("MenusV2/General/InsideWorldStatusButton")) as GameObject;
            this.amdu.transform.TransformPositionWithOffset((float) (GlobalVars.GetCurrentColliderWidth() / 2 - 60));
            this.amdu.transform.TransformPositionVerticalWithOffset((float) (-GlobalVars.GetCurrentColliderHeight() / 2 + 50));
            this.amdv = new GeneralFunctionButtonBase(this.amdu.transform, new System.Action(this.LoadDeepSeaStatusPanel), 100, 100);
            // Each level button gets ChangeToDeepSeaLevelDetail as its callback.
            ExecuteOnLevelButtons(metaDatas, new LevelButtonV2.OnLevel(this.ChangeToDeepSeaLevelDetail));
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetDeepSeaMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                // In the locked layout the description is always hidden, so only the map name
                // shows.
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            if (this.amem == null)
            {
                this.amem = new Porter();
            }
            this.amen = false;
        }

        /// <summary>
        /// Builds the purchase page. amdk is cleared first, and the counter shows "1 / n" whenever
        /// GetPageCount returns n greater than 1. Earlier status and exchange buttons are destroyed
        /// and none are created.
        /// </summary>
        public void InitPurchaseLevel()
        {
            InitLevelMetaBasicInfo();
            this.amdk = null;
            int num = 1;
            int num2 = GetPageCount();
            if (num2 > 1)
            {
                TextMesh component = this.amdp.GetComponent("TextMesh") as TextMesh;
                component.text = num.ToString() + " / " + num2.ToString();
            }
            this.amee = new BaseFigure(MapGeneralLogicDataV2.MapPaths[MapGeneralLogicV2.GetPurchaseMapID()], 0x470, 640);
            this.amee.GetTransform().gameObject.name = "MapView";
            this.amee.GetTransform().position = new Vector3(0f, -80f, 200f);
            // The level list is deliberately empty and amef is forced true, so this page never
            // shows the locked layout. Its contents come from the server reply or from
            // UpdatePurchaseLevelPage.
            List<LevelMetaDataV2> allLevelList = new List<LevelMetaDataV2>();
            this.amef = true;
            if (this.amdu != null)
            {
                this.amdv = null;
                UnityEngine.Object.Destroy(this.amdu);
            }
            if (this.amdw != null)
            {
                this.amdx = null;
                UnityEngine.Object.Destroy(this.amdw);
            }
            // With the empty list, the call gets no level metadata; the buttons are filled later
            // by the server reply or by UpdatePurchaseLevelPage.
            ExecuteOnLevelButtons(allLevelList, new LevelButtonV2.OnLevel(this.ChangeToPurchaseLevelDetail));
            if (this.amef)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
                this.MoveBasicButtonBack();
                // The purchase button is shown before the page content is requested or rebuilt.
                this.ShowLevelPurchaseBtn();
                // The flag is cleared right after the packet is sent, so the next entry rebuilds
                // from UpdatePurchaseLevelPage instead of sending again until something sets the
                // flag back. PurchasedLevelMeta is set to null along with it.
                if (LevelPurchaseGeneralLogic.NeedContactServerWhenEnteringStage)
                {
                    LevelPurchaseStageWritePacket writePacket = new LevelPurchaseStageWritePacket();
                    bool flag = MonoNetworkManagerV2.GetInstance().SendPack(writePacket);
                    LevelPurchaseGeneralLogic.NeedContactServerWhenEnteringStage = false;
                    LevelPurchaseGeneralLogic.PurchasedLevelMeta = null;
                }
                else
                {
                    this.UpdatePurchaseLevelPage();
                }
                // The title and description are scaled to zero again after the purchase button and
                // the branch above have run.
                base.transform.Find("StageTitleText").localScale = Vector3.zero;
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
            else
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.FULL_SIZE_SCALE;
                this.MoveBasicButtonAhead();
                base.transform.Find("StageTitleText").localScale = Vector3.one * 10f;
                CommonMenuUIData.TransformToString(base.transform.Find("StageTitleText"), MapGeneralLogicDataV2.MapNames[MapGeneralLogicV2.GetPurchaseMapID()], CommonMenuUIData.STANDARD_STICKCOLOR, true, new object[0]);
                base.transform.Find("StageActiveDespText").localScale = Vector3.zero;
            }
        }
    }
}
