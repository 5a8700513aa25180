/*
 * Builds the detail page for the world boss levels on top of MonoLevelDetailPageManager, routing
 * all setup through the special-level path. InitForSpecialLevel fills the title, stamina, event
 * mark, texts, drop list, buff text and a 3D boss figure in a fixed order. SetupTextUIs must run
 * before SetupDropList because it creates _frames and loads _curBossItem, which both the drop list
 * and GetWorldBossNum-based lookups then read. The boss stage number comes from the level's buff
 * ID and picks the progress text, the drop equipment and the figure prefab. Fight and equipment
 * clicks are intercepted to enforce the fight-count cap and to hand off to the equipment detail
 * page.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan {
    public class MonoWorldBossLevelDetailManager : MonoLevelDetailPageManager {
        /// <summary>
        /// Localization text IDs passed to LocalizationGeneralLogicData.GetText or
        /// CommonMenuUIData.SetupText.
        /// </summary>
        public const int LEFT_TIME_TEXT_ID = 10821;
        public const int FIGHT_COUNT_TEXT_ID = 10822;
        public const int HEADER_TEXT_ID = 10823;
        public const int NOT_OPEN_YET_TEXT_ID = 10175;
        public const int TOP_TEXT_ID = 10840;
        public const int FIGHT_COUNT_LIMIT_TEXT_ID = 10848;
        public const int FIGHT_TITLE_TEXT_ID = 10042;
        public const int PROGRESS_TEXT_ID = 10856;
        public const int WORLDBOSS_EQUIPMENT_TEXT_ID = 10860;

        /// <summary>
        /// Base buff IDs subtracted from a level's buff ID in GetWorldBossNum, for level 300 and
        /// level 310 respectively.
        /// </summary>
        private const int SPECIAL_BUFF_ID = 1500;
        private const int SPECIAL_BUFF_ID_2 = 1510;
        private const int LAST_STAGE_ID = 0;

        /// <summary>
        /// Indexed by GetWorldBossNum, so that result must stay within 0..3 for the progress text
        /// lookup.
        /// </summary>
        public static readonly int[] FORM_TEXT_IDS = new int[] { 0, 10853, 10854, 10855 };

        /// <summary>
        /// Current boss state, loaded in SetupTextUIs and read afterwards by SetupDropList and
        /// FightCallBack.
        /// </summary>
        private BossItem _curBossItem;

        public void InitForWorldBossLevelDetail(LevelMetaDataV2 level) {
            // Enters the base setup with the first argument 2; only InitForSpecialLevel is
            // overridden to do real work here.
            Init(2,level,0,false,0);
        }
        protected override void InitForNormalLevel() {
            // Throws InvalidStateException if the base class ever takes the normal-level path for
            // this page.
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Order matters: SetupTextUIs creates _frames and sets _curBossItem before SetupDropList
        /// uses them.
        /// </summary>
        protected override void InitForSpecialLevel() {
            SetupTitle();
            SetupStaminaContext();
            SetupEventMark();
            SetupTextUIs();
            SetupDropList();
            SetupLevelBuffContext();
            SetupFigures();
        }

        private void SetupTextUIs() {
            _frames = new List<EquipmentOnlyIconFrame>();
            _curBossItem = WorldBossGeneralLogic.GetCurBossItem();
            // The fight count, progress and group texts are shown only when the level is neither
            // unlocked nor available in NORMAL mode; otherwise the boss time or the not-open text
            // is shown instead.
            if (!_level.IsLevelUnlocked(LevelMetaDataV2.PlayMode.NORMAL) &&
                !_level.IsAvailable(LevelMetaDataV2.PlayMode.NORMAL)) {
                CommonMenuUIData.SetupText(transform.Find("FightCountText"),
                    string.Format("{0}: {1}/{2}", LocalizationGeneralLogicData.GetText(FIGHT_COUNT_TEXT_ID),
                        _curBossItem.GetFightCount(), WorldBossGeneralLogicData.LuckyVehimum),
                    CommonMenuUIData.TEXT_SIZE_1, true);
                CommonMenuUIData.SetupText(transform.Find("LeftTimeText"),
                    string.Format("{0}: {1}", LocalizationGeneralLogicData.GetText(PROGRESS_TEXT_ID),
                        LocalizationGeneralLogicData.GetText(FORM_TEXT_IDS[GetWorldBossNum()])),
                    CommonMenuUIData.TEXT_SIZE_1, true);

                CommonMenuUIData.SetupText(transform.Find("GroupText"),
                    "(" + WorldBossGeneralLogicData.GetItemName(_curBossItem.GetGroupID()) + ")",
                    CommonMenuUIData.TEXT_SIZE_1, true);
            } else {
                // Both the unlock check and the boss time are keyed by the boss index derived from
                // the level ID.
                if (_curBossItem.IsItemUnlocked(WorldBossGeneralLogic.GetBossIndex(_level.GetLevelID()))) {
                    CommonMenuUIData.SetupText(transform.Find("FightCountText"), NOT_OPEN_YET_TEXT_ID,
                        CommonMenuUIData.TEXT_SIZE_1, true);
                    CommonMenuUIData.SetupText(transform.Find("LeftTimeText"),
                        LocalizationGeneralLogicData.GetText(10809) + ": " +
                        _curBossItem.GetBossTime(WorldBossGeneralLogic.GetBossIndex(_level.GetLevelID())),
                        CommonMenuUIData.TEXT_SIZE_1, true);
                } else {
                    CommonMenuUIData.SetupText(transform.Find("LeftTimeText"), NOT_OPEN_YET_TEXT_ID,
                        CommonMenuUIData.TEXT_SIZE_1, true);
                    // Hides the fight count by scaling it to zero rather than deactivating it.
                    transform.Find("FightCountText").localScale = Vector3.zero;
                }
                transform.Find("GroupText").localScale = Vector3.zero;
                if (_fightButton != null) {
                    _fightButton.SetupButton();
                }
            } 
        }

        protected override void SetupDropList() {
            // Destroys any frames from an earlier call before building new ones.
            if (_frames != null) {
                if (_frames.Count > 0) {
                    for (int i = 0; i < _frames.Count; i++) {
                        _frames[i].Destroy();
                    }
                }
            }
            // Drop equipment depends on the boss index, the stage number from GetWorldBossNum and
            // the current group ID.
            int[] skins = WorldBossGeneralLogicData.GetDropEquipmentIDs(WorldBossGeneralLogic.GetBossIndex(_level.GetLevelID()),
                GetWorldBossNum(), _curBossItem.GetGroupID());
            if (skins.Length > 0) {
                for (int i = 0; i < skins.Length; i++) {
                    _frames.Add(new EquipmentOnlyIconFrame(EquipmentFrameButtonCallBack, skins[i]));
                    _frames[i].transform.parent = transform;
                    // Lays frames out four per row: for i = 5, column is 5 % 4 = 1 and row is 5 /
                    // 4 = 1, giving x = FRAME_X_START + FRAME_X_DISTANCE and y =
                    // -FRAME_X_DISTANCE.
                    _frames[i].transform.localPosition = new Vector3(FRAME_X_START + FRAME_X_DISTANCE*(i%4),
                        0 - FRAME_X_DISTANCE*(i/4), -0.1f);
                    _frames[i].transform.localScale = Vector3.one*0.8f;
                    _frames[i].Setup();
                }
                CommonMenuUIData.SetupText(transform.Find("EquipmentText"), WORLDBOSS_EQUIPMENT_TEXT_ID,
                    CommonMenuUIData.TEXT_SIZE_1, true);
            } else {
                // With no drops, the equipment caption is hidden by zero scale.
                transform.Find("EquipmentText").localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Derives the boss stage from the level buff ID: level 300 with buff 1502 gives 1502 -
        /// 1500 = 2; level 310 with buff 1513 gives 3; any other level gives 1.
        /// </summary>
        private int GetWorldBossNum() {
            int levelBuffID = _level.GetLevelBuffID();
            int num = 1;
            if (_level.GetLevelID() == 300) {
                num = levelBuffID - SPECIAL_BUFF_ID;
            } else if (_level.GetLevelID() == 310) {
                num = levelBuffID - SPECIAL_BUFF_ID_2;
            }
            return num;
        }

        /// <summary>
        /// Chooses a prefab by level ID and stage number; levels other than 300 and 310, or stages
        /// outside 1..3, leave figure null and nothing is spawned.
        /// </summary>
        private void SetupFigures() {
            int bossNum = GetWorldBossNum();
            Transform figureAnchor = transform.Find("FigureAnchor");
            Transform figure = null;
            if (_level.GetLevelID() == 300) {
                if (bossNum == 1) {
                    figure = ((GameObject)
                        Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_370/NPC_370Fox0"))).transform;
                    figure.parent = figureAnchor;
                    // Sets the Animator integer State to -1 on every spawned figure before it is
                    // placed.
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    figure.localScale = Vector3.one*1.6f;
                    figure.localPosition = new Vector3(-8, -89.89f, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                } else if (bossNum == 2) {
                    figure = ((GameObject) Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_370/NPC_370")))
                        .transform;
                    figure.parent = figureAnchor;
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    figure.localScale = Vector3.one*1.8f;
                    figure.localPosition = new Vector3(-122, -119, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                } else if (bossNum == 3) {
                    figure = ((GameObject)
                        Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_370/NPC_370Fox2"))).transform;
                    figure.parent = figureAnchor;
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    figure.localScale = Vector3.one;
                    figure.localPosition = new Vector3(-33, -62.48f, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                }
            } else if (_level.GetLevelID() == 310) {
                if (bossNum == 1) {
                    figure = ((GameObject) Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_460/NPC_460_Stage0"))).transform;
                    figure.parent = figureAnchor;
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    // The level 310 prefabs carry MonoNPC460EngineFlasher, which is hidden on
                    // spawn.
                    figure.GetComponent<MonoNPC460EngineFlasher>().Hide();
                    figure.localScale = Vector3.one;
                    figure.localPosition = new Vector3(-70, -89.89f, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                } else if (bossNum == 2) {
                    figure = ((GameObject) Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_460/NPC_460_Stage1"))).transform;
                    figure.parent = figureAnchor;
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    figure.GetComponent<MonoNPC460EngineFlasher>().Hide();
                    figure.localScale = Vector3.one;
                    figure.localPosition = new Vector3(-70, -30, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                } else if (bossNum == 3) {
                    figure = ((GameObject) Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_460/NPC_460_Stage2"))).transform;
                    figure.parent = figureAnchor;
                    figure.GetComponent<Animator>().SetInteger("State", -1);
                    figure.GetComponent<MonoNPC460EngineFlasher>().Hide();
                    figure.localScale = Vector3.one;
                    figure.localPosition = new Vector3(-90, -62.48f, 0);
                    figure.localRotation = new Quaternion(0, 0, 0, 0);
                }
            }
            if (figure != null) {
                // Only the first SkinnedMeshRenderer found under the figure gets the replacement
                // shader.
                figure.GetComponentInChildren<SkinnedMeshRenderer>().material.shader =
                    Shader.Find("lanraRa/Both Side UI Vertex Lit");
                figure.gameObject.layer = LayerMask.NameToLayer("HUDLayer");
                // GetComponentsInChildren includes the root transform, so the root and every
                // descendant end up on HUDLayer.
                Component[] allChild = figure.GetComponentsInChildren(typeof (Transform));
                foreach (Transform childTransform in allChild) {
                    childTransform.gameObject.layer = LayerMask.NameToLayer("HUDLayer");
                }
            }
        }

        protected override void SetupLevelBuffContext() {
            // Buff ID and ratio come from the design level and the mode mapped from _levelMode.
            int buffID = LevelDesignGlobalScript.GetLevelBuffID(_level.GetDesignLevelID(), _level.GetModeInDesign(_levelMode));
            float buffRatio = LevelDesignGlobalScript.GetLevelBuffRatio(_level.GetDesignLevelID(),_level.GetModeInDesign(_levelMode));
            if (buffID > 0) {
                var ratioSigh = new Regex(@"\#1");
                string content = LocalizationGeneralLogicData.GetText(PossiveGeneralLogicDataV2.POSSIVE_BUFF_2_DESC_DICT[buffID]);
                if (ratioSigh.IsMatch(content)) {
                    // Replaces each "#1" marker with the ratio as a percentage, e.g. 0.25 becomes
                    // "25".
                    content = ratioSigh.Replace(content, string.Empty + (buffRatio * 100));
                }
                // Drops everything up to and including the first newline; with no newline IndexOf
                // returns -1, so the whole text is kept.
                content = content.Substring(content.IndexOf("\n") + 1);
                CommonMenuUIData.SetupText(transform.Find("BuffText"), content, CommonMenuUIData.TEXT_SIZE_5, true);
                // The buff text is shown at 7.5 times scale, and hidden by zero scale when the
                // buff ID is not positive.
                transform.Find("BuffText").localScale = Vector3.one * 7.5f;
            } else {
                transform.Find("BuffText").localScale = Vector3.zero;
            }
        }

        public override void FightCallBack() {
            // Once the fight count reaches LuckyVehimum, a limit dialog is shown instead of
            // starting the fight; a dialog already open with that tag suppresses a second one.
            if (_curBossItem.GetFightCount() >= WorldBossGeneralLogicData.LuckyVehimum) {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null) {
                    Object.Instantiate(
                            AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog"))
                        .name = "GeneralSingleButtonDialog";
                    // Finds the new dialog by tag, so the loaded prefab must carry the
                    // GeneralSingleButtonDialog tag.
                    GameObject.FindWithTag("GeneralSingleButtonDialog")
                        .GetComponent<MonoGeneralSingleButtonDialog>()
                        .Init(FIGHT_TITLE_TEXT_ID, FIGHT_COUNT_LIMIT_TEXT_ID, OK_TEXT_ID, null);
                }
            } else {
                base.FightCallBack();
            }
        }

        /// <summary>
        /// Saved stamina is never offered for world boss levels, whatever the level or mode.
        /// </summary>
        public override bool CanUseStaminaSaved(LevelMetaDataV2 level, int levelMode) {
            return false;
        }

        protected override void RefreshAfterCharge() {
            base.RefreshAfterCharge();
            // After a charge, the fight button is rebuilt only when the level is unlocked or
            // available, matching the branch in SetupTextUIs that keeps the fight button.
            if (_level.IsLevelUnlocked(LevelMetaDataV2.PlayMode.NORMAL) ||
                _level.IsAvailable(LevelMetaDataV2.PlayMode.NORMAL)) {
                if (_fightButton != null) {
                    _fightButton.SetupButton();
                }
            }
        }

        public override void EquipmentFrameButtonCallBack(EquipmentMetaBase equipBase) {
            // Closes this page and any map page before opening equipment details.
            Destroy();
            if (GameObject.FindWithTag("MapPageManager")) {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            // Opens the equipment page only if one is not already present, passing 29 to Init
            // along with the current level, mode, saved-stamina flag and hard-level state.
            if (GameObject.Find("EquipmentDetailPageManager") == null) {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager"))
                    .name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                    .Init(equipBase, 29);
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                    .SetLevel(_level, _levelMode, _useSavedStamina, _hardLevel);
            }
        }

    }
}
