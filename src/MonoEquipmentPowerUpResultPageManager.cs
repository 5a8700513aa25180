/*
 * Shows the result of powering up a piece of equipment. It first lays out the pre-upgrade stats
 * from the static source equipment, then animates them toward the target equipment, which is read
 * by ID. Init builds the title, stat panels, skill frames or pet skill tabs, figure and buttons,
 * and queues one entry for each skill level gained. Update then fills the experience bar one level
 * at a time, rewriting the source's per-level data and every panel at each level-up, until
 * ShowFunctionButton swaps the source for the target. After that a staged sequence plays: an
 * optional star animation, one glowing pip per queued skill level, then a final state, and a tap
 * can skip ahead at each stage. Pet equipment also runs coroutines for the SYN level, SYN bar,
 * skill unlock and feed particle, picked by the feed effect type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Call order: SetSourceEquipment first, then Init on the instance once Awake has run. Update
    /// drives all timing from then on, and Destroy or one of the two button callbacks ends the
    /// page.
    /// </summary>
    public class MonoEquipmentPowerUpResultPageManager : MonoBehaviour
    {
        /// <summary>
        /// Localization IDs for this page's labels, looked up through
        /// LocalizationGeneralLogicData.GetTextFromID or passed to
        /// CommonMenuUIData.SetupTextWithFormat.
        /// </summary>
        public const int POWER_TEXT_ID = 10020;
        public const int AMMO_TEXT_ID = 10021;
        public const int RATE_TEXT_ID = 10022;
        public const int RATE_UNIT_TEXT_ID = 10023;
        public const int CURRENT_LV_TEXT_ID = 10024;
        public const int MAX_LV_TEXT_ID = 10025;
        public const int NEXT_EXP_TEXT_ID = 10027;
        public const int ADD_HP_TEXT_ID = 10034;
        public const int STAR_LEVEL_TEXT_ID = 10632;
        public const int COSTUME_STAR_TITLE_TEXT_ID = 10636;
        public const int SKILL_STAR_TITLE_TEXT_ID = 10637;
        public const int ADDITIONAL_ADD_TEXT_ID = 14245;
        public const int EXP_ADD_RATIO_TEXT_ID = 10688;
        public const int CONTINUE_POWER_UP_TEXT_ID = 10765;
        public const int HOMOLOGY_TEXT_ID = 10994;

        /// <summary>
        /// Exit scenario code. It is the only value BackCallBack accepts, and in Init it also
        /// relabels the function button with CONTINUE_POWER_UP_TEXT_ID.
        /// </summary>
        public const int FROM_POWER_UP_ANI_TO_POWER_UP_RESULT = 1;

        /// <summary>
        /// Pause in seconds, tracked by m_lateSed, after each level-up before the bar starts
        /// filling again.
        /// </summary>
        private const float LEVEL_UP_EACH_DURATION = 0.35f;
        /// <summary>
        /// Experience bar fill speed in ratio per second, so an empty bar fills in 1 / 2.5 = 0.4 s.
        /// </summary>
        private const float TIME_MUL = 2.5f;
        /// <summary>
        /// Seconds between successive skill-level reveals while m_starShowStatus is 2.
        /// </summary>
        private const float WAIT_FOR_EXIT = 1.3f;
        private const float PAUSE_TIME_BETWEEN = 0.3f;

        private const int FROM_SOURCE_TO_POWER_UP = 0;
        private const int FROM_POWER_UP_TO_DOWN = 1;
        private const int FROM_DOWN_TO_FINAL = 2;
        private const int FROM_FINAL_TO_SOURCE = 3;

        /// <summary>
        /// Starting value of m_waitForNewTime: taps cannot skip the level animation until it has
        /// run this long.
        /// </summary>
        private const float WAIT_FOR_NEW_PAGE = 1.3f;

        /// <summary>
        /// Starting value of m_highLightSed, so the first skill-level reveal comes WAIT_FOR_EXIT -
        /// 0.5 = 0.8 s after status 2 begins, instead of a full 1.3 s.
        /// </summary>
        private const float HIGHLIGHT_TIME = 0.5f;
        /// <summary>
        /// Length in seconds of one pip glow. Update brightens the pip while m_hiddenSec falls from
        /// 0.9 to 0.45, and fades it while m_hiddenSec falls from 0.45 to 0.
        /// </summary>
        private const float HEIGHLIGHT_HALF_TIME = 0.9f;
        /// <summary>
        /// Delay loaded into m_lateHiddenSec at stage changes. While it runs, Update returns before
        /// the bar, star, reveal and tab updates.
        /// </summary>
        private const float LATE_START_TIME = 0.1f;
        private const float WAIT_EMMITION_TIME = 0.9f;

        private const int UNION_INTEGRATION_ELEMENT_TEXT_ID = 10927;

        private const float PARTICLE_WAIT_TIME = 2f;
        private const float RATIO_RESTORE_TIME = 0.3f;
        private const float HIDE_DEBUG_TIME = 0.5f;
        private const float PET_LEVEL_UP_EACH_DURATION = 0.8f;


        /// <summary>
        /// Equipment after the power-up, fetched in Init from m_targetEquipID; every animation runs
        /// toward its values.
        /// </summary>
        private EquipmentMetaBase m_targetEquip;
        /// <summary>
        /// Kept across Init calls, because an equipID of 0 reuses the ID stored earlier.
        /// </summary>
        private int m_targetEquipID;

        /// <summary>
        /// Pre-upgrade equipment, shared by every instance and set through SetSourceEquipment. It
        /// must be set before Init, which reads it throughout. Update advances its level with
        /// SetSourceEquipmentDynData, and ShowFunctionButton replaces it with the target, so after
        /// the animation it no longer holds the old values.
        /// </summary>
        private static EquipmentMetaBase m_sourceEquip = null;


        /// <summary>
        /// Level currently shown by the experience animation. 0 means no level animation is
        /// running, which also switches tap handling to the star and skill stages.
        /// </summary>
        private int m_currentState;
        /// <summary>
        /// Bar fill for m_currentState's level, from 0 to 1, raised each frame by TIME_MUL times
        /// the frame time.
        /// </summary>
        private float m_currentExpRatio;
        /// <summary>
        /// Countdown from WAIT_FOR_NEW_PAGE, reduced only while the level animation runs; a tap
        /// skips the animation only once it reaches 0.
        /// </summary>
        private float m_waitForNewTime;

        private BackButton m_backButton;
        private GeneralLongFunctionButton m_funcButton;
        private EquipmentTitle m_equipTitle;
        private BaseStaticPanel m_upperPanel;
        private BaseStaticPanel m_lowerPanel;
        /// <summary>
        /// Lower-panel experience bar; for pets, m_vessel_expBar is the SYN bar animated by
        /// PlayPetCurSynUpAni.
        /// </summary>
        private ExpProgressBar m_expBar;
        private ExpProgressBar m_vessel_expBar;
        /// <summary>
        /// Skill detail frames whose positions Init and Update use as prop indices: up to two
        /// SkillFrameV2 frames for normal equipment, or one tab detail frame per pet skill.
        /// </summary>
        private List<Transform> m_frames;

        /// <summary>
        /// Pause timer after a level-up. It is nonzero while pausing, grows each frame, and resets
        /// to 0 once past LEVEL_UP_EACH_DURATION, which lets the bar fill again.
        /// </summary>
        private float m_lateSed;
        /// <summary>
        /// Star-bonus display. InitStarText creates it only for weapon, costume and equip-skill
        /// types, so it can stay null.
        /// </summary>
        private EquipmentStarText m_starText;
        /// <summary>
        /// Upper-panel row that carries the star bonus: 0 for damage, 1 for ammo or costume HP. It
        /// stays -1 when no star row is assigned, and then RefreshEquipDynData writes every weapon
        /// row as plain text.
        /// </summary>
        private int m_currPropIndex;
        /// <summary>
        /// Pet skill tabs, created only for pets by CheckIfHaveUltraSkillInPet.
        /// </summary>
        private TabManagerBase m_tabManager;

        /// <summary>
        /// Stage after the level animation: 0 not reached yet, 1 star animation, 2 revealing queued
        /// skill levels, 3 done.
        /// </summary>
        private int m_starShowStatus;
        /// <summary>
        /// Parallel queues built in Init. m_lvList holds the frame index and m_propLevelList the
        /// level to show, one pair per skill level gained, and Update consumes them from the front
        /// one pair per reveal.
        /// </summary>
        private List<int> m_lvList;
        private List<int> m_propLevelList;
        /// <summary>
        /// Pip glow timer, set to HEIGHLIGHT_HALF_TIME on each reveal and counted down to 0 in
        /// Update.
        /// </summary>
        private float m_hiddenSec;
        /// <summary>
        /// Delay in seconds; while it is positive, Update counts it down and returns early.
        /// </summary>
        private float m_lateHiddenSec;
        /// <summary>
        /// Time since the last skill-level reveal, compared against WAIT_FOR_EXIT.
        /// </summary>
        private float m_highLightSed;
        /// <summary>
        /// Bright pip of the level being revealed; it carries the temporary effect shader and the
        /// flash particle.
        /// </summary>
        private Transform m_livePropLevelTransform;
        /// <summary>
        /// Emission colours for the pip glow: the start (alpha 0), the peak, and the end of the
        /// fade.
        /// </summary>
        private Color m_defaultFix = new Color(0.392f, 0.392f, 0.392f, 0f);
        private Color m_highLightFix = new Color(0.7f, 0.7f, 0.7f, 1f);
        private Color m_hiddenFix = new Color(0.392f, 0.392f, 0.392f, 0.392f);
        /// <summary>
        /// Flash particle parented to the current pip. Its Lightbeams and EclipseGlow emitters are
        /// stopped when the glow ends.
        /// </summary>
        private GameObject m_effectRunningLightning;
        /// <summary>
        /// Scenario code passed to Init. It decides the function button label and where
        /// BackCallBack goes.
        /// </summary>
        private int m_exitScanior;
        /// <summary>
        /// Pet feed kind given to Init. It chooses which pet coroutines animate, which tab is
        /// selected and which particle plays.
        /// </summary>
        private FeedPetEffectType m_feedPetEffectType;
        /// <summary>
        /// Description text of the pet tab to flicker. It is set only for FeedUltraSkill, and
        /// PlayUltraSkillUnLock does nothing while it is null.
        /// </summary>
        private GameObject m_beFlickedText;

        /// <summary>
        /// Builds the back button and sets the animation state before Init runs. With
        /// m_currentState at 0, Update runs no level animation until Init loads the source level.
        /// </summary>
        private void Awake()
        {
            GameObject backButton = UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/General/BackButton")) as GameObject;
            this.m_backButton = new BackButton(backButton.transform, delegate
            {
                this.BackCallBack();
            });
            this.m_currentState = 0;
            this.m_currentExpRatio = 0f;
            this.m_lateSed = 0f;
            this.m_frames = new List<Transform>();
            this.m_waitForNewTime = WAIT_FOR_NEW_PAGE;
            this.m_currPropIndex = -1;
            this.m_starShowStatus = 0;
            this.m_lvList = new List<int>();
            this.m_propLevelList = new List<int>();
            this.m_highLightSed = HIGHLIGHT_TIME;
        }

        /// <summary>
        /// Builds the whole page from the static source equipment and the target equipment with the
        /// given ID, starts the pet coroutines and queues the skill-level reveals.
        /// SetSourceEquipment must have been called first.
        /// </summary>
        public void Init(int equipID, float exp_add_ratio, int scanior, FeedPetEffectType feedPetEffectType, int feedPetEffectValue)
        {
            // An ID of 0 keeps the target ID from an earlier Init.
            if (equipID != 0)
            {
                this.m_targetEquipID = equipID;
            }
            this.m_exitScanior = scanior;
            this.m_targetEquip = EquipmentGeneralLogic.GetTargetEquip(this.m_targetEquipID);
            if (this.m_targetEquip != null && this.m_targetEquip.getEquipType() == EquipTypeV2.ET_PET)
            {
                SuperDebug.Log(17, "equip skill :" + this.m_targetEquip.GetPropLevel(0) + " " + this.m_targetEquip.GetPropLevel(1) + " " + this.m_targetEquip.GetPropLevel(2) + " ");
            }
            this.m_feedPetEffectType = feedPetEffectType;
            // Without a target equipment Init stops here, leaving only the back button; all the
            // layout below assumes a target exists.
            if (this.m_targetEquip == null)
            {
                return;
            }
            this.m_equipTitle = new EquipmentTitle(this.m_targetEquipID);
            // The title is anchored to the back button, then shifted 460 units right and 5 units
            // down.
            this.m_equipTitle.go.position = this.m_backButton.go.position;

            this.m_equipTitle.go.position += new Vector3(460, -5, 0);
            // Upper panel by target type: weapons get three value rows, costumes a star title and
            // an HP row, pets a header plus three value rows. Skill and goods types get no upper
            // panel here, and an unknown type throws.
            switch (this.m_targetEquip.getEquipType())
            {
                case EquipTypeV2.ET_WEAPON:
                    {
                        this.m_upperPanel = new BaseStaticPanel(170, 144, 36);
                        BaseStaticPanel upperPanel = this.m_upperPanel;
                        Transform t = upperPanel.SetItem(6f, 2f, 2f);
                        // GetValue(1) to GetValue(3) fill rows 0 to 2; RefreshEquipDynData
                        // rewrites them later with the same mapping.
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(1), CommonMenuUIData.LightTextBgColor, true);
                        t = upperPanel.SetItem(6f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(2), CommonMenuUIData.LightTextBgColor, true);
                        t = upperPanel.SetItem(6f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(3), CommonMenuUIData.LightTextBgColor, true);
                        break;
                    }
                case EquipTypeV2.ET_COSTUME:
                    {
                        this.m_upperPanel = new BaseStaticPanel(170, 144, 36);
                        BaseStaticPanel upperPanel = this.m_upperPanel;
                        Transform t = upperPanel.SetItem(6f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, LocalizationGeneralLogicData.GetTextFromID(COSTUME_STAR_TITLE_TEXT_ID), CommonMenuUIData.LightTextBgColor, true);
                        t = upperPanel.SetItem(6f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, LocalizationGeneralLogicData.GetTextFromID(ADD_HP_TEXT_ID) + " " + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.HealthVal, CommonMenuUIData.LightTextBgColor, true);
                        break;
                    }
                case EquipTypeV2.ET_EQUIPSKILL:
                case EquipTypeV2.ET_SKILL:
                case EquipTypeV2.ET_UNIVERSALSKILL:
                    {
                        break;
                    }
                case EquipTypeV2.ET_PET:
                    {
                        this.m_upperPanel = new BaseStaticPanel(170, 144, 36);
                        BaseStaticPanel upperPanel = this.m_upperPanel;
                        Transform t = upperPanel.SetItem(5.5f, 2f, 2f);
                        CommonMenuUIData.SetupTextWithFormat(t, 10991, CommonMenuUIData.HighLightTextBgColor, true, new object[0]);
                        t = upperPanel.SetItem(5.5f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(1), CommonMenuUIData.LightTextBgColor, true);
                        t = upperPanel.SetItem(5.5f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(2), CommonMenuUIData.LightTextBgColor, true);
                        t = upperPanel.SetItem(5.5f, 2f, 2f);
                        CommonMenuUIData.SetupText(t, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(3), CommonMenuUIData.LightTextBgColor, true);
                        break;
                    }
                case EquipTypeV2.ET_GOODS:
                    {
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // The panel's x is half the screen width minus 50 minus its width, so a wider panel
            // moves left; it sits 38 units below the title.
            if (this.m_upperPanel != null)
            {
                BaseStaticPanel upperPanel = this.m_upperPanel;
                upperPanel.go.SetPositionX((float)(GlobalVars.SCREEN_WIDTH / 2 - 50 - upperPanel.w));
                upperPanel.go.SetPositionY(this.m_equipTitle.go.position.y - 38f);
                upperPanel.go.SetPositionZ(150f);
            }
            // Lower-panel rows are added in a fixed order that later code reads by index: 0 level
            // text, 1 experience bar, 2 next-exp text, 3 SYN text for pets or star text when the
            // target has stars.
            this.m_lowerPanel = new BaseStaticPanel(240, 144, 28);
            BaseStaticPanel item = this.m_lowerPanel;
            Transform item2 = item.SetItem(5.5f, 2f, 2f);
            CommonMenuUIData.SetupText(item2, LocalizationGeneralLogicData.GetTextFromID(CURRENT_LV_TEXT_ID) + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.Lv + " " + LocalizationGeneralLogicData.GetTextFromID(MAX_LV_TEXT_ID) + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.MaxLv, CommonMenuUIData.LightTextBgColor, true);
            this.m_expBar = item.SetItem(2f, 2f);
            // The bar starts at the source fill; Update counts it up from there.
            this.m_expBar.setPercentage(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.curExpRatio);
            this.m_expBar.setNumber(0f);
            item2 = item.SetItem(5.5f, 2f, 2f);
            CommonMenuUIData.SetupText(item2, LocalizationGeneralLogicData.GetTextFromID(NEXT_EXP_TEXT_ID) + " " + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.NextExp, CommonMenuUIData.LightTextBgColor, true);
            // Pets first get the target SYN level here. For FeedSYN, however, PlaySynLevelUpAni
            // runs up to its first yield inside StartCoroutine and rewrites the row with the
            // source level before animating toward the target.
            if (m_targetEquip.getEquipType() == EquipTypeV2.ET_PET && m_targetEquip is PetMeta)
            {
                PetMeta m_targetPet = m_targetEquip as PetMeta;
                item2 = item.SetItem(5.5f, 2f, -4f);
                CommonMenuUIData.SetupText(item2, LocalizationGeneralLogicData.GetTextFromID(HOMOLOGY_TEXT_ID) + " " + m_targetPet.GetSYNLevel() + " / " + m_targetPet.GetMaxSYNLevel(), CommonMenuUIData.LightTextBgColor, true);
                var targetPetObj = StartCoroutine(PlaySynLevelUpAni(item2));
                this.m_vessel_expBar = item.SetProgressItem(2f, -4f);
                // PlayPetCurSynUpAni uses m_vessel_expBar, so it is started only after the bar has
                // been created.
                var PlayPetCurSynUpAniOjb = StartCoroutine(PlayPetCurSynUpAni());
                this.m_vessel_expBar.setNumber(0f);
            }
            else if (this.m_targetEquip.getEquipStarNum() > 0)
            {
                // Reached only for non-pets whose target has stars. The row is highlighted only
                // when the source already had stars.
                item2 = item.SetItem(6f, 2f, 2f);
                item2.parent.name = "StarPanelItem";
                CommonMenuUIData.SetupText(item2, LocalizationGeneralLogicData.GetTextFromID(STAR_LEVEL_TEXT_ID) + " +" + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum(), (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum() <= 0) ? CommonMenuUIData.LightTextBgColor : CommonMenuUIData.HighLightTextBgColor, true);
            }
            // The lower panel uses the upper panel's rule with 235 instead of 50, so it sits
            // further left, at the same height.
            this.m_lowerPanel.go.SetPositionX((float)(GlobalVars.SCREEN_WIDTH / 2 - 235 - item.w));
            this.m_lowerPanel.go.SetPositionY(this.m_equipTitle.go.position.y - 38f);
            this.m_lowerPanel.go.SetPositionZ(150f);
            // Without force, a star display is built only when the source already has stars;
            // ShowFunctionButton calls InitStarText(true) later when stars are gained from zero.
            this.InitStarText(false);
            // Normal equipment gets up to two fixed skill frames; pets get one tab per skill.
            // PlayUltraSkillUnLock is started after CheckIfHaveUltraSkillInPet because its body up
            // to the first yield runs at once and needs m_beFlickedText to be set already.
            switch (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipType())
            {
                case EquipTypeV2.ET_WEAPON:
                case EquipTypeV2.ET_COSTUME:
                case EquipTypeV2.ET_EQUIPSKILL:
                case EquipTypeV2.ET_SKILL:
                case EquipTypeV2.ET_UNIVERSALSKILL:
                case EquipTypeV2.ET_GOODS:
                    {
                        this.CheckIfHaveSkill();
                        break;
                    }
                case EquipTypeV2.ET_PET:
                    {
                        this.CheckIfHaveUltraSkillInPet();
                        StartCoroutine(PlayUltraSkillUnLock());
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // Figure centre: halfway between the screen's left edge and the lower panel's x.
            // Example: a width of 1136 and a panel x of 100 give (-568 + 100) / 2 = -234.
            float item3 = (-GlobalVars.SCREEN_WIDTH / 2 + this.m_lowerPanel.go.position.x) / 2f;
            BaseFigure baseFigure;
            BasePetAvatar petAvatar;
            switch (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipType())
            {
                case EquipTypeV2.ET_WEAPON:
                case EquipTypeV2.ET_COSTUME:
                case EquipTypeV2.ET_EQUIPSKILL:
                case EquipTypeV2.ET_SKILL:
                case EquipTypeV2.ET_UNIVERSALSKILL:
                case EquipTypeV2.ET_GOODS:
                    {
                        baseFigure = new BaseFigure(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetFigurePath(), 0, 0);
                        baseFigure.go.position = new Vector3(item3, -30f, 150f);
                        baseFigure.go.name = "Figure";
                        baseFigure.go.transform.parent = base.transform;
                        break;
                    }
                case EquipTypeV2.ET_PET:
                    {
                        // The pet avatar is named Figure and parented here so that
                        // PlayPetPowerUpParticle can find it under this transform when it wakes
                        // after 0.8 s.
                        petAvatar = PetManager.GetPetAvatarByPetMateInBoxPage(m_targetEquip as PetMeta, new Vector3(item3, -150f, 150f), null);
                        petAvatar.disableSoText();
                        petAvatar.GetPetTransform().name = "Figure";
                        petAvatar.GetPetTransform().transform.parent = base.transform;
                        petAvatar.DoUpdate();
                        StartCoroutine(PlayPetPowerUpParticle());
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }

            // The cost text is named CostText so RefreshEquipDynData can find it again under this
            // transform.
            Transform transform = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/General/GeneralSmallText"))).transform;
            transform.name = "CostText";
            transform.position = this.m_lowerPanel.go.position - new Vector3(150, 20, 0);
            CommonMenuUIData.SetupText(transform, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.CostText, CommonMenuUIData.LightTextBgColor, true);
            transform.parent = base.transform;
            Transform transform2 = ((GameObject)GameObject.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/General/GeneralLongFunctionButton"))).transform;
            transform2.name = "FunctionButton";
            transform2.position = new Vector3(item3, -255f, 150f);
            transform2.tag = "GeneralLongFunctionButton";
            // The function button always leads to FuncCallBack; only its label depends on the
            // scenario.
            this.m_funcButton = new GeneralLongFunctionButton(transform2, delegate
            {
                this.FuncCallBack();
            });
            switch (this.m_exitScanior)
            {
                case FROM_POWER_UP_ANI_TO_POWER_UP_RESULT:
                    {
                        // In scenario 1 the button shows the continue text; any other code keeps
                        // the prefab's label.
                        CommonMenuUIData.SetupTextWithFormat(transform2.Find("ButtonText"), CONTINUE_POWER_UP_TEXT_ID, CommonMenuUIData.BrightTextBgColor, true, new object[0]);
                        break;
                    }
                default:
                    break;
            }
            // Setting m_currentState to the source level switches on the experience animation in
            // Update, as long as that level is nonzero.
            this.m_currentState = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.Lv;
            this.m_currentExpRatio = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.curExpRatio;
            // Queues one reveal for each skill level gained, in frame order. Example: a frame at
            // source level 1 and target level 3 adds frame index 0 twice, with levels 2 and 3. A
            // frame with no gain, or with a lower target level, adds nothing.
            int num = this.m_frames.Count;
            int num2 = 0;
            while (num2 < num)
            {
                int num3 = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(num2);
                int num4 = this.m_targetEquip.GetPropLevel(num2);
                int num5 = 1;
                while (num5 <= num4 - num3)
                {
                    this.m_lvList.Add(num2);
                    this.m_propLevelList.Add(num3 + num5);
                    num5++;
                }
                num2++;
            }
            // Nothing to animate: the source is already at the target level with at least the
            // target fill, or its level equals the target's max level, so the later stages start
            // at once.
            if ((this.m_currentState == this.m_targetEquip.Lv && this.m_currentExpRatio >= this.m_targetEquip.curExpRatio) || this.m_currentState == this.m_targetEquip.MaxLv)
            {
                this.ShowFunctionButton();
            }
        }

        /// <summary>
        /// Creates m_starText on the upper-panel row that carries the star bonus and links it to
        /// lower-panel row 3, for weapons, costumes and equip skills; other types get none. force
        /// builds it even when the source has no stars.
        /// </summary>
        public void InitStarText(bool force)
        {
            int starPropTypeIndex;
            Transform item;
            int targetEquipType = this.m_targetEquip.getEquipType();
            switch (targetEquipType)
            {
                case EquipTypeV2.ET_WEAPON:
                    {
                        if (force || MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum() > 0)
                        {
                            string displyType = WeaponGeneralLogicV2.GetWeaponShowPropDescribe(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarPropType);
                            // Weapons pick the row from the star property's description. damage
                            // uses upper row 0 with the target's damage, ammo uses row 1 with the
                            // target's ammo, and any other kind throws.
                            switch (displyType)
                            {
                                case "damage":
                                    {
                                        this.m_currPropIndex = 0;
                                        starPropTypeIndex = this.m_targetEquip.GetDamage();
                                        break;
                                    }
                                case "ammo":
                                    {
                                        this.m_currPropIndex = 1;
                                        starPropTypeIndex = this.m_targetEquip.GetAmmo();
                                        break;
                                    }
                                default:
                                    throw new MoleExceptions.InvalidStateException();
                            }
                            this.m_starText = new EquipmentStarText(this.m_upperPanel.GetItemHolder(this.m_currPropIndex), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum());
                            this.m_starText.ajbg(this.m_upperPanel.GetItemHolder(this.m_currPropIndex), WeaponGeneralLogicV2.GetWeaponShowPropHoldV2(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarPropType, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum()));
                            this.m_starText.ajbg(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum(), this.m_targetEquip.getEquipStarNum(), starPropTypeIndex, WeaponGeneralLogicV2.GetWeaponShowPropBase(this.m_targetEquip.StarPropType), false, this.m_lowerPanel.GetItem(3));
                        }
                        break;
                    }
                case EquipTypeV2.ET_COSTUME:
                    {
                        if (force || MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum() > 0)
                        {
                            // Costume stars sit on the HP row, which is row 1.
                            this.m_currPropIndex = 1;
                            this.m_starText = new EquipmentStarText(this.m_upperPanel.GetItemHolder(this.m_currPropIndex), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum());
                            this.m_starText.ajbg(this.m_upperPanel.GetItemHolder(this.m_currPropIndex), CostumeGeneralLogicV2.apyq(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarPropType, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum()));
                            this.m_starText.ajbg(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum(), this.m_targetEquip.getEquipStarNum(), this.m_targetEquip.HealthVal, CostumeGeneralLogicV2.ynn(this.m_targetEquip.StarPropType), false, this.m_lowerPanel.GetItem(3));
                        }
                        break;
                    }
                case EquipTypeV2.ET_EQUIPSKILL:
                    {
                        if (force || MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum() > 0)
                        {
                            // Equip skills get no upper panel from Init, so one is built here with
                            // a title row and an empty row 1 for m_starText to fill. It is placed
                            // with the same rule Init uses for the upper panel.
                            float star_value = PossiveGeneralLogicV2.aqqy(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarPropType, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum());
                            m_upperPanel = new BaseStaticPanel(170, 144, 36);
                            item = this.m_upperPanel.SetItem(6f, 2f, 2f);
                            CommonMenuUIData.SetupText(item, LocalizationGeneralLogicData.GetTextFromID(SKILL_STAR_TITLE_TEXT_ID), CommonMenuUIData.LightTextBgColor, true);
                            item = this.m_upperPanel.SetItem(6f, 2f, 2f);
                            CommonMenuUIData.SetupText(item, string.Empty, CommonMenuUIData.LightTextBgColor, true);
                            m_upperPanel.go.SetPositionX((float)(GlobalVars.SCREEN_WIDTH / 2 - 50 - this.m_upperPanel.w));
                            m_upperPanel.go.SetPositionY(this.m_equipTitle.go.position.y - 38f);
                            m_upperPanel.go.SetPositionZ(150f);
                            this.m_starText = new EquipmentStarText(this.m_upperPanel.GetItemHolder(1), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum());
                            this.m_starText.ajbh(this.m_upperPanel.GetItemHolder(1), LocalizationGeneralLogicData.GetTextFromID(ADDITIONAL_ADD_TEXT_ID), "%", star_value);
                            this.m_starText.ajbg(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum(), this.m_targetEquip.getEquipStarNum(), star_value, PossiveGeneralLogicV2.aadi[this.m_targetEquip.StarPropType], true, this.m_lowerPanel.GetItem(3));
                        }
                        break;
                    }
                case EquipTypeV2.ET_SKILL:
                case EquipTypeV2.ET_PET:
                case EquipTypeV2.ET_GOODS:
                case EquipTypeV2.ET_UNIVERSALSKILL:
                    {
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Rewrites every panel from the static source equipment. During the level animation the
        /// source has just been moved to the next level, and ShowFunctionButton calls this after
        /// the source has become the target, so the same code shows both intermediate and final
        /// values.
        /// </summary>
        public void RefreshEquipDynData()
        {
            int targetEquipType = this.m_targetEquip.getEquipType();
            switch (targetEquipType)
            {
                case EquipTypeV2.ET_WEAPON:
                    {
                        // Weapon rows 0 to 2 show GetValue(1) to GetValue(3), except the row held
                        // by m_starText, which is updated through it with the source's StarRatio.
                        for (int i = 0; i < 3; i++)
                        {
                            if (this.m_currPropIndex == i)
                            {
                                this.m_starText.ajbg(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarRatio);
                            }
                            else
                            {
                                CommonMenuUIData.SetupText(this.m_upperPanel.GetItem(i), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(i + 1), CommonMenuUIData.LightTextBgColor, true);
                            }
                        }
                        break;
                    }
                case EquipTypeV2.ET_COSTUME:
                    {
                        // Costumes without a star display get plain HP text in row 1 instead.
                        if (this.m_starText != null)
                        {
                            this.m_starText.ajbg(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.StarRatio);
                        }
                        else
                        {
                            CommonMenuUIData.SetupText(this.m_upperPanel.GetItem(1), LocalizationGeneralLogicData.GetTextFromID(ADD_HP_TEXT_ID) + " " + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.HealthVal, CommonMenuUIData.LightTextBgColor, true);
                        }
                        break;
                    }
                case EquipTypeV2.ET_PET:
                    {
                        // Row 0 is the fixed header, so only rows 1 to 3 are rewritten, with
                        // GetValue(1) to GetValue(3).
                        for (int i = 1; i < 4; i++)
                        {
                            CommonMenuUIData.SetupText(this.m_upperPanel.GetItem(i), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetValue(i), CommonMenuUIData.LightTextBgColor, true);
                        }
                        break;
                    }
                case EquipTypeV2.ET_EQUIPSKILL:
                case EquipTypeV2.ET_SKILL:
                case EquipTypeV2.ET_GOODS:
                case EquipTypeV2.ET_UNIVERSALSKILL:
                    {
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            CommonMenuUIData.SetupText(this.m_lowerPanel.GetItem(0), LocalizationGeneralLogicData.GetTextFromID(CURRENT_LV_TEXT_ID) + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.Lv + " " + LocalizationGeneralLogicData.GetTextFromID(MAX_LV_TEXT_ID) + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.MaxLv, CommonMenuUIData.LightTextBgColor, true);
            CommonMenuUIData.SetupText(base.transform.Find("CostText"), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.CostText, CommonMenuUIData.LightTextBgColor, true);
            CommonMenuUIData.SetupText(this.m_lowerPanel.GetItem(2), LocalizationGeneralLogicData.GetTextFromID(NEXT_EXP_TEXT_ID) + " " + MonoEquipmentPowerUpResultPageManager.m_sourceEquip.NextExp, CommonMenuUIData.LightTextBgColor, true);
            this.m_expBar.setPercentage(MonoEquipmentPowerUpResultPageManager.m_sourceEquip.curExpRatio);
            this.m_expBar.setNumber(0f);
            // Pets also rewrite row 3 with the target SYN level and reset the SYN bar's number.
            if (this.m_targetEquip.getEquipType() == EquipTypeV2.ET_PET && this.m_targetEquip is PetMeta)
            {
                PetMeta m_targetPet = this.m_targetEquip as PetMeta;
                CommonMenuUIData.SetupText(this.m_lowerPanel.GetItem(3), LocalizationGeneralLogicData.GetTextFromID(HOMOLOGY_TEXT_ID) + " " + m_targetPet.GetSYNLevel() + " / " + m_targetPet.GetMaxSYNLevel(), CommonMenuUIData.LightTextBgColor, true);
                this.m_vessel_expBar.setNumber(0f);
            }
            // Skill frames are rewritten only before the star stage. ShowFunctionButton sets
            // m_starShowStatus before calling this method, so the frames keep their pre-upgrade
            // text for the reveals.
            if (this.m_starShowStatus == 0)
            {
                for (int i = 0; i < this.m_frames.Count; i++)
                {
                    Transform transform = this.m_frames[i];
                    CommonMenuUIData.SetupText(transform.Find("TitleText"), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetTitle(i), CommonMenuUIData.HighLightTextBgColor, true);
                    if (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(i) > 0)
                    {
                        string str = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropFromLevel(i, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(i), CommonMenuUIData.LightTextBgColor, CommonMenuUIData.LightTextHighBgColor);
                        CommonMenuUIData.SetupRichText(transform.Find("DespText"), str);
                        MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(transform, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(i), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevelMax(i));
                    }
                    else
                    {
                        string str = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetDescrip(i);
                        CommonMenuUIData.SetupText(transform.Find("DespText"), str, CommonMenuUIData.LightTextBgColor, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a SkillFrameV2 frame for each of the first two source skills that has a non-empty
        /// title, stacked 125 units apart below the title, and records at most two of them in
        /// m_frames.
        /// </summary>
        private void CheckIfHaveSkill()
        {
            int num = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetSkillNum();
            for (int num2 = 0; num2 < num && num2 < 2; num2++)
            {
                string title = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetTitle(num2);
                if (!string.IsNullOrEmpty(title))
                {
                    Transform transform = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/Equipment/SkillFrameV2"))).transform;
                    CommonMenuUIData.SetupText(transform.Find("TitleText"), title, CommonMenuUIData.HighLightTextBgColor, true);
                    // A skill that already has levels shows its level description and filled pips.
                    // Otherwise it shows the plain description, plus empty pips (0 of max) when
                    // the target has levels, so the reveal stage has pips to light.
                    if (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(num2) > 0)
                    {
                        string prop = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropFromLevel(num2, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(num2), CommonMenuUIData.LightTextBgColor, CommonMenuUIData.LightTextHighBgColor);
                        CommonMenuUIData.SetupRichText(transform.Find("DespText"), prop);
                        MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(transform, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevel(num2), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevelMax(num2));
                    }
                    else
                    {
                        string desc = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetDescrip(num2);
                        CommonMenuUIData.SetupText(transform.Find("DespText"), desc, CommonMenuUIData.LightTextBgColor, true);
                        if (this.m_targetEquip.GetPropLevel(num2) > 0)
                        {
                            MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(transform, 0, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevelMax(num2));
                        }
                    }
                    // Element 1 gets a scaled mark using the same text ID as
                    // UNION_INTEGRATION_ELEMENT_TEXT_ID.
                    if (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetElement(num2) == 1)
                    {
                        transform.Find("ElementMark").localScale = Vector3.one * 0.9f;
                        CommonMenuUIData.SetupTextWithFormat(transform.Find("ElementMark/ElementText"), 10927, CommonMenuUIData.BrightTextBgColor, true, new object[0]);
                    }
                    transform.SetPositionX((float)(GlobalVars.SCREEN_WIDTH / 2 - 265));
                    // Example: skill 1 sits 273 + 125 = 398 units below the title.
                    transform.SetPositionY(this.m_equipTitle.go.position.y - 273f - num2 * 125);
                    transform.SetPositionZ(150f);
                    transform.parent = base.transform;
                    if (this.m_frames.Count < 2)
                    {
                        this.m_frames.Add(transform);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one SkillTab per source skill from the SkillTabManger prefab's Skill1, Skill2,
        /// ... children and adds each tab's detail frame to m_frames in skill order. It opens the
        /// first activated skill, or tab 0 if none is activated, and ChangeToPetUpSkill may then
        /// move the selection.
        /// </summary>
        private void CheckIfHaveUltraSkillInPet()
        {
            int num = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetSkillNum();
            this.m_tabManager = new TabManagerBase(num);
            var tabs = new SingleTabBase[num];
            var transform = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/Equipment/SkillTabManger"))).transform;
            transform.parent = base.transform;
            transform.localPosition = new Vector3(GlobalVars.SCREEN_WIDTH / 2 - 264, this.m_equipTitle.go.position.y - 348f, 0f);
            // Starting at num means no activated skill has been found yet.
            int m_entryIndex = num;
            for (int i = 0; i < num; i++)
            {
                tabs[i] = new SkillTab(MonoEquipmentPowerUpResultPageManager.m_sourceEquip, transform.Find("Skill" + (i + 1) + "/TabUp"), transform.Find("Skill" + (i + 1) + "/TabDown"), i, this.m_tabManager);
                if (((SkillTab)tabs[i]).IsSkillActivated() && i < m_entryIndex)
                {
                    m_entryIndex = i;
                }
                this.m_frames.Add(((SkillTab)tabs[i]).GetDetailFrame());
            }
            this.m_tabManager.Init(tabs);
            this.m_tabManager.SetChangeIndex((m_entryIndex != num) ? m_entryIndex : 0);
            this.ChangeToPetUpSkill();
        }

        public void Start()
        {
        }

        /// <summary>
        /// Runs the page each frame in a fixed order: tap skipping, the level-up pause, the
        /// early-return delay, the experience animation, the star and reveal stages, the pip glow,
        /// then the pet tabs.
        /// </summary>
        public void Update()
        {
            // While a connection, error or exception dialog is open, the whole page is frozen,
            // buttons included.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }
            this.m_backButton.Update();
            if (this.m_funcButton != null)
            {
                this.m_funcButton.Update();
            }
            if (this.m_currentState != 0)
            {
                this.m_waitForNewTime -= Time.deltaTime;
            }
            // Only the most recent touch is checked, and only in the frame it ends.
            if (Input.touchCount != 0)
            {
                if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended)
                {
                    // During the level animation, a tap jumps straight to the end once
                    // m_waitForNewTime has run out.
                    if (this.m_currentState != 0)
                    {
                        if (this.m_waitForNewTime <= 0f)
                        {
                            this.ShowFunctionButton();
                        }
                    }
                    else
                    {
                        // After the animation, a tap first ends a running star animation and moves
                        // to the reveals. A tap during the reveals shows every target level at
                        // once and finishes.
                        if (this.m_starText != null && this.m_starText.arsz())
                        {
                            this.m_starText.arta();
                            this.PreStarShowReadyToSkillSkip();
                        }
                        else if (this.m_starShowStatus == 2)
                        {
                            this.ShowEntrySkillRefShowSkip();
                            this.PreStarShowReadyToFinalSkip();
                        }
                    }
                }
            }
            // The pause after a level-up: m_lateSed counts up from the frame time set at the
            // level-up and returns to 0 after 0.35 s, which lets the bar fill again below.
            if (this.m_lateSed != 0f)
            {
                this.m_lateSed += Time.deltaTime;
                if (this.m_lateSed > LEVEL_UP_EACH_DURATION)
                {
                    this.m_lateSed = 0f;
                }
            }
            // Returning here also holds off the star text, the reveal stages and the pet tabs for
            // the length of the delay.
            if (this.m_lateHiddenSec > 0f)
            {
                this.m_lateHiddenSec -= Time.deltaTime;
                return;
            }
            if (this.m_currentState != 0 && this.m_lateSed == 0f)
            {
                // Keep filling while below the target level, or while on it with less fill than
                // the target ratio.
                if (this.m_currentState < this.m_targetEquip.Lv || (this.m_currentState == this.m_targetEquip.Lv && this.m_currentExpRatio < (float)this.m_targetEquip.curExpRatio))
                {
                    this.m_currentExpRatio += Time.deltaTime * TIME_MUL;
                    // Ends the animation once the target level's ratio is passed, or when the
                    // shown level equals the max level. Example: source level 3 at 0.5 and target
                    // level 4 at 0.2 fill for 0.2 s, pause 0.35 s at level 4, then fill 0.08 s
                    // more before ending.
                    if (this.m_currentState == this.m_targetEquip.Lv && this.m_currentExpRatio > (float)this.m_targetEquip.curExpRatio || this.m_currentState == this.m_targetEquip.MaxLv)
                    {
                        this.ShowFunctionButton();
                    }
                    else if (this.m_currentExpRatio >= 1f)
                    {
                        this.m_expBar.setPercentage(1f);
                        this.m_currentExpRatio = 0f;
                        this.m_currentState++;
                        this.m_lateSed += Time.deltaTime;
                        MonoEquipmentPowerUpResultPageManager.m_sourceEquip.SetSourceEquipmentDynData(this.m_currentState, 0);
                        this.RefreshEquipDynData();
                    }
                    else
                    {
                        this.m_expBar.setPercentage((float)this.m_currentExpRatio);
                    }
                }
            }
            if (this.m_starText != null)
            {
                this.m_starText.__nbd4fc42a21f1f860a1030e6e();
            }
            // The star stage ends when ajbh() returns true.
            if (this.m_starShowStatus == 1 && this.m_starText.ajbh())
            {
                this.PreStarShowReadyToSkillSkip();
            }
            else if (this.m_starShowStatus == 2)
            {
                // Every WAIT_FOR_EXIT seconds the next queued skill level is revealed; an empty
                // queue ends the stage.
                this.m_highLightSed += Time.deltaTime;
                if (this.m_highLightSed > WAIT_FOR_EXIT)
                {
                    this.m_highLightSed = 0f;
                    if (this.m_propLevelList.Count == 0)
                    {
                        this.PreStarShowReadyToFinalSkip();
                    }
                    else
                    {
                        int index = this.m_lvList[0];
                        int num = this.m_propLevelList[0];
                        Transform item = this.m_frames[index];
                        // Pets reveal on the detail frame of the currently selected tab, not on
                        // m_frames[index].
                        if (this.m_targetEquip.getEquipType() == EquipTypeV2.ET_PET)
                        {
                            item = (this.m_tabManager.GetCurrentTab() as SkillTab).GetDetailFrame();
                        }
                        string prop = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropFromLevel(index, num, CommonMenuUIData.LightTextBgColor, CommonMenuUIData.LightTextHighBgColor);
                        CommonMenuUIData.SetupRichText(item.Find("DespText"), prop);
                        MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(item, num, MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevelMax(index));
                        CommonMenuUIData.SetupText(item.Find("TitleText"), MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetTitle(index), CommonMenuUIData.HighLightTextBgColor, true);
                        // The new level's pip is the child named max - level + 1 under PropLevels.
                        // Example: max 5 and new level 2 give child "4".
                        this.m_livePropLevelTransform = item.Find("PropLevels").Find(string.Empty + (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropLevelMax(index) - num + 1)).Find("EquipmentPropBright");
                        this.m_hiddenSec = HEIGHLIGHT_HALF_TIME;
                        // The pip gets an emission-capable shader with zero-alpha emission, a
                        // small z offset and full scale, plus a flash particle centred on it. The
                        // glow section of Update animates it from here.
                        this.m_livePropLevelTransform.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
                        this.m_livePropLevelTransform.renderer.material.SetColor("_Emission", this.m_defaultFix);
                        this.m_livePropLevelTransform.uiSetZOffset(-0.01f);
                        this.m_livePropLevelTransform.localScale = Vector3.one;
                        this.m_effectRunningLightning = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("Effect/PureParticle/PropFlashParticle"));
                        this.m_effectRunningLightning.transform.parent = this.m_livePropLevelTransform;
                        this.m_effectRunningLightning.transform.localPosition = Vector3.zero;
                        // Both lists are dequeued together, after the reveal, so they stay in
                        // step.
                        this.m_lvList.RemoveAt(0);
                        this.m_propLevelList.RemoveAt(0);
                    }
                }
            }
            // The glow runs in two halves of the 0.9 s timer. While m_hiddenSec falls from 0.9 to
            // 0.45, the factor 2(1 - h/0.9) goes from 0 to 1, moving from default to highlight.
            // From 0.45 to 0, that factor minus 1 goes from 0 to 1, moving from highlight to
            // hidden. Example: h = 0.675 gives 0.5, halfway to full glow.
            if (this.m_starShowStatus == 2 || this.m_starShowStatus == 3)
            {
                if (this.m_hiddenSec > 0.45f)
                {
                    this.m_hiddenSec -= Time.deltaTime;
                    this.m_livePropLevelTransform.renderer.material.SetColor("_Emission", Color.Lerp(this.m_defaultFix, this.m_highLightFix, 2f * (1f - this.m_hiddenSec / 0.9f)));
                }
                else if (this.m_hiddenSec > 0f)
                {
                    this.m_hiddenSec -= Time.deltaTime;
                    this.m_livePropLevelTransform.renderer.material.SetColor("_Emission", Color.Lerp(this.m_highLightFix, this.m_hiddenFix, 2f * (1f - this.m_hiddenSec / 0.9f) - 1f));
                }
                else if (this.m_livePropLevelTransform)
                {
                    this.m_livePropLevelTransform.renderer.material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
                    this.m_livePropLevelTransform.localScale = Vector3.zero;
                    if (this.m_effectRunningLightning.transform.Find("Lightbeams"))
                    {
                        this.m_effectRunningLightning.transform.Find("Lightbeams").particleEmitter.emit = false;
                    }
                    if (this.m_effectRunningLightning.transform.Find("EclipseGlow"))
                    {
                        this.m_effectRunningLightning.transform.Find("EclipseGlow").particleEmitter.emit = false;
                    }
                }
            }
            if (this.m_tabManager != null)
            {
                this.m_tabManager.Update();
            }
        }

        /// <summary>
        /// Ends the level animation. It starts the star stage when stars were gained, otherwise the
        /// reveal stage. It then sets m_currentState to 0, makes the target the shared source
        /// equipment and refreshes the panels, so later reads of the source give post-upgrade
        /// values, and starts the LATE_START_TIME delay.
        /// </summary>
        private void ShowFunctionButton()
        {
            if (MonoEquipmentPowerUpResultPageManager.m_sourceEquip.getEquipStarNum() < this.m_targetEquip.getEquipStarNum())
            {
                // InitStarText(true) covers the case where Init built no star display, such as a
                // source with no stars.
                if (this.m_starText == null)
                {
                    this.InitStarText(true);
                }
                this.m_starText.ajbg();
                this.m_starShowStatus = 1;
            }
            else
            {
                this.PreStarShowReadyToSkillSkip();
            }
            this.m_currentState = 0;
            MonoEquipmentPowerUpResultPageManager.m_sourceEquip = this.m_targetEquip;
            this.RefreshEquipDynData();
            this.m_lateHiddenSec = LATE_START_TIME;
        }

        /// <summary>
        /// Moves to the reveal stage once the LATE_START_TIME delay has passed.
        /// </summary>
        private void PreStarShowReadyToSkillSkip()
        {
            this.m_starShowStatus = 2;
            this.m_lateHiddenSec = LATE_START_TIME;
        }

        /// <summary>
        /// Final stage: the selected pet tab, if there is one, redraws itself from the target.
        /// </summary>
        private void PreStarShowReadyToFinalSkip()
        {
            this.m_starShowStatus = 3;
            if (this.m_tabManager != null)
            {
                (this.m_tabManager.GetCurrentTab() as SkillTab).UpdateSelf(this.m_targetEquip);
            }
        }

        /// <summary>
        /// Skips the reveal queue. It clears both lists and writes each frame whose target level is
        /// above 0 straight to its target title, description and pips, then restores the normal
        /// shader on the last glowing pip. Descriptions come from the source equipment, which after
        /// ShowFunctionButton is the target.
        /// </summary>
        private void ShowEntrySkillRefShowSkip()
        {
            this.m_lvList.Clear();
            this.m_propLevelList.Clear();
            int num = 0;
            while (num < this.m_frames.Count)
            {
                if (this.m_targetEquip.GetPropLevel(num) > 0)
                {
                    Transform transform = this.m_frames[num];
                    string prop = MonoEquipmentPowerUpResultPageManager.m_sourceEquip.GetPropFromLevel(num, this.m_targetEquip.GetPropLevel(num), CommonMenuUIData.LightTextBgColor, CommonMenuUIData.LightTextHighBgColor);
                    CommonMenuUIData.SetupText(transform.Find("TitleText"), this.m_targetEquip.GetTitle(num), CommonMenuUIData.HighLightTextBgColor, true);
                    CommonMenuUIData.SetupRichText(transform.Find("DespText"), prop);
                    MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(transform, this.m_targetEquip.GetPropLevel(num), this.m_targetEquip.GetPropLevelMax(num));
                }
                num++;
            }
            if (this.m_livePropLevelTransform)
            {
                this.m_livePropLevelTransform.renderer.material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            }
        }

        /// <summary>
        /// Tears down the helper objects, then the page's own GameObject, together with the figure,
        /// skill frames and cost text parented to it.
        /// </summary>
        public void Destroy()
        {
            this.m_backButton.Destroy();
            if (this.m_funcButton != null)
            {
                this.m_funcButton.Destroy();
            }
            if (this.m_equipTitle != null)
            {
                this.m_equipTitle.ajbw();
            }
            if (this.m_upperPanel != null)
            {
                this.m_upperPanel.Destroy();
            }
            if (this.m_lowerPanel != null)
            {
                this.m_lowerPanel.Destroy();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Closes this page and opens the power-up page for the same equipment, creating it first
        /// if none exists. Naming the new instance lets the following GameObject.Find locate it.
        /// </summary>
        public void FuncCallBack()
        {
            this.Destroy();
            if (GameObject.Find("EquipmentPowerUpPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/Equipment/EquipmentPowerUpPageManager")).name = "EquipmentPowerUpPageManager";
            }
            GameObject.Find("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager>().Init(this.m_targetEquip.EquipId, 1);
        }

        /// <summary>
        /// The first switch only checks the scenario, so an unknown code throws before the page is
        /// destroyed.
        /// </summary>
        public void BackCallBack()
        {
            switch (this.m_exitScanior)
            {
                case FROM_POWER_UP_ANI_TO_POWER_UP_RESULT:
                    {
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            this.Destroy();
            switch (this.m_exitScanior)
            {
                case FROM_POWER_UP_ANI_TO_POWER_UP_RESULT:
                    {
                        // Init(2) runs only on a newly created box page; an existing one is left
                        // as it is.
                        if (GameObject.Find("EquipmentBoxPageManager") == null)
                        {
                            UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("MenusV2/Equipment/EquipmentBoxPageManager")).name = "EquipmentBoxPageManager";
                            GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(2);
                        }
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Must be called before Init. The value is shared by all instances and is later replaced
        /// by ShowFunctionButton.
        /// </summary>
        public static void SetSourceEquipment(EquipmentMetaBase source)
        {
            MonoEquipmentPowerUpResultPageManager.m_sourceEquip = source;
        }


        /// <summary>
        /// True while the star display exists and its arsz() returns true.
        /// </summary>
        public bool HasStarPowerUp()
        {
            return this.m_starText != null && this.m_starText.arsz();
        }

        /// <summary>
        /// For FeedSYN, moves the SYN row text and bar from the source ratio to the target ratio
        /// over 2 s, one step per frame; Mathf.Lerp clamps, so the last frame lands on the target.
        /// Other feed types set the bar to the target ratio at once. Example: max 10 and ratios 0.3
        /// to 0.5 give 0.4 after 1 s, so the row reads 4 / 10.
        /// </summary>
        public IEnumerator PlayPetCurSynUpAni()
        {
            float everytime = 0f;
            if (m_feedPetEffectType == FeedPetEffectType.FeedSYN)
            {
                var m_targetPet = m_targetEquip as PetMeta;
                var m_sourcePet = MonoEquipmentPowerUpResultPageManager.m_sourceEquip as PetMeta;
                float targetRatio = m_targetPet.GetSYNRatio();
                float curRatio = m_sourcePet.GetSYNRatio();
                string str;
                while (everytime < 2f)
                {
                    everytime += Time.deltaTime;
                    float lerpRatio = Mathf.Lerp(curRatio, targetRatio, everytime / 2f);
                    str = (int)(m_targetPet.GetMaxSYNLevel() * lerpRatio) + " / " + m_targetPet.GetMaxSYNLevel();
                    CommonMenuUIData.SetupText(m_lowerPanel.GetItem(3), LocalizationGeneralLogicData.GetTextFromID(HOMOLOGY_TEXT_ID) + " " + str, CommonMenuUIData.LightTextBgColor, true);
                    m_vessel_expBar.setPercentage(lerpRatio);
                    yield return null;
                }
            }
            else
            {
                this.m_vessel_expBar.setPercentage((m_targetEquip as PetMeta).GetSYNRatio());
            }
        }

        /// <summary>
        /// FeedUltraSkill selects tab 0 and records its description for PlayUltraSkillUnLock to
        /// flicker. FeedSkill selects a tab whose level changed; the loop does not stop early, so
        /// the last changed skill wins. Other feed types keep the selection made by
        /// CheckIfHaveUltraSkillInPet.
        /// </summary>
        public void ChangeToPetUpSkill()
        {
            if (m_feedPetEffectType == FeedPetEffectType.FeedUltraSkill)
            {
                m_tabManager.SetChangeIndex(0);
                this.m_beFlickedText = (m_tabManager.GetCurrentTab() as SkillTab).GetDetailFrame().Find("DespText").gameObject;
            }
            else if (m_feedPetEffectType == FeedPetEffectType.FeedSkill)
            {
                for (int i = 0; i < m_targetEquip.GetSkillNum(); i++)
                {
                    if (m_sourceEquip.GetPropLevel(i) != m_targetEquip.GetPropLevel(i))
                    {
                        m_tabManager.SetChangeIndex(i);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the selected tab from the target, fetches its description again and fades it in
        /// over 0.3 s. After 0.3 s it tints the text to the highlight colour, and 0.75 s later
        /// tints it back. Each tween is skipped when the object has no TextMesh.
        /// </summary>
        public IEnumerator PlayUltraSkillUnLock()
        {
            if (this.m_beFlickedText != null)
            {
                (m_tabManager.GetCurrentTab() as SkillTab).UpdateSelf(this.m_targetEquip);
                this.m_beFlickedText = (m_tabManager.GetCurrentTab() as SkillTab).GetDetailFrame().Find("DespText").gameObject;
                if (this.m_beFlickedText.GetComponent<TextMesh>() != null)
                {
                    TweenTextAlpha alpha = UITweener.Begin<TweenTextAlpha>(this.m_beFlickedText, 0.3f);
                    alpha.from = 0f;
                    alpha.to = 1f;
                }
                yield return new WaitForSeconds(0.3f);
                if (this.m_beFlickedText.GetComponent<TextMesh>() != null)
                {
                    var inColor = UITweener.Begin<TweenMeshColor>(this.m_beFlickedText, 0.3f);
                    inColor.from = CommonMenuUIData.LightTextBgColor;
                    inColor.to = CommonMenuUIData.HighLightTextBgColor;
                }
                yield return new WaitForSeconds(0.75f);
                if (this.m_beFlickedText.GetComponent<TextMesh>() != null)
                {
                    var inColor = UITweener.Begin<TweenMeshColor>(this.m_beFlickedText, 0.3f);
                    inColor.from = CommonMenuUIData.HighLightTextBgColor;
                    inColor.to = CommonMenuUIData.LightTextBgColor;
                }
            }
        }

        /// <summary>
        /// After 0.8 s, spawns the feed particle above the Figure object: one effect for exp and
        /// SYN feeds, one for skill feeds and one for ultra-skill feeds, and none for other types.
        /// It sits 100 units up and 0.01 lower in z, with render queue 3100.
        /// </summary>
        public IEnumerator PlayPetPowerUpParticle()
        {
            yield return new WaitForSeconds(0.8f);
            GameObject clone = null;
            if (this.m_feedPetEffectType == FeedPetEffectType.FeedExp || this.m_feedPetEffectType == FeedPetEffectType.FeedSYN)
            {
                clone = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("Effect/PureParticle/lightning"));
            }
            else if (this.m_feedPetEffectType == FeedPetEffectType.FeedSkill)
            {
                clone = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("Effect/PureParticle/lightningSkill"));
            }
            else if (this.m_feedPetEffectType == FeedPetEffectType.FeedUltraSkill)
            {
                clone = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetAssetBundleManager().getAsset("Effect/PureParticle/lightningUnLock"));
            }
            if (clone != null)
            {
                clone.transform.position = this.transform.Find("Figure").position + new Vector3(0, 100f, -0.01f);
                clone.renderer.materials[0].renderQueue = 3100;
            }
        }

        /// <summary>
        /// For FeedSYN, shows the source SYN level and fades it out after 0.6 s. 0.4 s later it
        /// writes the target level and fades it in while tinting it to the highlight colour, then
        /// tints it back after 0.6 s. Other feed types leave the row as Init wrote it.
        /// </summary>
        public IEnumerator PlaySynLevelUpAni(Transform synTransform)
        {
            TweenMeshAlpha alpha = null;
            TweenMeshColor color = null;
            if (this.m_feedPetEffectType == FeedPetEffectType.FeedSYN)
            {
                PetMeta pet = MonoEquipmentPowerUpResultPageManager.m_sourceEquip as PetMeta;
                CommonMenuUIData.SetupText(synTransform, LocalizationGeneralLogicData.GetTextFromID(HOMOLOGY_TEXT_ID) + " " + pet.GetSYNLevel() + " / " + pet.GetMaxSYNLevel(), CommonMenuUIData.LightTextBgColor, true);
                yield return new WaitForSeconds(0.6f);
                alpha = UITweener.Begin<TweenMeshAlpha>(synTransform.gameObject, 0.3f);
                alpha.from = 1f;
                alpha.to = 0f;
                yield return new WaitForSeconds(0.4f);
                pet = this.m_targetEquip as PetMeta;
                CommonMenuUIData.SetupText(synTransform, LocalizationGeneralLogicData.GetTextFromID(HOMOLOGY_TEXT_ID) + " " + pet.GetSYNLevel() + " / " + pet.GetMaxSYNLevel());
                alpha = UITweener.Begin<TweenMeshAlpha>(synTransform.gameObject, 0.3f);
                alpha.from = 0f;
                alpha.to = 1f;
                color = UITweener.Begin<TweenMeshColor>(synTransform.gameObject, 0.3f);
                color.from = CommonMenuUIData.LightTextBgColor;
                color.to = CommonMenuUIData.HighLightTextBgColor;
                yield return new WaitForSeconds(0.6f);
                color = UITweener.Begin<TweenMeshColor>(synTransform.gameObject, 0.3f);
                color.from = CommonMenuUIData.HighLightTextBgColor;
                color.to = CommonMenuUIData.LightTextBgColor;
            }
        }
    }
}
