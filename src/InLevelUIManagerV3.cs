/*
 * Builds the in-level HUD from asset-bundle prefabs and drives it frame by frame from the level
 * manager's state. The constructor instantiates the HP bar, controller, goal, dialog and effect
 * objects, builds the Flashers that tint them, and moves the touch controls under one root
 * transform so a single scale change zooms the whole HUD. Update must be called every frame: it
 * ticks the hint timers, then picks one branch per level state, zooming the HUD out and swapping
 * dialogs in the dialog states, or zooming in and updating the controller, goals, HP bar,
 * off-screen arrows and hints in the play states. The plain, timed, big-text and pet hints all
 * share the single hintBG slot, so showing one replaces whatever hint is there. CreateHeadText
 * must run before the head-text setters, and an object tagged HUDCamera must exist when the
 * manager is built.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UObject = UnityEngine.Object;

namespace QuavaVan {

// UI manager for level HUD.
//
public class InLevelUIManagerV3
{
    /// <summary>
    /// Added to the left inner piece's local x to give hpBarPosLeftMax, the x the right piece of
    /// the HP bar reaches when the HP ratio is zero.
    /// </summary>
    private const float MIN_LEFT_BAR_POS = -8.5f;
    /// <summary>
    /// Length in seconds of the zoom tween in UpdateZoom; the constructor also uses it to date
    /// zoomStartTime far enough back that no tween is running at start.
    /// </summary>
    private const float PAUSE_DURATION = 0.25f;
    /// <summary>
    /// Lifetime in seconds of timed hints, big text and READY/GO text; UpdateTimedHint tears the
    /// hint down once this runs out.
    /// </summary>
    private const float TIMED_HINT_DURATION = 3f;
    /// <summary>
    /// ShowChallenge overrides the 3 second lifetime with this, leaving time for the sub-text that
    /// appears halfway through.
    /// </summary>
    private const float CHALLENGE_HINT_DURATION = 6f;
    /// <summary>
    /// Fade-in, stay and fade-out for hint text and hint backgrounds add up to 0.25 + 2.25 + 0.5 =
    /// 3 seconds, the same as TIMED_HINT_DURATION, so the fade ends as the timer expires.
    /// </summary>
    public const float HINT_FADE_IN_TIME = 0.25f;
    public const float HINT_STAY_TIME = 2.25f;
    public const float HINT_FADE_OUT_TIME = 0.5f;
    /// <summary>
    /// Big-text flash lasts 0.15 + 1 + 0.25 = 1.4 seconds, well inside the 3 second lifetime, so
    /// the text has faded before its object is destroyed.
    /// </summary>
    public const float BIG_TEXT_FADE_IN_TIME = 0.15f;
    public const float BIG_TEXT_STAY_TIME = 1f;
    public const float BIG_TEXT_FADE_OUT_TIME = 0.25f;
    /// <summary>
    /// Passed as the count argument of every UI Flasher the constructor builds.
    /// </summary>
    public const int UI_FLASH_COUNT = 1;
    /// <summary>
    /// Challenge background timing adds up to 0.25 + 5.25 + 0.5 = 6 seconds, matching
    /// CHALLENGE_HINT_DURATION.
    /// </summary>
    public const float CHALLENGE_BG_FADE_IN_TIME = 0.25f;
    public const float CHALLENGE_BG_STAY_TIME = 5.25f;
    public const float CHALLENGE_BG_FADE_OUT_TIME = 0.5f;
    /// <summary>
    /// UpdateTimedHint reveals the challenge sub-text once hintTimeLeft has dropped to this, which
    /// is 3 seconds into a 6 second challenge hint.
    /// </summary>
    public const float CHALLENGE_SUB_TEXT_TIME = 3f;
    /// <summary>
    /// Written into the ammo text in place of "ammo/max" when arnk().apoo() returns true.
    /// </summary>
    public const string INFINITE_AMMO_TEXT = "Q/Q";
    /// <summary>
    /// Each hint pairs a lifetime in seconds with the localization text id handed to ShowHint; its
    /// Update method counts the lifetime down and hides the hint at zero.
    /// </summary>
    private const float HP_BAR_HINT_DURATION = 4f;
    private const int HP_BAR_HINT_TEXT_ID = 20230;
    private const float LEVEL_HINT_DURATION = 2f;
    private const int LEVEL_HINT_TEXT_ID = 20231;
    private const float WARNING_HINT_DURATION = 2f;
    private const int WARNING_HINT_TEXT_ID = 20216;
    /// <summary>
    /// Head background flash timings; FlashHeadText starts the Flasher with HEAD_BG_FLASH_COUNT as
    /// the aozw argument.
    /// </summary>
    public const float HEAD_BG_FLASH_FADE_IN_TIME = 0.1f;
    public const float HEAD_BG_FLASH_STAY_TIME = 0.05f;
    public const float HEAD_BG_FLASH_FADE_OUT_TIME = 0.1f;
    public const int HEAD_BG_FLASH_COUNT = 10;
    /// <summary>
    /// Pet hint flashers get a half-second fade-in, one second stay and no fade-out.
    /// </summary>
    private const float PET_HINT_FADE_IN_TIME = 0.5f;
    private const float PET_HINT_STAY_TIME = 1f;
    private const float PET_HINT_FADE_OUT_TIME = 0f;
    /// <summary>
    /// Period, interval and total duration shared by every low-HP, low-ammo and san-bar Flasher
    /// built in the constructor.
    /// </summary>
    private const float UI_FLASH_PERIOD = 0.2f;
    private const float UI_FLASH_INTERVAL = 0.2f;
    private const float UI_FLASH_TOTAL_DURATION = 0.2f;
    private const float UI_DEFAULT_OFFSET = 0f;
    /// <summary>
    /// Used as the render queue of the flash circle's material.
    /// </summary>
    private const int UI_TILING_MASK = 2999;
    /// <summary>
    /// HP and ammo ratios at or below 0.3 start the bar flashers; for example 30 of 100 HP flashes,
    /// 31 does not.
    /// </summary>
    private const float LOW_HP_RATIO = 0.3f;
    private const float LOW_AMMO_RATIO = 0.3f;

    /// <summary>
    /// Color the three san-bar flashers are built with.
    /// </summary>
    private static readonly Color UI_NORMAL_COLOR = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Compared directly with the raw value from GetSan(); it is static and not readonly, so any
    /// code can change the threshold for every manager.
    /// </summary>
    public static float LOW_SAN_RATIO = 0.33f;
    public static readonly Color HINT_BG_COLOR = new Color(1f, 1f, 1f, 1f);
    public static readonly Color HINT_BG_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
    /// <summary>
    /// Read from CommonMenuUIData.jjs once, when this type is first initialized.
    /// </summary>
    public static readonly Color HINT_TEXT_COLOR = CommonMenuUIData.jjs;
    public static readonly Color HINT_TEXT_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
    public static readonly Color HEAD_BG_FLASH_COLOR = new Color(0.25f, 0.25f, 0.25f, 0.25f);
    private static readonly Color PET_HINT_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
    /// <summary>
    /// Base color given to every UI Flasher built in the constructor.
    /// </summary>
    private static readonly Color UI_FLASH_BASE_COLOR = new Color(0.592f, 0.592f, 0.592f, 1f);
    /// <summary>
    /// The low-HP, low-ammo and no-ammo colors hold the same red.
    /// </summary>
    private static readonly Color UI_LOW_HP_COLOR = new Color(1f, 0.078f, 0.165f, 1f);
    private static readonly Color UI_LOW_AMMO_COLOR = new Color(1f, 0.078f, 0.165f, 1f);
    private static readonly Color UI_NO_AMMO_COLOR = new Color(1f, 0.078f, 0.165f, 1f);

    /// <summary>
    /// Instance of the InLevelUI_V3 prefab; its controller and pause buttons are moved under uiRoot
    /// during construction.
    /// </summary>
    private GameObject levelUIRoot;
    private GameObject hpBarUI;
    /// <summary>
    /// Captured in the constructor from the middle piece's x scale; UpdateHpBar multiplies it by
    /// the HP ratio.
    /// </summary>
    private float hpBarScale;
    /// <summary>
    /// Right piece's local x at full HP, captured before any relayout.
    /// </summary>
    private float hpBarPosRight;
    private float hpBarPosLeftMax;
    /// <summary>
    /// Set only in the haunted-house branch of the constructor; UpdateHpBar uses it as the gate for
    /// all san-bar work.
    /// </summary>
    private Animation sanAnimation;
    private Transform leftPart;
    private Transform middlePart;
    private Transform rightPart;
    /// <summary>
    /// Created only together with sanAnimation, so they are null outside that branch.
    /// </summary>
    private Flasher flashract_leftpart;
    private Flasher flashract_middlepart;
    private Flasher flashract_rightpart;
    private SimpleController controller;
    /// <summary>
    /// Empty object created in the constructor; the HP bar, controls, pause buttons and most HUD
    /// extras are parented to it so that one localScale change zooms them all.
    /// </summary>
    private Transform uiRoot;
    private GameObject killUIMesh;
    private GameObject coinGoalUI;
    private GameObject killGoalUI;
    private InLevelFriendButton friendButton;
    private InLevelPetButton petButton;
    private Combo combo;
    private KillGoal killGoal;
    private CoinGoal coinGoal;
    private GoArrow goArrow;
    private AlertAni chestAlertAni;
    private AlertAni raffleAlertAni;
    private GameObject headText;
    private TextMesh headDigitText;
    private GameObject scoreText;
    private GameObject levelPauseDialog;
    private LevelPauseButton pauseButton;
    private GameObject quitDialog;
    private GameObject saveMeDialog;
    private GameObject buyHCDialog;
    private GameObject pauseGUI;
    private GameObject snapShootBtnUI;
    private GameObject snapShootBtnUIWithPic;
    private GameObject flashCircle;
    private Flasher flashCircleFlasher;
    /// <summary>
    /// Counts down in Update while the flash circle runs; FlashScreen sets it one second past the
    /// requested duration.
    /// </summary>
    private float flashCircleTimeLeft;
    private float flashCircleFadeInTime;
    private float flashCircleDuration;
    /// <summary>
    /// Time.time when the current zoom tween began.
    /// </summary>
    private float zoomStartTime;
    private bool zoomingIn;
    /// <summary>
    /// 1 while a zoom tween is running, 0 otherwise; UpdateZoom uses it to snap the final scale
    /// exactly once.
    /// </summary>
    private int zoomState;
    /// <summary>
    /// Single slot shared by ShowHint, PrepareTimedHint, ShowBigText, ShowReadyGoText and
    /// ShowPetHint; each writes its own root here, and HideHint and UpdateTimedHint destroy
    /// whatever it holds.
    /// </summary>
    private Transform hintBG;
    /// <summary>
    /// Countdown for the timed hint in hintBG; the timed-hint teardown runs once it goes below
    /// zero.
    /// </summary>
    private float hintTimeLeft;
    private TextMesh challengeText;
    private TextMesh challengeSubText;
    private Flasher hintBGFlasher;
    private Flasher challengeTextFlasher;
    private Flasher challengeSubTextFlasher;
    private TextMesh hintText;
    /// <summary>
    /// Set by the timed-hint, big-text and ready/go methods so that Update calls UpdateTimedHint;
    /// cleared when that teardown runs.
    /// </summary>
    private bool hasTimedHint;
    private GameObject stickParticle;
    private GameObject buttonParticle;
    private Transform tutorialArrow;
    private Transform tutorialArrow2;
    private Transform destinationArrow;
    /// <summary>
    /// Arrow pools created lazily by their update methods and resized every frame to match the
    /// filtered lists.
    /// </summary>
    private List<Transform> npcArrows;
    private List<Transform> dynamicObjectArrows;
    /// <summary>
    /// Starts at -1, a value no real ratio takes, so the first UpdateHpBar call always lays out the
    /// bar.
    /// </summary>
    private float hpRatio;
    /// <summary>
    /// Each starts at -0.1 so the matching update method sees no running hint until a Show method
    /// sets a positive time.
    /// </summary>
    private float hpBarHintTimeLeft;
    private float levelHintTimeLeft;
    private float warningHintTimeLeft;
    private Flasher headBGFlasher;
    private int[] controllerSkillIds;
    /// <summary>
    /// True from the moment UpdatePetHint builds the pet hint until StopPetHint or the countdown
    /// end clears it.
    /// </summary>
    private bool petHintShown;
    private float petHintTimeLeft;
    private Flasher petHintTitleFlasher;
    private Flasher petHintTextFlasher;
    /// <summary>
    /// Inner left, middle and right pieces of the HP bar that UpdateHpBar resizes and the low-HP
    /// flashers tint.
    /// </summary>
    private Transform hpBarOriLeft;
    private Transform hpBarOriMiddle;
    private Transform hpBarOriRight;
    private Transform ammoText;
    private Flasher flashract_hpbarleft;
    private Flasher flashract_hpbarmiddle;
    private Flasher flashract_hpbarright;
    private Flasher flashract_ammo_start;
    private Flasher flashract_ammo_end;
    private bool mNewPlayer;
    private bool mIsPVP;
    private bool insideWorldActive;
    private GameObject insideWorldMask;
    private Camera hudCamera;
    /// <summary>
    /// Full-color start and transparent end handed to the flash circle's Flasher.
    /// </summary>
    private Color flashCircleColor = new Color(1f, 1f, 1f, 1f);
    private Color flashCircleFadeColor = new Color(1f, 1f, 1f, 0f);
    private float flashCircleFadeOutTime = 0.7f;
    /// <summary>
    /// Scale uiRoot has while the HUD is zoomed out; Update compares against it to decide when to
    /// zoom back in.
    /// </summary>
    private Vector3 zoomedScale = Vector3.one * 2.25f;
    /// <summary>
    /// Pet hint timeline: Reset sets the timer to 4 seconds, UpdatePetHint shows the hint once less
    /// than 3.5 remain and starts the fade flashers once less than 0.5 remain.
    /// </summary>
    private float petHintDuration = 4f;
    private float petHintShowTime = 3.5f;
    private float petHintFadeTime = 0.5f;
    private int petHintTitleTextId = 10269;
    private int challengeTimeTextId = 10604;
    private int challengeKillTextId = 10605;
    private int challengeCompleteTextId = 10606;

    /// <summary>
    /// Builds every HUD object in a fixed order: the HP bar and its flashers, the UI root and
    /// controller layout, goals, buttons, effects, then the re-parenting under uiRoot, which has to
    /// come after everything that finds the controls by their "Controller/..." path under
    /// levelUIRoot.
    /// </summary>
    public InLevelUIManagerV3(
        bool isNewPlayer,
        bool isLoginPVP,
        BaseLevelDesign levelDesign
    ) {
        // Empty object at the origin with unit scale; it becomes the parent that the zoom scales.
        this.uiRoot = new GameObject().transform;
        this.hpBarUI = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HPBar")) as GameObject;
        this.hpBarOriLeft = this.hpBarUI.transform.Find("InnerLeft");
        this.hpBarOriMiddle = this.hpBarUI.transform.Find("InnerMiddle");
        this.hpBarOriRight = this.hpBarUI.transform.Find("InnerRight");
        this.ammoText = this.hpBarUI.transform.Find("AmmoText");
        // Geometry read from the prefab before anything moves; for a left piece at local x 10 the
        // left limit becomes 10 + (-8.5) = 1.5.
        this.hpBarScale = this.hpBarOriMiddle.localScale.x;
        this.hpBarPosRight = this.hpBarOriRight.localPosition.x;
        this.hpBarPosLeftMax = this.hpBarOriLeft.localPosition.x + InLevelUIManagerV3.MIN_LEFT_BAR_POS;
        if (levelDesign is ILHauntedHouse) {
            ILHauntedHouse hh = levelDesign as ILHauntedHouse;
            // Only when this level design check passes is the plain HP bar background swapped for
            // the san bar and the san flashers built.
            if (hh.__n662bb6846ad57116d123d130()) {
                this.hpBarUI.transform.Find("BG").gameObject.SetActive(false);
                this.hpBarUI.transform.Find("SanRoot").gameObject.SetActive(true);

                this.sanAnimation = this.hpBarUI.transform.Find("SanRoot/GuiwuUI/SanBar/RCenter")
                    .animation;
                // Playing the clip and then zeroing its speed freezes it, so UpdateHpBar can pick
                // a frame by writing the clip time directly.
                this.sanAnimation.Play();
                this.sanAnimation["SanBar"].speed = 0;
                this.leftPart = this.hpBarUI.transform.Find("SanRoot/GuiwuUI/SanBar/SanBar_L");
                this.middlePart = this.hpBarUI.transform.Find("SanRoot/GuiwuUI/SanBar/SanBar_M");
                this.rightPart = this.hpBarUI.transform.Find("SanRoot/GuiwuUI/SanBar/RCenter/SanBar_R");
                // The shader is swapped on each renderer before its Flasher is built on that
                // renderer.
                Shader bothSideShader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
                MeshRenderer renderer = this.leftPart.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
                renderer.material.shader = bothSideShader;
                this.flashract_leftpart = new Flasher(
                    renderer,
                    InLevelUIManagerV3.UI_NORMAL_COLOR,
                    InLevelUIManagerV3.UI_FLASH_PERIOD,
                    InLevelUIManagerV3.UI_FLASH_INTERVAL,
                    InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                    InLevelUIManagerV3.UI_FLASH_COUNT,
                    UI_FLASH_BASE_COLOR,
                    UI_DEFAULT_OFFSET,
                    false
                );
                // The middle san piece carries a SkinnedMeshRenderer rather than a MeshRenderer,
                // so it is fetched by that type.
                SkinnedMeshRenderer renderer2 = (this.middlePart).GetComponent<SkinnedMeshRenderer>();
                renderer2.material.shader = bothSideShader;
                this.flashract_middlepart = new Flasher(
                    renderer2,
                    InLevelUIManagerV3.UI_NORMAL_COLOR,
                    InLevelUIManagerV3.UI_FLASH_PERIOD,
                    InLevelUIManagerV3.UI_FLASH_INTERVAL,
                    InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                    InLevelUIManagerV3.UI_FLASH_COUNT,
                    UI_FLASH_BASE_COLOR,
                    UI_DEFAULT_OFFSET,
                    false
                );
                MeshRenderer renderer3 = this.rightPart.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
                renderer3.material.shader = bothSideShader;
                this.flashract_rightpart = new Flasher(
                    renderer3,
                    InLevelUIManagerV3.UI_NORMAL_COLOR,
                    InLevelUIManagerV3.UI_FLASH_PERIOD,
                    InLevelUIManagerV3.UI_FLASH_INTERVAL,
                    InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                    InLevelUIManagerV3.UI_FLASH_COUNT,
                    UI_FLASH_BASE_COLOR,
                    UI_DEFAULT_OFFSET,
                    false
                );
            }
        }
        {
            // Built for every level: three low-HP flashers on the inner bar pieces and two ammo
            // flashers on the ammo text.
            Shader bothSideShader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            MeshRenderer renderer = this.hpBarOriLeft.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            renderer.material.shader = bothSideShader;
            this.flashract_hpbarleft = new Flasher(
                renderer,
                InLevelUIManagerV3.UI_LOW_HP_COLOR,
                InLevelUIManagerV3.UI_FLASH_PERIOD,
                InLevelUIManagerV3.UI_FLASH_INTERVAL,
                InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                InLevelUIManagerV3.UI_FLASH_COUNT,
                UI_FLASH_BASE_COLOR,
                UI_DEFAULT_OFFSET,
                false
            );
            MeshRenderer renderer2 = this.hpBarOriMiddle.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            renderer2.material.shader = bothSideShader;
            this.flashract_hpbarmiddle = new Flasher(
                renderer2,
                InLevelUIManagerV3.UI_LOW_HP_COLOR,
                InLevelUIManagerV3.UI_FLASH_PERIOD,
                InLevelUIManagerV3.UI_FLASH_INTERVAL,
                InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                InLevelUIManagerV3.UI_FLASH_COUNT,
                UI_FLASH_BASE_COLOR,
                UI_DEFAULT_OFFSET,
                false
            );
            MeshRenderer renderer3 = this.hpBarOriRight.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            renderer3.material.shader = bothSideShader;
            this.flashract_hpbarright = new Flasher(
                renderer3,
                InLevelUIManagerV3.UI_LOW_HP_COLOR,
                InLevelUIManagerV3.UI_FLASH_PERIOD,
                InLevelUIManagerV3.UI_FLASH_INTERVAL,
                InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                InLevelUIManagerV3.UI_FLASH_COUNT,
                UI_FLASH_BASE_COLOR,
                UI_DEFAULT_OFFSET,
                false
            );
            MeshRenderer renderer4 = this.ammoText.gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            // Both ammo flashers share the ammo text's renderer; the start one is driven by the
            // ammo ratio in UpdateHpBar and the end one only by SetNoAmmoFlash.
            this.flashract_ammo_start = new Flasher(
                renderer4,
                InLevelUIManagerV3.UI_LOW_AMMO_COLOR,
                InLevelUIManagerV3.UI_FLASH_PERIOD,
                InLevelUIManagerV3.UI_FLASH_INTERVAL,
                InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                InLevelUIManagerV3.UI_FLASH_COUNT,
                UI_FLASH_BASE_COLOR,
                UI_DEFAULT_OFFSET,
                false
            );
            this.flashract_ammo_end = new Flasher(
                renderer4,
                InLevelUIManagerV3.UI_NO_AMMO_COLOR,
                InLevelUIManagerV3.UI_FLASH_PERIOD,
                InLevelUIManagerV3.UI_FLASH_INTERVAL,
                InLevelUIManagerV3.UI_FLASH_TOTAL_DURATION,
                InLevelUIManagerV3.UI_FLASH_COUNT,
                UI_FLASH_BASE_COLOR,
                UI_DEFAULT_OFFSET,
                false
            );
        }
        
        this.levelUIRoot = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/InLevelUI_V3")) as GameObject;
        // Must run here: it positions hpBarUI, which already exists, and finds the controls by
        // their "Controller/..." paths, which only work before they are moved under uiRoot below.
        this.BuildControllerResolution();
        // The equipped weapon ids are converted and kept so SetControllerSkills can later replace
        // them.
        this.controllerSkillIds = EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList());
        this.controller = new SimpleController(this.levelUIRoot, this.uiRoot, this.controllerSkillIds);
        this.mNewPlayer = isNewPlayer;
        this.mIsPVP = isLoginPVP;
        
        // combo
        this.killUIMesh = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/KillUI")) as GameObject;
        this.combo = new Combo(this.killUIMesh);

        // kill goal
        this.killGoalUI = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/KillGoalUI")) as GameObject;
        this.killGoal = new KillGoal(this.killGoalUI);

        // coin goal
        this.coinGoalUI = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/CoinGoalUI")) as GameObject;
        this.coinGoal = new CoinGoal(this.coinGoalUI);

        // PVP shows the coin goal and hides the combo; other modes draw the combo and hide the
        // coin goal, and the kill goal starts hidden in both.
        if (this.mIsPVP) {
            this.combo.SetDrawEnabled(false);
            this.killGoal.dispaly(false);
            this.coinGoal.AppearCoinGoal(true);
        } else {
            this.combo.SetDrawEnabled(true);
            this.killGoal.dispaly(false);
            this.coinGoal.AppearCoinGoal(false);
        }
        // The friend button exists only for returning players outside PVP; in the other cases
        // friendButton stays null and the methods that touch it check mNewPlayer and mIsPVP or
        // test for null.
        if (!this.mNewPlayer && !this.mIsPVP) {
            int petId = EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znt());
            // Clamped so the button gets a level of at least 1 even when the converted id is 0 or
            // negative.
            int petLevel = Mathf.Max(EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znu()), 1);
            this.friendButton = new InLevelFriendButton(petId, petLevel);
            this.friendButton.GetBtnTransform().parent = this.uiRoot;
        }
        this.goArrow = new GoArrow();
        this.chestAlertAni = new AlertAni(AlertAni.TYPE.BOSS_ALERT);
        this.raffleAlertAni = new AlertAni(AlertAni.TYPE.BREAK_ALERT);

        // True when aqhr() returns 401, or returns 1 while zqy(1, 0) is false; such levels hide
        // the pause buttons, leave pauseButton null and get no snapshot buttons.
        bool flag = LevelGeneralLogicV2.aqhr() == 401 || (LevelGeneralLogicV2.aqhr() == 1 && !MapGeneralLogicV2.zqy(1, 0));
        if (flag) {
            // Zero scale hides the buttons while keeping them in the hierarchy, so the
            // re-parenting further down still finds them.
            this.levelUIRoot.transform.Find("PauseBtnUp").localScale = Vector3.zero;
            this.levelUIRoot.transform.Find("PauseBtnDown").localScale = Vector3.zero;
        } else {
            this.pauseButton = new LevelPauseButton(this.levelUIRoot.transform.Find("PauseBtnUp"),
                this.levelUIRoot.transform.Find("PauseBtnDown"));
        }
        if (LevelGeneralLogicV2.IsCurrentLevelSpecialType()) {
            // Only weather type 1 of a special level builds the inside-world mask;
            // UpdateInsideWorldMask does nothing until it is built.
            int insideWorldType = InsideWorldGeneralLogic.GetCurWeatherType(LevelGeneralLogicV2.aqhr());
            if (insideWorldType == 1) {
                this.InitInsideWorldUI();
            }
        }
        // The photo variant starts at zero scale and sits on top of the plain button, 100 units
        // left of and 6 below the pause button, until ShowSnapShootPhoto swaps them.
        if (!flag && SPGeneralLogic.aagq()) {
            this.snapShootBtnUI = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/InLevelSnapShoot")) as GameObject;
            this.snapShootBtnUIWithPic = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/InLevelSnapShootWithPhoto")) as GameObject;
            this.snapShootBtnUIWithPic.transform.localScale = Vector3.zero;
            this.snapShootBtnUI.transform.position = this.levelUIRoot.transform.Find("PauseBtnUp").position + new Vector3(-100f, -6f, 0f);
            this.snapShootBtnUIWithPic.transform.position = this.snapShootBtnUI.transform.position;
            this.snapShootBtnUI.transform.parent = this.uiRoot;
            this.snapShootBtnUIWithPic.transform.parent = this.uiRoot;
        }

        // FlashCircle
        this.flashCircle = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HighLightFlashEffect")) as GameObject;
        this.flashCircle.transform.position = new Vector3(0f, 0f, 0f);
        this.flashCircle.transform.localScale = new Vector3(0f, 0f, 0f);
        this.flashCircle.transform.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
        this.flashCircle.transform.renderer.material.renderQueue = UI_TILING_MASK;
        // PauseGUI
        this.pauseGUI = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/PauseBG")) as GameObject;
        this.pauseGUI.transform.localScale = new Vector3(0f, 0f, 0f);
        this.levelPauseDialog = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LevelPauseDialog")) as GameObject;
        
        // uiRoot
        this.hpBarUI.transform.parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/StickDown").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/StickUp").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button1Up").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button1Down").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button2Up").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button2Down").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button3Up").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("Controller/Button3Down").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("PauseBtnUp").parent = this.uiRoot;
        this.levelUIRoot.transform.Find("PauseBtnDown").parent = this.uiRoot;

        // Dated 0.35 seconds back, past the 0.25 second tween, so the first UpdateZoom call finds
        // no tween in progress.
        this.zoomStartTime = Time.time - PAUSE_DURATION - 0.1f;
        this.hasTimedHint = false;

        this.hpRatio = -1f;
        this.hpBarHintTimeLeft = -0.1f;
        this.levelHintTimeLeft = -0.1f;
        this.warningHintTimeLeft = -0.1f;
        this.zoomState = 0;

        // miscs
        if (GlobalVars.auo) {
            // The same aops call with -10000 that SetHeadTextVisible uses to move the head text
            // away is applied here to the whole UI root.
            TransformExtension.aops(this.uiRoot, -10000f);
        }
		// Throws if no object is tagged HUDCamera when the manager is built, because GetComponent
		// is then called on null.
		this.hudCamera = GameObject.FindWithTag("HUDCamera").GetComponent<Camera>();
    }

    /// <summary>
    /// Places the stick, the three button pairs, the HP bar and the pause pair for one of three
    /// layouts chosen by GlobalVars.aut(): 2 also shrinks the controls to 0.8, 3 uses one set of
    /// wider offsets, and any other value uses the default set.
    /// </summary>
    private void BuildControllerResolution() {
        Transform root = this.levelUIRoot.transform;
        // Each Up and Down pair gets the same position, so the pressed and released sprites
        // overlap exactly.
        if (GlobalVars.aut() == 2) {
            Vector3 smallScale = new Vector3(0.8f, 0.8f, 0.8f);
            root.Find("Controller/StickDown").position = new Vector3(-393f, -265f, 0f);
            root.Find("Controller/StickDown").localScale = smallScale;
            root.Find("Controller/StickUp").position = new Vector3(-393f, -265f, 0f);
            root.Find("Controller/StickUp").localScale = smallScale;
            root.Find("Controller/Button1Up").position = new Vector3(315f, -313f, 0f);
            root.Find("Controller/Button1Up").localScale = smallScale;
            root.Find("Controller/Button1Down").position = new Vector3(315f, -313f, 0f);
            root.Find("Controller/Button1Down").localScale = smallScale;
            root.Find("Controller/Button2Up").position = new Vector3(445f, -313f, 0f);
            root.Find("Controller/Button2Up").localScale = smallScale;
            root.Find("Controller/Button2Down").position = new Vector3(445f, -313f, 0f);
            root.Find("Controller/Button2Down").localScale = smallScale;
            root.Find("Controller/Button3Up").position = new Vector3(445f, -183f, 0f);
            root.Find("Controller/Button3Up").localScale = smallScale;
            root.Find("Controller/Button3Down").position = new Vector3(445f, -183f, 0f);
            root.Find("Controller/Button3Down").localScale = smallScale;
            this.hpBarUI.transform.position = new Vector3(-203f, 360f, 0f);
            root.Find("PauseBtnUp").position = new Vector3(490f, 363f, 0f);
            root.Find("PauseBtnDown").position = new Vector3(490f, 363f, 0f);
        } else if (GlobalVars.aut() == 3) {
            root.Find("Controller/StickDown").position = new Vector3(-419f, -174f, 0f);
            root.Find("Controller/StickUp").position = new Vector3(-419f, -174f, 0f);
            root.Find("Controller/Button1Up").position = new Vector3(328f, -237f, 0f);
            root.Find("Controller/Button1Down").position = new Vector3(328f, -237f, 0f);
            root.Find("Controller/Button2Up").position = new Vector3(482f, -237f, 0f);
            root.Find("Controller/Button2Down").position = new Vector3(482f, -237f, 0f);
            root.Find("Controller/Button3Up").position = new Vector3(482f, -83f, 0f);
            root.Find("Controller/Button3Down").position = new Vector3(482f, -83f, 0f);
            this.hpBarUI.transform.position = new Vector3(-261f, 295f, 0f);
            root.Find("PauseBtnUp").position = new Vector3(544f, 295f, 0f);
            root.Find("PauseBtnDown").position = new Vector3(544f, 295f, 0f);
        } else {
            root.Find("Controller/StickDown").position = new Vector3(-331f, -174f, 0f);
            root.Find("Controller/StickUp").position = new Vector3(-331f, -174f, 0f);
            root.Find("Controller/Button1Up").position = new Vector3(240f, -237f, 0f);
            root.Find("Controller/Button1Down").position = new Vector3(240f, -237f, 0f);
            root.Find("Controller/Button2Up").position = new Vector3(394f, -237f, 0f);
            root.Find("Controller/Button2Down").position = new Vector3(394f, -237f, 0f);
            root.Find("Controller/Button3Up").position = new Vector3(394f, -83f, 0f);
            root.Find("Controller/Button3Down").position = new Vector3(394f, -83f, 0f);
            this.hpBarUI.transform.position = new Vector3(-173f, 295f, 0f);
            root.Find("PauseBtnUp").position = new Vector3(456f, 295f, 0f);
            root.Find("PauseBtnDown").position = new Vector3(456f, 295f, 0f);
        }
        // Level 401 also hides the third button pair by zero scale, in every layout.
        if (LevelGeneralLogicV2.aqhr() == 401) {
            root.Find("Controller/Button3Up").localScale = Vector3.zero;
            root.Find("Controller/Button3Down").localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Puts the HUD in its zoomed-out scale so the next play state zooms it in, closes the pause
    /// dialog and arms the pet hint.
    /// </summary>
    public void Reset() {
        this.uiRoot.localScale = this.zoomedScale;
        this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
        // The pet hint stays off (timer 0) when neither lookup finds anything for znq(), or when
        // the yng entry for the converted pet id is 0; otherwise it runs for petHintDuration
        // seconds.
        if ((FriendGeneralLogicV2.aqek(LevelGeneralLogicV2.znq()) == null && CommunityGeneralLogic.yma(LevelGeneralLogicV2.znq()) == null)
            || CostumeGeneralLogicV2.yng[EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znu())] == 0) {
            this.petHintTimeLeft = 0f;
        } else {
            this.petHintTimeLeft = this.petHintDuration;
        }
    }

    /// <summary>
    /// Both starters only record the time and direction; UpdateZoom does the animation on later
    /// frames.
    /// </summary>
    private void StartZoomIn() {
        this.zoomStartTime = Time.time;
        this.zoomingIn = true;
    }

    private void StartZoomOut() {
        this.zoomStartTime = Time.time;
        this.zoomingIn = false;
        // The head text hides at the start of the zoom-out and comes back only at the end of a
        // zoom-in.
        this.SetHeadTextVisible(false);
    }

    /// <summary>
    /// Scales uiRoot along an ease-out curve for PAUSE_DURATION seconds, then snaps the exact end
    /// scale once, which matters because Update starts the next tween only when the scale equals
    /// Vector3.one or zoomedScale exactly.
    /// </summary>
    private void UpdateZoom() {
        if (Time.time - this.zoomStartTime < PAUSE_DURATION) {
            if (this.zoomState == 0) {
                this.zoomState = 1;
            }
            float progress = (Time.time - this.zoomStartTime) / PAUSE_DURATION;
            // Raising to the power 0.2 front-loads the motion: 0.05 seconds in, t = 0.2 and
            // 0.2^0.2 ≈ 0.72, so nearly three quarters of the scale change happens in the first
            // fifth of the tween.
            progress = Mathf.Pow(progress, 0.2f);
            if (this.zoomingIn) {
                this.uiRoot.localScale = Vector3.Lerp(this.zoomedScale, Vector3.one, progress);
            } else {
                this.uiRoot.localScale = Vector3.Lerp(Vector3.one, this.zoomedScale, progress);
            }
        } else if (this.zoomState == 1) {
            this.zoomState = 0;
            if (this.zoomingIn) {
                this.uiRoot.localScale = Vector3.one;
                this.SetHeadTextVisible(true);
            } else {
                this.uiRoot.localScale = this.zoomedScale;
            }
        }
    }

    /// <summary>
    /// Per-frame driver: tickers run first, then exactly one state branch, then the flash circle
    /// countdown.
    /// </summary>
    public void Update() {
        // While any connection, error or exception dialog exists, the whole HUD is frozen,
        // including every timer.
        if (GameObject.FindWithTag("ConnectionDialog") != null
            || GameObject.FindWithTag("ErrorDialog") != null
            || GameObject.FindWithTag("ExceptionAlertDialog") != null) {
            return;
        }
        // These run in every non-frozen frame, paused or not, so hint timers keep counting behind
        // dialogs.
        this.UpdateZoom();
        this.UpdateHpBarHint();
        this.UpdateLevelHint();
        this.UpdateWarningHint();
        this.UpdateHeadTextFlash();
        this.UpdateInsideWorldMask();
        // This state does nothing, but being first it keeps all later branches from running while
        // arnc() is true.
        if (MonoBasicLevel.levelManager.arnc()) {
        } else if (MonoBasicLevel.levelManager.isPauseDialog()) {
            // Zoom-out starts only from the exact unit scale, so it is not restarted on every
            // frame of the tween.
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            if (!this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Show();
            }
            if (this.hintBG != null) {
                // The hint is hidden with zero arguments and later restored by passing
                // localScale.z and 1, the same calls ShowHint makes on a new hint; the check on
                // localScale.x keeps this from repeating.
                if (this.hintBG.localScale.x != 0f) {
                    TransformExtension.aoqi(this.hintBG, 0f);
                    TransformExtension.aoqj(this.hintBG, 0f);
                }
            }
            if (this.chestAlertAni.IsStart() || this.raffleAlertAni.IsStart()) {
                // Makes the same aica(9) call that HideChestAlert makes, whenever either alert is
                // playing during the pause dialog.
                MonoBasicLevel.levelManager.arnv().aica(9);
            }
        } else if (MonoBasicLevel.levelManager.arok()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
        } else if (MonoBasicLevel.levelManager.arom()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            if (this.saveMeDialog == null) {
                // The save-me dialog is created once, and only when no save-me confirm dialog
                // exists or the one that exists is hiding.
                if (GameObject.FindWithTag("SaveMeConfirmDialog") == null
                    || GameObject.FindWithTag("SaveMeConfirmDialog").GetComponent<MonoSaveMeConfirmDialog>().IsHiding()) {
                    this.saveMeDialog = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/SaveMeDialog")) as GameObject;
                }
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x != 0f) {
                    TransformExtension.aoqi(this.hintBG, 0f);
                    TransformExtension.aoqj(this.hintBG, 0f);
                }
            }
        } else if (MonoBasicLevel.levelManager.aroo()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            // The buy dialog is created only when aqka() is false, and only once per manager.
            if (!LevelGeneralLogicV2.aqka()) {
                if (this.buyHCDialog == null) {
                    this.buyHCDialog = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LevelBuyHCDialog")) as GameObject;
                }
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x != 0f) {
                    TransformExtension.aoqi(this.hintBG, 0f);
                    TransformExtension.aoqj(this.hintBG, 0f);
                }
            }
        } else if (MonoBasicLevel.levelManager.isQuitDialog()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            if (this.quitDialog == null) {
                this.quitDialog = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LevelQuitDialog")) as GameObject;
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x != 0f) {
                    TransformExtension.aoqi(this.hintBG, 0f);
                    TransformExtension.aoqj(this.hintBG, 0f);
                }
            }
        } else if (MonoBasicLevel.levelManager.aros()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x == 0f) {
                    TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
                    TransformExtension.aoqj(this.hintBG, 1f);
                }
                if (this.hasTimedHint) {
                    this.UpdateTimedHint();
                }
            }
        } else if (MonoBasicLevel.levelManager.arou()) {
            if (this.uiRoot.localScale == Vector3.one) {
                this.StartZoomOut();
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x == 0f) {
                    TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
                    TransformExtension.aoqj(this.hintBG, 1f);
                }
                if (this.hasTimedHint) {
                    this.UpdateTimedHint();
                }
            }
        } else if (MonoBasicLevel.levelManager.arog() || MonoBasicLevel.levelManager.arod()) {
            if (this.uiRoot.localScale == this.zoomedScale) {
                this.StartZoomIn();
            }
            if (this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().IsShow()) {
                this.levelPauseDialog.GetComponent<MonoLevelPauseDialog>().Hide();
            }
            if (this.pauseButton != null) {
                this.pauseButton.__n452ba1ddef80246c48be7690();
            }
            if (MonoBasicLevel.levelManager.arog()) {
                this.controller.UpdateController();
            }
            if (this.mIsPVP) {
                this.killGoal.Update();
                // In PVP the coin goal is shown exactly when the kill goal is not displayed.
                this.coinGoal.AppearCoinGoal(!this.killGoal.isDisplay());
                this.coinGoal.OnUpdate();
            } else {
                this.combo.UpdateCombo();
            }
            // Same condition under which the constructor created the friend button, so it is
            // non-null here.
            if (!this.mNewPlayer && !this.mIsPVP) {
                this.friendButton.__n452ba1ddef80246c48be7690();
            }
            this.goArrow.UpdateArrow();
            this.chestAlertAni.OnUpdate();
            this.raffleAlertAni.OnUpdate();
            this.UpdateHpBar();
            if (this.hintBG != null) {
                if (this.hintBG.localScale.x == 0f) {
                    TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
                    TransformExtension.aoqj(this.hintBG, 1f);
                }
                if (this.hasTimedHint) {
                    this.UpdateTimedHint();
                }
            }
            this.UpdatePetHint();
            this.UpdateDestinationArrow();
            this.UpdateNpcArrows();
            this.UpdateDynamicObjectArrows();
            // Repeated every play frame: aicb(9) while either alert plays, aica(9) otherwise.
            if (this.chestAlertAni.IsStart() || this.raffleAlertAni.IsStart()) {
                MonoBasicLevel.levelManager.arnv().aicb(9);
            } else {
                MonoBasicLevel.levelManager.arnv().aica(9);
            }
        }
        // The flash circle runs in every non-frozen state; its countdown pauses while arpa() is
        // true, and once it drops below zero the Flasher is stopped, dropped and the circle scaled
        // back to zero.
        if (this.flashCircleFlasher != null) {
            if (this.flashCircleTimeLeft < 0f) {
                this.flashCircleFlasher.Stop();
                this.flashCircleFlasher = null;
                this.flashCircle.transform.localScale = Vector3.zero;
                this.flashCircleTimeLeft = 0f;
            } else if (!MonoBasicLevel.levelManager.arpa()) {
                this.flashCircleTimeLeft -= Time.deltaTime;
                this.flashCircleFlasher.Update();
            }
        }
    }

    /// <summary>
    /// Refreshes the ammo and HP text, relays the HP bar when the ratio changes, drives the low-HP,
    /// low-ammo and san flashers, and scrubs the frozen san clip.
    /// </summary>
    private void UpdateHpBar() {
        float ammo = MonoBasicLevel.levelManager.arnk().ubu();
        float maxAmmo = MonoBasicLevel.levelManager.arnk().ubt();
        if (MonoBasicLevel.levelManager.arnk().apoo()) {
            this.ammoText.GetComponent<TextMesh>().text = INFINITE_AMMO_TEXT;
        } else {
            // Floats print with their default formatting, so 12 of 30 rounds shows as "12/30".
            this.ammoText.GetComponent<TextMesh>().text = string.Empty + ammo + "/" + maxAmmo;
        }
        // With maxAmmo 0 the float division gives NaN or infinity, neither of which is at or below
        // 0.3, so the low-ammo flash is not started.
        float ammoRatio = ammo / maxAmmo;
        // Both HP values are truncated to int before they are written as "hp/max".
        int hp = (int)MonoBasicLevel.levelManager.arnk().apnn();
        int maxHp = (int)MonoBasicLevel.levelManager.arnk().apni();
        CommonMenuUIData.jkq(this.hpBarUI.transform.Find("HPText"), string.Concat(new object[] {
            hp,
            "/",
            maxHp
        }), CommonMenuUIData.jjr, false);
        // Relayout happens only on a change; for example with hpBarPosRight 100, hpBarPosLeftMax
        // 1.5 and a ratio of 0.5, the right piece gets 1.5 + 98.5 × 0.5 = 50.75 and the middle
        // piece half its full scale.
        if (this.hpRatio != MonoBasicLevel.levelManager.arnk().apnr()) {
            this.hpRatio = MonoBasicLevel.levelManager.arnk().apnr();
            TransformExtension.aopz(this.hpBarOriRight, this.hpBarPosLeftMax + (this.hpBarPosRight - this.hpBarPosLeftMax) * this.hpRatio);
            TransformExtension.aoqi(this.hpBarOriMiddle, this.hpBarScale * this.hpRatio);
            // At exactly zero HP both end pieces also get 0, so only a fully empty bar loses its
            // caps; any other ratio restores them to 1.
            if (this.hpRatio == 0f) {
                TransformExtension.aoqi(this.hpBarOriRight, 0f);
                TransformExtension.aoqi(this.hpBarOriLeft, 0f);
            } else {
                TransformExtension.aoqi(this.hpBarOriRight, 1f);
                TransformExtension.aoqi(this.hpBarOriLeft, 1f);
            }
        }
        // Each flasher is started with aozw(999) only when aozx() is false and stopped only when
        // aozx() is true, so calling this every frame does not restart a running flash.
        if (this.flashract_hpbarleft != null && this.flashract_hpbarmiddle != null && this.flashract_hpbarright != null && this.flashract_ammo_start != null) {
            if (this.hpRatio <= LOW_HP_RATIO) {
                if (!this.flashract_hpbarleft.aozx()) {
                    this.flashract_hpbarleft.aozw(999);
                }
                if (!this.flashract_hpbarmiddle.aozx()) {
                    this.flashract_hpbarmiddle.aozw(999);
                }
                if (!this.flashract_hpbarright.aozx()) {
                    this.flashract_hpbarright.aozw(999);
                }
            } else {
                if (this.flashract_hpbarleft.aozx()) {
                    this.flashract_hpbarleft.Stop();
                }
                if (this.flashract_hpbarmiddle.aozx()) {
                    this.flashract_hpbarmiddle.Stop();
                }
                if (this.flashract_hpbarright.aozx()) {
                    this.flashract_hpbarright.Stop();
                }
            }
            if (ammoRatio <= LOW_AMMO_RATIO) {
                if (!this.flashract_ammo_start.aozx()) {
                    this.flashract_ammo_start.aozw(999);
                }
            } else if (this.flashract_ammo_start.aozx()) {
                this.flashract_ammo_start.Stop();
            }
            // The no-ammo flasher is updated here even though only SetNoAmmoFlash starts or stops
            // it, so its flash advances only in play frames.
            this.flashract_hpbarleft.Update();
            this.flashract_hpbarmiddle.Update();
            this.flashract_hpbarright.Update();
            this.flashract_ammo_start.Update();
            this.flashract_ammo_end.Update();
        }
        if (MonoBasicLevel.levelManager.GetSanManager() != null) {
            if (this.sanAnimation != null) {
                float san = MonoBasicLevel.levelManager.GetSanManager().GetSan();
                // At san zero or below all three san pieces are deactivated; any positive value
                // shows them again.
                if (san <= 0f) {
                    this.rightPart.gameObject.SetActive(false);
                    this.middlePart.gameObject.SetActive(false);
                    this.leftPart.gameObject.SetActive(false);
                } else {
                    this.rightPart.gameObject.SetActive(true);
                    this.middlePart.gameObject.SetActive(true);
                    this.leftPart.gameObject.SetActive(true);
                }
                if (this.flashract_leftpart != null) {
                    if (san < InLevelUIManagerV3.LOW_SAN_RATIO) {
                        if (!this.flashract_leftpart.aozx()) {
                            this.flashract_leftpart.aozw(999);
                        }
                        if (!this.flashract_middlepart.aozx()) {
                            this.flashract_middlepart.aozw(999);
                        }
                        if (!this.flashract_rightpart.aozx()) {
                            this.flashract_rightpart.aozw(999);
                        }
                    } else {
                        if (this.flashract_leftpart.aozx()) {
                            this.flashract_leftpart.Stop();
                        }
                        if (this.flashract_middlepart.aozx()) {
                            this.flashract_middlepart.Stop();
                        }
                        if (this.flashract_rightpart.aozx()) {
                            this.flashract_rightpart.Stop();
                        }
                    }
                    this.flashract_leftpart.Update();
                    this.flashract_middlepart.Update();
                    this.flashract_rightpart.Update();
                }
                // The clip was frozen in the constructor, so writing the san value as the clip
                // time picks the frame that draws the bar.
                this.sanAnimation["SanBar"].time = san;
            }
        }
    }

    public void CreateHeadText(bool flag) {
        this.CreateHeadText(flag, 1f);
    }

    /// <summary>
    /// Creates the head text only on the first call, so scale applies only then; every call hides
    /// it again until a zoom-in finishes or FlashHeadText shows it.
    /// </summary>
    public void CreateHeadText(bool flag, float scale) {
        if (this.headText == null) {
            this.headText = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HeadText")) as GameObject;
            this.headDigitText = this.headText.transform.Find("DigitText").GetComponent<TextMesh>();
            this.headText.transform.Find("DigitText").renderer.material = AssetBundleManager.abl().apbh("FontsV2/Helvetica_65px_Digit_Material") as Material;
            this.headText.transform.localScale = Vector3.one * scale;
        }
        this.SetHeadTextVisible(false);
    }

    /// <summary>
    /// Showing places the text at a height that depends on the layout (240 for layout 2, 210
    /// otherwise); hiding uses aops with -10000; with no head text created this returns at once.
    /// </summary>
    private void SetHeadTextVisible(bool visible) {
        if (this.headText == null) {
            return;
        }
        if (visible) {
            if (GlobalVars.aut() == 2) {
                this.headText.transform.position = new Vector3(0f, 240f, 0f);
            } else {
                this.headText.transform.position = new Vector3(0f, 210f, 0f);
            }
        } else {
            TransformExtension.aops(this.headText.transform, -10000f);
        }
    }

    /// <summary>
    /// Requires CreateHeadText first; the time is written with one decimal, so 12.345 shows as
    /// "12.3".
    /// </summary>
    public void SetHeadTextTime(float time) {
        if (this.headDigitText == null) {
            throw new MoleExceptions.InvalidStateException();
        }
        string text = string.Format("{0:f1}", time);
        this.headDigitText.text = text;
    }

    public void Refresh() {
    }

    /// <summary>
    /// Swaps the digit material between the red and the normal asset; the head text must already
    /// exist.
    /// </summary>
    public void SetHeadTextRed(bool red) {
        if (red) {
            this.headText.transform.Find("DigitText").renderer.material = AssetBundleManager.abl().apbh("FontsV2/Helvetica_65px_Digit_Red_Material") as Material;
        } else {
            this.headText.transform.Find("DigitText").renderer.material = AssetBundleManager.abl().apbh("FontsV2/Helvetica_65px_Digit_Material") as Material;
        }
    }

    /// <summary>
    /// The first show creates the score text under uiRoot at a layout-dependent height; later shows
    /// call aops with 0 and hides call it with -10000, so the first call has to pass true.
    /// </summary>
    public void ShowScoreText(bool show) {
        if (show) {
            if (this.scoreText == null) {
                this.scoreText = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI/ScoreText")) as GameObject;
                if (GlobalVars.aut() == 2) {
                    this.scoreText.transform.position = new Vector3(0f, 250f, 0f);
                } else {
                    this.scoreText.transform.position = new Vector3(0f, 220f, 0f);
                }
                this.scoreText.transform.parent = this.uiRoot;
            } else {
                TransformExtension.aops(this.scoreText.transform, 0f);
            }
        } else {
            TransformExtension.aops(this.scoreText.transform, -10000f);
        }
    }

    /// <summary>
    /// Requires the score text to exist; the score is appended to a fixed label.
    /// </summary>
    public void SetScore(int score) {
        if (this.scoreText == null) {
            throw new MoleExceptions.InvalidStateException();
        }
        string text = "总分:" + score;
        this.scoreText.GetComponent<TextMesh>().text = text;
    }

    /// <summary>
    /// Looks up Button1Up and Button2Up by bare name under uiRoot, which works only after the
    /// constructor has re-parented them; tutorialArrow is shared with the other tutorial methods,
    /// so each call replaces the reference the Hide methods destroy.
    /// </summary>
    public void ShowButtonTutorial() {
        this.buttonParticle = UObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TutorialButtonParticle")) as GameObject;
        this.buttonParticle.transform.Find("ButtonParticle1").position = this.uiRoot.Find("Button1Up").position;
        TransformExtension.aops(this.buttonParticle.transform.Find("ButtonParticle1"), -99f);
        this.buttonParticle.transform.Find("ButtonParticle2").position = this.uiRoot.Find("Button2Up").position;
        TransformExtension.aops(this.buttonParticle.transform.Find("ButtonParticle2"), -99f);
        this.buttonParticle.transform.parent = this.uiRoot;
        this.tutorialArrow = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TutorialArrow")) as GameObject).transform;
        this.tutorialArrow.position = this.uiRoot.Find("Button1Up").position;
        TransformExtension.aops(this.tutorialArrow, -1f);
        this.tutorialArrow2 = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TutorialArrow")) as GameObject).transform;
        this.tutorialArrow2.position = this.uiRoot.Find("Button2Up").position;
        TransformExtension.aops(this.tutorialArrow2, -1f);
        if (GlobalVars.aut() == 2) {
            TransformExtension.aopu(this.tutorialArrow, 37f);
            TransformExtension.aopu(this.tutorialArrow2, 37f);
        } else {
            TransformExtension.aopu(this.tutorialArrow, 50f);
            TransformExtension.aopu(this.tutorialArrow2, 50f);
        }
        this.tutorialArrow.parent = this.uiRoot;
        this.tutorialArrow2.parent = this.uiRoot;
    }

    /// <summary>
    /// The particles stop emitting rather than being destroyed, so particles already emitted can
    /// finish; both arrows are destroyed.
    /// </summary>
    public void HideButtonTutorial() {
        this.buttonParticle.transform.Find("ButtonParticle1").particleEmitter.emit = false;
        this.buttonParticle.transform.Find("ButtonParticle2").particleEmitter.emit = false;
        UObject.Destroy(this.tutorialArrow.gameObject);
        UObject.Destroy(this.tutorialArrow2.gameObject);
    }

    /// <summary>
    /// Restarts cleanly: a still-running HP bar hint is hidden first, then the arrow and hint are
    /// shown and the 4 second timer begins.
    /// </summary>
    public void ShowHpBarHint() {
        if (this.hpBarHintTimeLeft > 0f) {
            this.HideHpBarHint();
        }
        this.ShowHpBarArrow();
        this.ShowHint(HP_BAR_HINT_TEXT_ID);
        this.hpBarHintTimeLeft = HP_BAR_HINT_DURATION;
    }

    /// <summary>
    /// Because HideHint clears the shared hintBG, the expiry of any of these hint timers removes
    /// whatever hint occupies that slot at the time.
    /// </summary>
    private void HideHpBarHint() {
        this.HideHpBarArrow();
        this.HideHint();
    }

    private void UpdateHpBarHint() {
        if (this.hpBarHintTimeLeft > 0f) {
            this.hpBarHintTimeLeft -= Time.deltaTime;
            if (this.hpBarHintTimeLeft <= 0f) {
                this.HideHpBarHint();
            }
        }
    }

    /// <summary>
    /// The chest alert takes precedence: starting it stops the raffle alert, and ShowRaffleAlert
    /// does nothing while the chest alert is playing.
    /// </summary>
    public void ShowChestAlert() {
        this.HideRaffleAlert();
        this.chestAlertAni.StartPlay();
        MonoBasicLevel.levelManager.arnv().aicb(9);
    }

    public void HideChestAlert() {
        this.chestAlertAni.StopPlay();
        MonoBasicLevel.levelManager.arnv().aica(9);
    }

    public void ShowRaffleAlert() {
        if (this.chestAlertAni.IsStart()) {
            return;
        }
        this.raffleAlertAni.StartPlay();
        MonoBasicLevel.levelManager.arnv().aicb(9);
    }

    public void HideRaffleAlert() {
        this.raffleAlertAni.StopPlay();
        MonoBasicLevel.levelManager.arnv().aica(9);
    }

    public void TriggerGoArrow() {
        this.goArrow.Show();
    }

    /// <summary>
    /// Same restart pattern as the HP bar hint, with a 2 second warning text and no arrow.
    /// </summary>
    public void ShowWarningHint() {
        if (this.warningHintTimeLeft > 0f) {
            this.HideWarningHint();
        }
        this.ShowHint(WARNING_HINT_TEXT_ID);
        this.warningHintTimeLeft = WARNING_HINT_DURATION;
    }

    private void HideWarningHint() {
        this.HideHint();
    }

    private void UpdateWarningHint() {
        if (this.warningHintTimeLeft > 0f) {
            this.warningHintTimeLeft -= Time.deltaTime;
            if (this.warningHintTimeLeft <= 0f) {
                this.HideWarningHint();
            }
        }
    }

    /// <summary>
    /// Same restart pattern, with a 2 second level text.
    /// </summary>
    public void ShowLevelHint() {
        if (this.levelHintTimeLeft > 0f) {
            this.HideLevelHint();
        }
        this.ShowHint(LEVEL_HINT_TEXT_ID);
        this.levelHintTimeLeft = LEVEL_HINT_DURATION;
    }

    private void HideLevelHint() {
        this.HideHint();
    }

    private void UpdateLevelHint() {
        if (this.levelHintTimeLeft > 0f) {
            this.levelHintTimeLeft -= Time.deltaTime;
            if (this.levelHintTimeLeft <= 0f) {
                this.HideLevelHint();
            }
        }
    }

    /// <summary>
    /// Shows the head text and swaps its background shader before building the flasher on that
    /// renderer, then starts ten flash cycles.
    /// </summary>
    public void FlashHeadText() {
        this.SetHeadTextVisible(true);
        this.headText.transform.Find("BG").renderer.material.shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
        this.headBGFlasher = new Flasher(this.headText.transform.Find("BG").renderer, HEAD_BG_FLASH_COLOR, HEAD_BG_FLASH_FADE_IN_TIME, HEAD_BG_FLASH_STAY_TIME, HEAD_BG_FLASH_FADE_OUT_TIME, 1, null, 0f, true);
        this.headBGFlasher.aozw(HEAD_BG_FLASH_COUNT);
    }

    /// <summary>
    /// Advances the flash while aozx() is true; afterwards it reassigns the text shader only if the
    /// background's shader differs from it.
    /// </summary>
    public void UpdateHeadTextFlash() {
        if (this.headBGFlasher != null) {
            if (this.headBGFlasher.aozx()) {
                this.headBGFlasher.Update();
            } else if (this.headText.transform.Find("BG").renderer.material.shader != Shader.Find("lanraRa/Textured Text Shader With Color Effect")) {
                this.headText.transform.Find("BG").renderer.material.shader = Shader.Find("lanraRa/Textured Text Shader With Color Effect");
            }
        }
    }

    public void FlashScreen() {
        this.FlashScreen(this.flashCircleDuration);
    }

    /// <summary>
    /// Keeps the circle alive one second past the flash: for duration 2 the timer is 3 and the stay
    /// is max(0, 2 − 0.7) = 1.3; for duration 0.5 the stay clamps to 0.
    /// </summary>
    public void FlashScreen(float duration) {
        this.flashCircleTimeLeft = duration + 1f;
        this.flashCircle.transform.localScale = Vector3.one * 100f;
        duration = Mathf.Max(0f, duration - this.flashCircleFadeOutTime);
        this.flashCircleFlasher = new Flasher(this.flashCircle.transform.renderer, this.flashCircleColor, this.flashCircleFadeInTime, duration, this.flashCircleFadeOutTime, 2, this.flashCircleFadeColor, 0f, true);
        this.flashCircleFlasher.aozw(1);
    }

    /// <summary>
    /// Places a half-size arrow rotated by 180 at 229 right of and 15 below the HP bar's position,
    /// then parents it under uiRoot.
    /// </summary>
    public void ShowHpBarArrow() {
        this.tutorialArrow = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TutorialArrow")) as GameObject).transform;
        this.tutorialArrow.position = this.hpBarUI.transform.position + new Vector3(229f, -15f, 0f);
        TransformExtension.aops(this.tutorialArrow, -1f);
        TransformExtension.aoqt(this.tutorialArrow, 180f);
        this.tutorialArrow.localScale = Vector3.one * 0.5f;
        this.tutorialArrow.parent = this.uiRoot;
    }

    public void HideHpBarArrow() {
        UObject.Destroy(this.tutorialArrow.gameObject);
    }

    /// <summary>
    /// Looks up StickDown under uiRoot, so it needs the constructor's re-parenting; the arrow
    /// offset depends on the layout (75 for layout 2, 100 otherwise).
    /// </summary>
    public void ShowStickTutorial() {
        this.stickParticle = UObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TutorialMoveStickParticle")) as GameObject;
        this.stickParticle.transform.position = this.uiRoot.Find("StickDown").position;
        TransformExtension.aops(this.stickParticle.transform, -99f);
        this.stickParticle.transform.parent = this.uiRoot;
        this.tutorialArrow = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TutorialArrow")) as GameObject).transform;
        this.tutorialArrow.position = this.uiRoot.Find("StickDown").position;
        TransformExtension.aops(this.tutorialArrow, -1f);
        if (GlobalVars.aut() == 2) {
            TransformExtension.aopu(this.tutorialArrow, 75f);
        } else {
            TransformExtension.aopu(this.tutorialArrow, 100f);
        }
        this.tutorialArrow.parent = this.uiRoot;
    }

    /// <summary>
    /// Stops the stick particles from emitting and destroys the current tutorialArrow.
    /// </summary>
    public void HideStickTutorial() {
        this.stickParticle.particleEmitter.emit = false;
        UObject.Destroy(this.tutorialArrow.gameObject);
    }

    /// <summary>
    /// Returns early for new players and PVP, the cases where friendButton was never created;
    /// otherwise a half-size arrow rotated by 270 sits 40 right of the button.
    /// </summary>
    public void ShowFriendButtonArrow() {
        if (this.mNewPlayer || this.mIsPVP) {
            return;
        }
        this.tutorialArrow = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TutorialArrow")) as GameObject).transform;
        this.tutorialArrow.position = this.friendButton.GetBtnTransform().position + new Vector3(40f, 0f, 0f);
        TransformExtension.aops(this.tutorialArrow, -1f);
        TransformExtension.aoqt(this.tutorialArrow, 270f);
        this.tutorialArrow.localScale = Vector3.one * 0.5f;
        this.tutorialArrow.parent = this.uiRoot;
    }

    public void HideFriendButtonArrow() {
        UObject.Destroy(this.tutorialArrow.gameObject);
    }

    public void ShowHint(int textId) {
        this.ShowHint(textId, false);
    }

    /// <summary>
    /// Replaces any current hint, places the new background higher than timed hints (220 or 190),
    /// fills the text from the localization id and either centers it at x 0 or left-anchors it at x
    /// 370.
    /// </summary>
    public void ShowHint(int textId, bool centered) {
        if (this.hintBG != null) {
            this.HideHint();
        }
        this.hintBG = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HintBG")) as GameObject).transform;
        TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
        TransformExtension.aoqj(this.hintBG, 1f);
        if (GlobalVars.aut() == 2) {
            this.hintBG.position = new Vector3(0f, 220f, -0.3f);
        } else {
            this.hintBG.position = new Vector3(0f, 190f, -0.3f);
        }
        this.hintText = this.hintBG.Find("Text").GetComponent(typeof(TextMesh)) as TextMesh;
        CommonMenuUIData.jkq(this.hintText.transform, textId, CommonMenuUIData.jjs, true, new object[0]);
        if (centered) {
            TransformExtension.aopz(this.hintBG.Find("Text"), 0f);
            this.hintBG.Find("Text").GetComponent<TextMesh>().anchor = TextAnchor.MiddleCenter;
        } else {
            TransformExtension.aopz(this.hintBG.Find("Text"), 370f);
            this.hintBG.Find("Text").GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft;
        }
    }

    /// <summary>
    /// Also stops the pet hint if it is shown, then destroys and forgets the hint background; with
    /// no hint present it only clears the fields.
    /// </summary>
    public void HideHint() {
        if (this.petHintShown) {
            this.StopPetHint();
        }
        if (this.hintBG != null) {
            UObject.Destroy(this.hintBG.gameObject);
        }
        this.hintBG = null;
        this.hintText = null;
    }

    /// <summary>
    /// Common setup for timed hints: replaces any current hint, places the background low on
    /// screen, starts the 3 second timer, spawns an untracked time particle, hides the prefab's own
    /// text and adds a ChallengeText child for the caller to fill.
    /// </summary>
    private void PrepareTimedHint() {
        if (this.hintBG != null) {
            this.HideHint();
        }
        this.hasTimedHint = true;
        this.hintBG = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HintBG")) as GameObject).transform;
        TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
        TransformExtension.aoqj(this.hintBG, 1f);
        if (GlobalVars.aut() == 2) {
            this.hintBG.position = new Vector3(0f, 80f, -0.3f);
        } else {
            this.hintBG.position = new Vector3(0f, 50f, -0.3f);
        }
        this.hintTimeLeft = TIMED_HINT_DURATION;
        GameObject particle = UObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TimeParticle")) as GameObject;
        particle.transform.position = this.hintBG.position;
        // The particle and challenge text both get render queue 3100.
        particle.renderer.materials[0].renderQueue = 3100;
        this.hintBG.Find("Text").localScale = Vector3.zero;
        GameObject textObject = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/ChallengeText")) as GameObject;
        CommonMenuUIData.jkq(textObject.transform, string.Empty, CommonMenuUIData.jjs, true, new CommonMenuUIData.OnGetFont(CommonMenuUIData.jkr), true);
        this.challengeText = textObject.GetComponent(typeof(TextMesh)) as TextMesh;
        this.challengeText.renderer.materials[0].renderQueue = 3100;
        TransformExtension.aopr(this.challengeText.transform, this.hintBG.position.y);
        this.challengeText.transform.parent = this.hintBG;
    }

    /// <summary>
    /// A timed hint with a 6 second lifetime whose main text shows the time and whose sub-text,
    /// hidden at zero scale, shows kill progress from the 3 second mark.
    /// </summary>
    public void ShowChallenge(int killCount, int killGoalCount, float time) {
        this.PrepareTimedHint();
        this.hintTimeLeft = CHALLENGE_HINT_DURATION;
        GameObject textObject = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/ChallengeText")) as GameObject;
        CommonMenuUIData.jkq(textObject.transform, string.Empty, CommonMenuUIData.jjs, true, new CommonMenuUIData.OnGetFont(CommonMenuUIData.jkr), true);
        this.challengeSubText = textObject.GetComponent(typeof(TextMesh)) as TextMesh;
        this.challengeSubText.renderer.materials[0].renderQueue = 3100;
        this.challengeSubText.gameObject.transform.localScale = Vector3.zero;
        TransformExtension.aopr(this.challengeSubText.transform, this.hintBG.position.y);
        this.challengeSubText.transform.parent = this.hintBG;
        // Time is formatted with no decimals, so 29.6 becomes "30".
        string timeText = string.Format("{0:f0}", time);
        string text = LocalizationGeneralLogicData.wvb(this.challengeTimeTextId);
        // Every "#1" in the template is replaced by the time, and in the sub-text "#1" and "#2" by
        // the kill count and goal; with 3 kills of 10, a "#1/#2" template becomes "3/10".
        Regex regex = new Regex("#1");
        if (regex.IsMatch(text)) {
            text = regex.Replace(text, timeText);
        }
        this.challengeText.text = text;
        string subText = LocalizationGeneralLogicData.wvb(this.challengeKillTextId);
        regex = new Regex("#1");
        if (regex.IsMatch(subText)) {
            subText = regex.Replace(subText, killCount + string.Empty);
        }
        regex = new Regex("#2");
        if (regex.IsMatch(subText)) {
            subText = regex.Replace(subText, killGoalCount + string.Empty);
        }
        this.challengeSubText.text = subText;
        this.hintBGFlasher = new Flasher(this.hintBG.GetComponentInChildren<Renderer>(), HINT_BG_COLOR, CHALLENGE_BG_FADE_IN_TIME, CHALLENGE_BG_STAY_TIME, CHALLENGE_BG_FADE_OUT_TIME, 2, HINT_BG_FADE_COLOR, 0f, true);
        this.hintBGFlasher.aozw(1);
        this.challengeTextFlasher = new Flasher(this.challengeText.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
        this.challengeTextFlasher.aozw(1);
        // The sub-text flasher is built but not started; UpdateTimedHint starts it once 3 seconds
        // remain.
        this.challengeSubTextFlasher = new Flasher(this.challengeSubText.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
    }

    public void ShowChallengeComplete() {
        this.ShowTimedHint(LocalizationGeneralLogicData.wvb(this.challengeCompleteTextId));
    }

    /// <summary>
    /// A timed hint with caller-supplied text that fades in and out over the 3 second lifetime.
    /// </summary>
    public void ShowTimedHint(string text) {
        this.PrepareTimedHint();
        this.challengeText.text = text;
        this.hintBGFlasher = new Flasher(this.hintBG.GetComponentInChildren<Renderer>(), HINT_BG_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_BG_FADE_COLOR, 0f, true);
        this.hintBGFlasher.aozw(1);
        this.challengeTextFlasher = new Flasher(this.challengeText.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
        this.challengeTextFlasher.aozw(1);
    }

    /// <summary>
    /// Same as ShowTimedHint but with the localized kill text, "#1" replaced by the kill count and
    /// "#2" by the goal.
    /// </summary>
    public void ShowKillProgress(int killCount, int killGoalCount) {
        this.PrepareTimedHint();
        string text = LocalizationGeneralLogicData.wvb(this.challengeKillTextId);
        Regex regex = new Regex("#1");
        if (regex.IsMatch(text)) {
            text = regex.Replace(text, killCount + string.Empty);
        }
        regex = new Regex("#2");
        if (regex.IsMatch(text)) {
            text = regex.Replace(text, killGoalCount + string.Empty);
        }
        this.challengeText.text = text;
        this.hintBGFlasher = new Flasher(this.hintBG.GetComponentInChildren<Renderer>(), HINT_BG_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_BG_FADE_COLOR, 0f, true);
        this.hintBGFlasher.aozw(1);
        this.challengeTextFlasher = new Flasher(this.challengeText.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, HINT_FADE_IN_TIME, HINT_STAY_TIME, HINT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
        this.challengeTextFlasher.aozw(1);
    }

    /// <summary>
    /// Called from Update while hasTimedHint is set; ticks the timer and flashers, reveals the
    /// sub-text once, and on the frame the timer goes below zero destroys the hint objects and
    /// clears all timed-hint state.
    /// </summary>
    public void UpdateTimedHint() {
        if (this.hintTimeLeft >= 0f) {
            this.hintTimeLeft -= Time.deltaTime;
            if (this.hintBGFlasher != null) {
                this.hintBGFlasher.Update();
            }
            if (this.challengeTextFlasher != null) {
                this.challengeTextFlasher.Update();
            }
            if (this.challengeSubTextFlasher != null) {
                // The sub-text takes the main text's current scale when it appears, and the aozx()
                // check keeps that from repeating on later frames.
                if (this.hintTimeLeft <= CHALLENGE_SUB_TEXT_TIME) {
                    if (!this.challengeSubTextFlasher.aozx()) {
                        this.challengeSubText.gameObject.transform.localScale = this.challengeText.gameObject.transform.localScale;
                        this.challengeSubTextFlasher.aozw(1);
                    }
                }
                this.challengeSubTextFlasher.Update();
            }
        }
        if (this.hintTimeLeft < 0f) {
            this.hasTimedHint = false;
            this.hintBGFlasher = null;
            if (this.hintBG) {
                UObject.Destroy(this.hintBG.gameObject);
            }
            if (this.challengeText) {
                UObject.Destroy(this.challengeText.gameObject);
            }
            if (this.challengeSubText) {
                UObject.Destroy(this.challengeSubText);
            }
            this.hintBG = null;
            this.hintBGFlasher = null;
            this.challengeTextFlasher = null;
            this.challengeSubTextFlasher = null;
            this.challengeText = null;
            this.challengeSubText = null;
        }
    }

    /// <summary>
    /// Requires CreateHeadText first; writes the text as given.
    /// </summary>
    public void SetHeadText(string text) {
        if (this.headDigitText == null) {
            throw new MoleExceptions.InvalidStateException();
        }
        this.headDigitText.text = text;
    }

    /// <summary>
    /// When the destination is off screen (ajn false) an arrow is created once and pinned to the
    /// left or right edge by the projected x; it is hidden by zero scale when the destination is on
    /// screen.
    /// </summary>
    public void UpdateDestinationArrow() {
        BaseDestination destination = MonoBasicLevel.levelManager.arnq().GetDestination();
        if (destination != null) {
            Vector3 position = destination.__nbd4fc42a21f1f860a1030e6e();
            if (!MonoBasicLevel.levelManager.arnh().ajn(position)) {
                if (this.destinationArrow == null) {
                    this.destinationArrow = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/DestinationArrow")) as GameObject).transform;
                }
                this.destinationArrow.localScale = Vector3.one;
                Vector3 screenPosition = MonoBasicLevel.levelManager.arnh().apcb(position);
                if (screenPosition.x < 0f) {
                    TransformExtension.aoqt(this.destinationArrow, -90f);
                    // The arrow's y is the destination's world y shifted down by half the screen
                    // height; between the two edges the arrow keeps its previous place.
                    this.destinationArrow.position = new Vector3(-GlobalVars.GetScreenWidth() / 2, position.y - GlobalVars.GetScreenHeight() / 2, 0f);
                } else if (screenPosition.x > Screen.width) {
                    TransformExtension.aoqt(this.destinationArrow, 90f);
                    this.destinationArrow.position = new Vector3(GlobalVars.GetScreenWidth() / 2, position.y - GlobalVars.GetScreenHeight() / 2, 0f);
                }
            } else if (this.destinationArrow != null) {
                this.destinationArrow.localScale = Vector3.zero;
            }
        } else if (this.destinationArrow != null) {
            // Unity's overloaded equality treats a destroyed object as null, so the check above
            // creates a fresh arrow when a destination returns.
            UObject.Destroy(this.destinationArrow.gameObject);
        }
    }

    /// <summary>
    /// Keeps one arrow per dynamic object that is off screen and not excluded by its own check,
    /// resizing the pool from the front and rebuilding every arrow on each call.
    /// </summary>
    public void UpdateDynamicObjectArrows() {
        List<BaseDynamicObject> list = MonoBasicLevel.levelManager.arnr().arms();
        if (this.dynamicObjectArrows == null) {
            this.dynamicObjectArrows = new List<Transform>();
        }
        for (int i = 0; i < list.Count; i++) {
            BaseDynamicObject dynamicObject = list[i];
            if (MonoBasicLevel.levelManager.arnh().ajn(dynamicObject.__nbd4fc42a21f1f860a1030e6e()) || dynamicObject.__nab897fbdedfa502b2d839b6a()) {
                // Stepping the index back after RemoveAt keeps the element that slid into this
                // slot from being skipped.
                list.RemoveAt(i);
                i--;
            }
        }
        while (this.dynamicObjectArrows.Count > list.Count) {
            UObject.Destroy(this.dynamicObjectArrows[0].gameObject);
            this.dynamicObjectArrows.RemoveAt(0);
        }
        while (this.dynamicObjectArrows.Count < list.Count) {
            this.dynamicObjectArrows.Add((UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/NPCArrow")) as GameObject).transform);
        }
        for (int j = 0; j < list.Count; j++) {
            UObject.Destroy(this.dynamicObjectArrows[j].gameObject);
            this.dynamicObjectArrows[j] = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/NPCArrow")) as GameObject).transform;
            Vector3 position = list[j].__nbd4fc42a21f1f860a1030e6e();
            // Projects a point built from the object's x, z × agxh and z; the arrow's y is z ×
            // agxh + 100 minus half the screen height.
            Vector3 screenPosition = MonoBasicLevel.levelManager.arnh().apcb(new Vector3(position.x, position.z * LevelConstants.agxh, position.z));
            if (screenPosition.x < 0f) {
                TransformExtension.aoqt(this.dynamicObjectArrows[j], -90f);
                this.dynamicObjectArrows[j].position = new Vector3((float)(-GlobalVars.GetScreenWidth() / 2), position.z * LevelConstants.agxh + 100f - GlobalVars.GetScreenHeight() / 2, 0f);
            } else if (screenPosition.x > Screen.width) {
                TransformExtension.aoqt(this.dynamicObjectArrows[j], 90f);
                this.dynamicObjectArrows[j].position = new Vector3(GlobalVars.GetScreenWidth() / 2, position.z * LevelConstants.agxh + 100f - GlobalVars.GetScreenHeight() / 2, 0f);
            }
        }
    }

    /// <summary>
    /// Keeps one arrow per living NPC that is off screen and passes its check, choosing a boss,
    /// friend or plain arrow prefab per NPC and replacing an arrow when the NPC's kind no longer
    /// matches.
    /// </summary>
    public void UpdateNpcArrows() {
        int num = 0;
        List<BaseNPC> list = MonoBasicLevel.levelManager.arnm().GetLivingNPCCopy();
        if (this.npcArrows == null) {
            this.npcArrows = new List<Transform>();
        }
        for (num = 0; num < list.Count; num++) {
            if (MonoBasicLevel.levelManager.arnh().ajn(list[num].__nbd4fc42a21f1f860a1030e6e()) || list[num].__n6deee4c736ca38568070d985()) {
                list.RemoveAt(num);
                num--;
            }
        }
        while (this.npcArrows.Count > list.Count) {
            UObject.Destroy(this.npcArrows[0].gameObject);
            this.npcArrows.RemoveAt(0);
        }
        while (this.npcArrows.Count < list.Count) {
            // New arrows are picked for the NPC at the list index they will fill: boss first, then
            // friend, otherwise the plain arrow.
            if (list[this.npcArrows.Count].__n79cf34b187cf095e3735e2f8()) {
                this.npcArrows.Add((UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/BossArrow")) as GameObject).transform);
            } else if (list[this.npcArrows.Count].__n025988bb70dbf30b6dc64ff8()) {
                this.npcArrows.Add((UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FriendArrow")) as GameObject).transform);
            } else {
                this.npcArrows.Add((UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/NPCArrow")) as GameObject).transform);
            }
        }
        for (num = 0; num < list.Count; num++) {
            // Instantiated copies are named after their prefab with a "(Clone)" suffix, so the
            // name prefix tells which prefab an arrow came from; a boss check wins over the friend
            // check.
            if (list[num].__n79cf34b187cf095e3735e2f8() && !this.npcArrows[num].gameObject.name.StartsWith("BossArrow")) {
                UObject.Destroy(this.npcArrows[num].gameObject);
                this.npcArrows[num] = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/BossArrow")) as GameObject).transform;
            } else if (!list[num].__n79cf34b187cf095e3735e2f8() && list[num].__n025988bb70dbf30b6dc64ff8() && !this.npcArrows[num].gameObject.name.StartsWith("FriendArrow")) {
                UObject.Destroy(this.npcArrows[num].gameObject);
                this.npcArrows[num] = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FriendArrow")) as GameObject).transform;
            } else if (!list[num].__n79cf34b187cf095e3735e2f8() && !list[num].__n025988bb70dbf30b6dc64ff8() && !this.npcArrows[num].gameObject.name.StartsWith("NPCArrow")) {
                UObject.Destroy(this.npcArrows[num].gameObject);
                this.npcArrows[num] = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/NPCArrow")) as GameObject).transform;
            }
            Vector3 vector = MonoBasicLevel.levelManager.arnh().apcb(list[num].__nbd4fc42a21f1f860a1030e6e());
            if (vector.x < 0f) {
                TransformExtension.aoqt(this.npcArrows[num], -90f);
                // The arrow sits 100 above the NPC's world y, shifted down by half the screen
                // height, at the left or right edge.
                this.npcArrows[num].position = new Vector3((float)(-GlobalVars.GetScreenWidth() / 2), list[num].__nbd4fc42a21f1f860a1030e6e().y + 100f - (float)(GlobalVars.GetScreenHeight() / 2), 0f);
            } else if (vector.x > (float)Screen.width) {
                TransformExtension.aoqt(this.npcArrows[num], 90f);
                this.npcArrows[num].position = new Vector3((float)(GlobalVars.GetScreenWidth() / 2), list[num].__nbd4fc42a21f1f860a1030e6e().y + 100f - (float)(GlobalVars.GetScreenHeight() / 2), 0f);
            }
        }
    }

    /// <summary>
    /// Skipped for new players and PVP; builds a hint 470 right of the object named
    /// FriendInLevelButton with the title and a cloned skill text, and three flashers that
    /// UpdatePetHint starts later.
    /// </summary>
    public void ShowPetHint(string skillText) {
        if (this.mNewPlayer || this.mIsPVP) {
            return;
        }
        this.hintBG = (UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/HintBG")) as GameObject).transform;
        TransformExtension.aoqi(this.hintBG, this.hintBG.localScale.z);
        TransformExtension.aoqj(this.hintBG, 1f);
        this.hintBG.position = GameObject.Find("FriendInLevelButton").transform.position + new Vector3(470f, 0f, -0.1f);
        GameObject titleText = this.hintBG.Find("Text").gameObject;
        TransformExtension.aoqa(titleText.transform, 25f);
        CommonMenuUIData.jkq(titleText.transform, this.petHintTitleTextId, CommonMenuUIData.jjp, true, new object[0]);
        // The skill text is a copy of the title object after its text was set, then re-parented,
        // rotated and moved to local (370, -15) before its own text is written.
        GameObject skillTextObject = UObject.Instantiate(titleText) as GameObject;
        skillTextObject.transform.parent = this.hintBG;
        TransformExtension.aoqs(skillTextObject.transform, 180f);
        skillTextObject.transform.localPosition = new Vector3(370f, -15f, 0.01f);
        CommonMenuUIData.jkq(skillTextObject.transform, skillText, CommonMenuUIData.jjs, true);
        this.petHintTitleFlasher = new Flasher(titleText.transform.renderer, PET_HINT_FADE_COLOR, PET_HINT_FADE_IN_TIME, PET_HINT_STAY_TIME, PET_HINT_FADE_OUT_TIME, 2, null, 0f, true);
        this.petHintTextFlasher = new Flasher(skillTextObject.transform.renderer, PET_HINT_FADE_COLOR, PET_HINT_FADE_IN_TIME, PET_HINT_STAY_TIME, PET_HINT_FADE_OUT_TIME, 2, null, 0f, true);
        this.hintBGFlasher = new Flasher(this.hintBG.renderer, PET_HINT_FADE_COLOR, PET_HINT_FADE_IN_TIME, PET_HINT_STAY_TIME, PET_HINT_FADE_OUT_TIME, 2, null, 0f, true);
    }

    /// <summary>
    /// Stops and drops the three pet flashers; hintBGFlasher is the same field timed hints use, so
    /// a timed hint's background flasher is stopped too.
    /// </summary>
    public void StopPetHint() {
        if (this.petHintTitleFlasher != null) {
            this.petHintTitleFlasher.Stop();
            this.petHintTitleFlasher = null;
        }
        if (this.petHintTextFlasher != null) {
            this.petHintTextFlasher.Stop();
            this.petHintTextFlasher = null;
        }
        if (this.hintBGFlasher != null) {
            this.hintBGFlasher.Stop();
            this.hintBGFlasher = null;
        }
        this.petHintShown = false;
        this.petHintTimeLeft = 0f;
    }

    /// <summary>
    /// Runs the pet hint timeline: with the 4 second timer it shows the hint once less than 3.5
    /// remain, starts each fade flasher once less than 0.5 remain, and hides the hint and zeroes
    /// the timer at the end.
    /// </summary>
    public void UpdatePetHint() {
        if (this.mNewPlayer || this.mIsPVP) {
            return;
        }
        if (this.petHintTimeLeft > 0f) {
            this.petHintTimeLeft -= Time.deltaTime;
            if (this.petHintTimeLeft <= 0f) {
                this.petHintTimeLeft = 0f;
                this.petHintShown = false;
                this.HideHint();
            } else if (this.petHintTimeLeft < this.petHintShowTime && !this.petHintShown) {
                this.petHintShown = true;
                string text = string.Empty;
                // The hint text joins the titles of at most the first two props of the znu()
                // equipment, each followed by three spaces.
                EquipmentMetaBase equipmentMetaBase = EquipmentMetaBase.yql(LevelGeneralLogicV2.znu(), 1, 0, null, null, 0, 0, null, 0, 0, 0);
                int skillCount = equipmentMetaBase.GetPropCount();
                for (int i = 0; i < skillCount && i < 2; i++) {
                    text = text + equipmentMetaBase.GetPropTitle(i) + "   ";
                }
                this.ShowPetHint(text);
            } else if (this.petHintTimeLeft < this.petHintFadeTime) {
                if (this.petHintTitleFlasher != null && !this.petHintTitleFlasher.aozx()) {
                    this.petHintTitleFlasher.aozw(1);
                }
                if (this.petHintTextFlasher != null && !this.petHintTextFlasher.aozx()) {
                    this.petHintTextFlasher.aozw(1);
                }
                if (this.hintBGFlasher != null && !this.hintBGFlasher.aozx()) {
                    this.hintBGFlasher.aozw(1);
                }
            }
            if (this.petHintTitleFlasher != null) {
                this.petHintTitleFlasher.Update();
            }
            if (this.petHintTextFlasher != null) {
                this.petHintTextFlasher.Update();
            }
            if (this.hintBGFlasher != null) {
                this.hintBGFlasher.Update();
            }
        }
    }

    public SimpleController GetController() {
        return this.controller;
    }

    public Combo GetCombo() {
        return this.combo;
    }

    public KillGoal GetKillGoal() {
        return this.killGoal;
    }

    public CoinGoal GetCoinGoal() {
        return this.coinGoal;
    }

    /// <summary>
    /// Swaps the plain snapshot button for the photo one once; both exist only when the constructor
    /// created them.
    /// </summary>
    public void ShowSnapShootPhoto() {
        if (this.snapShootBtnUI.transform.localScale.x != 0f) {
            this.snapShootBtnUI.transform.localScale = Vector3.zero;
            this.snapShootBtnUIWithPic.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// True only while a flash circle Flasher exists and its aozx() reports true.
    /// </summary>
    public bool IsFlashing() {
        return this.flashCircleFlasher != null && this.flashCircleFlasher.aozx();
    }

    public void ShowPauseBG() {
        // Scaled to 10 to cover the view; HidePauseBG returns it to zero.
        this.pauseGUI.transform.localScale = Vector3.one * 10f;
    }

    public void HidePauseBG() {
        this.pauseGUI.transform.localScale = Vector3.zero;
    }

    // The snapshot's hold: the snapshot button ignores taps while the detail pause is on, and a
    // capture's resume turns it off and puts the game speed back to normal (1).
    private bool detailPause;
    /// <summary>
    /// Starts at 1; ResetGameSpeed is the only setter shown.
    /// </summary>
    public float GameSpeed { get; private set; } = 1f;

    public bool GetDetailPause() { return this.detailPause; }
    public void ResetDetailPause() { this.detailPause = false; }
    public void ResetGameSpeed() { this.GameSpeed = 1f; }

    // Counts the presses on the level's buttons that start no attack; the buttons add 0 on a press.
    private int notAttackableTouchTimes;

    /// <summary>
    /// Adds the given count to the running total, which nothing shown resets.
    /// </summary>
    public void AddNotAttackableTouchTimes(int times) {
        this.notAttackableTouchTimes += times;
    }

    // The friend button sits under the HP bar; the save-me dialogs keep it disabled while open.
    public void EnableLifebarButton() {
        // Both methods check for null because the friend button exists only for returning players
        // outside PVP.
        if (this.friendButton != null) {
            this.friendButton.Enable();
        }
    }

    public void DisableLifebarButton() {
        if (this.friendButton != null) {
            this.friendButton.Disable();
        }
    }

    // The pause and quit dialogs hide the level's own buttons while they are open.
    public void hideAllButtons() {
        // Each button is touched only if it exists; pauseButton is null on levels where the
        // constructor hid the pause buttons.
        if (this.pauseButton != null) {
            this.pauseButton.HideButton();
        }
        if (this.friendButton != null) {
            this.friendButton.HideButton();
        }
        if (this.petButton != null) {
            this.petButton.HideButton();
        }
    }

    public void showAllButtons() {
        if (this.pauseButton != null) {
            this.pauseButton.ShowButton();
        }
        if (this.friendButton != null) {
            this.friendButton.ShowButton();
        }
        if (this.petButton != null) {
            this.petButton.ShowButton();
        }
    }

    // The names the level's players, enemies and designs call; each hands on to the member above.
    public GameObject agoq(AttackData.AttackLevel level, int damage, Vector3 position, bool flag) { return this.ShowDamageText(level, damage, position, flag); }
    public GameObject ShowDamage(AttackData.AttackLevel level, int damage, Vector3 position, bool flag) { return this.ShowDamageText(level, damage, position, flag); }
    public void agoq(Vector3 position) { this.ShowMissText(position); }
    public void agoq(GameObject target, int renderQueue) { this.SetParticleRenderQueue(target, renderQueue); }
    public void agoq(GameObject target, bool emit) { this.SetParticleEmit(target, emit); }
    public void agoq(bool flag, float scale) { this.CreateHeadText(flag, scale); }
    /// <summary>
    /// The flag is inverted: showLeft true gives a left-anchored hint at x 370, false a centered
    /// one.
    /// </summary>
    public void agoq(int textId, bool showLeft) { this.ShowHint(textId, !showLeft); }
    public void agos(float duration, float factor, Vector3 from) { this.ScaleInsideWorldMask(duration, factor, from); }

    // The stage script's guides: each turns one of the tutorial pointers or hints on or off.
    public void agqa(int time, int duration) { this.HideStickTutorial(); }
    public void agoq(bool showLeft) { this.ShowButtonTutorial(); }
    public void agoq(float showLeft) { this.ShowButtonTutorial(); }
    public void agoq(int index) { this.ShowButtonTutorial(); }
    public void agos(bool showLeft) { this.ShowFriendButtonArrow(); }
    public void agos(int index, int count, float duration) { this.ShowFriendButtonArrow(); }
    public void agpu() { this.HideHpBarHint(); }
    /// <summary>
    /// Shows the go arrow only when the flag is true; false does nothing.
    /// </summary>
    public void agot(bool enableRadar) {
        if (enableRadar) {
            this.TriggerGoArrow();
        }
    }
    /// <summary>
    /// Hides the shared hint only when one is present.
    /// </summary>
    public void agoz() {
        if (this.hintBG != null) {
            this.HideHint();
        }
    }

    public GameObject ShowDamageText(AttackData.AttackLevel level, int damage, Vector3 position) {
        return this.ShowDamageText(level, damage, position, false);
    }

    /// <summary>
    /// Zero damage shows nothing and returns null; Normal, Critical and Weak spawn fly text with
    /// styles 0, 1 and 2, and any other level returns null.
    /// </summary>
    public GameObject ShowDamageText(AttackData.AttackLevel level, int damage, Vector3 position, bool flag) {
        if (damage == 0) {
            return null;
        }
        GameObject result = null;
        switch (level) {
        case AttackData.AttackLevel.Normal:
            result = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
            result.GetComponent<MonoInLevelFlyText>().Init(damage + string.Empty, 0, position, flag);
            break;
        case AttackData.AttackLevel.Critical:
            result = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
            result.GetComponent<MonoInLevelFlyText>().Init(damage + string.Empty, 1, position, flag);
            // A critical hit also triggers aicb(14) and zk(16, ...) at a point 100 above and 10
            // nearer, but only while tng.value is positive.
            if (MonoBasicLevel.levelManager.arnk().tng.value > 0) {
                MonoBasicLevel.levelManager.arnv().aicb(14);
                MonoBasicLevel.levelManager.arnt().zk(16, new Vector3(position.x, position.y + 100f, position.z - 10f), new int?(1));
            }
            break;
        case AttackData.AttackLevel.Weak:
            result = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
            result.GetComponent<MonoInLevelFlyText>().Init(damage + string.Empty, 2, position, flag);
            break;
        }
        return result;
    }

    /// <summary>
    /// Recover, miss and immune texts use fly text styles 3, 4 and 5; miss and immune pass an empty
    /// string.
    /// </summary>
    public void ShowRecoverText(int amount, Vector3 position) {
        GameObject flyText = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
        flyText.GetComponent<MonoInLevelFlyText>().Init(amount + string.Empty, 3, position);
    }

    public void ShowMissText(Vector3 position) {
        GameObject flyText = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
        flyText.GetComponent<MonoInLevelFlyText>().Init(string.Empty, 4, position);
    }

    public void ShowImmuneText(Vector3 position) {
        GameObject flyText = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/FlyText")) as GameObject;
        flyText.GetComponent<MonoInLevelFlyText>().Init(string.Empty, 5, position);
    }

    /// <summary>
    /// Stores the ids and hands them to the controller so its buttons change weapons.
    /// </summary>
    public void SetControllerSkills(int[] skillIds) {
        this.controllerSkillIds = skillIds;
        this.controller.ChangeWeapons(this.controllerSkillIds);
    }

    public InLevelFriendButton GetFriendButton() {
        return this.friendButton;
    }

    public LevelPauseButton GetPauseButton() {
        return this.pauseButton;
    }

    /// <summary>
    /// Unlike IsFlashing, this stays true through the extra second FlashScreen adds to the
    /// countdown.
    /// </summary>
    public bool IsFlashCircleActive() {
        return this.flashCircleTimeLeft > 0f;
    }

    /// <summary>
    /// Uses the text object itself as hintBG, so the timed-hint teardown destroys it; the 1.4
    /// second flash ends well before the 3 second lifetime.
    /// </summary>
    public void ShowBigText(string text, bool withParticle) {
        if (this.hintBG != null) {
            this.HideHint();
        }
        this.hasTimedHint = true;
        GameObject textObject = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/ChallengeText2")) as GameObject;
        this.challengeText = textObject.GetComponent(typeof(TextMesh)) as TextMesh;
        this.challengeText.renderer.materials[0].renderQueue = 3100;
        if (GlobalVars.aut() == 2) {
            this.challengeText.transform.position = new Vector3(0f, 80f, -0.3f);
        } else {
            this.challengeText.transform.position = new Vector3(0f, 50f, -0.3f);
        }
        this.hintBG = textObject.transform;
        if (withParticle) {
            GameObject particle = UObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TimeParticle")) as GameObject;
            particle.transform.position = this.hintBG.position;
            particle.renderer.materials[0].renderQueue = 3100;
        }
        this.hintTimeLeft = TIMED_HINT_DURATION;
        this.challengeText.text = text;
        this.challengeTextFlasher = new Flasher(this.challengeText.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, BIG_TEXT_FADE_IN_TIME, BIG_TEXT_STAY_TIME, BIG_TEXT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
        this.challengeTextFlasher.aozw(1);
    }

    /// <summary>
    /// 999 cycles is used as the long flash; the flasher only advances in UpdateHpBar, so it moves
    /// in play frames only.
    /// </summary>
    public void SetNoAmmoFlash(bool flash) {
        if (flash) {
            this.flashract_ammo_end.aozw(999);
        } else {
            this.flashract_ammo_end.Stop();
        }
    }

    /// <summary>
    /// Accepts exactly "GO!" or "READY!" and throws InvalidStateException for anything else, after
    /// the previous hint is hidden and hasTimedHint is set.
    /// </summary>
    public void ShowReadyGoText(string text, bool withParticle) {
        if (this.hintBG != null) {
            this.HideHint();
        }
        this.hasTimedHint = true;
        GameObject textObject;
        if (text == "GO!") {
            textObject = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TextGo")) as GameObject;
        } else if (text == "READY!") {
            textObject = UObject.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/TextReady")) as GameObject;
        } else {
            throw new MoleExceptions.InvalidStateException();
        }
        textObject.renderer.materials[0].renderQueue = 3100;
        if (GlobalVars.aut() == 2) {
            textObject.transform.position = new Vector3(0f, 80f, -0.3f);
        } else {
            textObject.transform.position = new Vector3(0f, 50f, -0.3f);
        }
        this.hintBG = textObject.transform;
        if (withParticle) {
            GameObject particle = UObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/TimeParticle")) as GameObject;
            particle.transform.position = this.hintBG.position;
            particle.renderer.materials[0].renderQueue = 3100;
        }
        this.hintTimeLeft = TIMED_HINT_DURATION;
        this.challengeTextFlasher = new Flasher(textObject.GetComponentInChildren<Renderer>(), HINT_TEXT_COLOR, BIG_TEXT_FADE_IN_TIME, BIG_TEXT_STAY_TIME, BIG_TEXT_FADE_OUT_TIME, 2, HINT_TEXT_FADE_COLOR, 0f, true);
        this.challengeTextFlasher.aozw(1);
    }

    /// <summary>
    /// Marks the inside-world mode active and places the mask far off to the side until
    /// UpdateInsideWorldMask follows the player.
    /// </summary>
    public void InitInsideWorldUI() {
        this.insideWorldActive = true;
        this.insideWorldMask = UObject.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/InsideWorld/InsideWorldMask")) as GameObject;
        this.insideWorldMask.transform.localPosition = new Vector3(-900f, -80f, 1000f);
    }

    /// <summary>
    /// Maps the player's world position to the screen, then into HUD space with the HUD camera,
    /// clamps x to ±960 and raises the mask by 140; for example x 1200 becomes 960.
    /// </summary>
    public void UpdateInsideWorldMask() {
        if (!this.insideWorldActive) {
            return;
        }
        if (this.insideWorldMask != null) {
            Vector3 playerPosition = MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e();
            Vector3 screenPosition = MonoBasicLevel.levelManager.arnh().apcb(playerPosition);
            Vector3 position = this.hudCamera.ScreenToWorldPoint(screenPosition);
            if (position.x < -960f) {
                position.x = -960f;
            } else if (position.x > 960f) {
                position.x = 960f;
            }
            this.insideWorldMask.transform.position = position + new Vector3(0f, 140f, 0f);
            TransformExtension.aops(this.insideWorldMask.transform, 1000f);
        }
    }

    public GameObject GetInsideWorldMask() {
        return this.insideWorldMask;
    }

    public void ScaleInsideWorldMask(float duration) {
        this.ScaleInsideWorldMask(duration, 1.2f);
    }

    /// <summary>
    /// Only acts when the mask has a TweenScale; the target is the start scale times factor, so
    /// from (1, 1, 1) with 1.2 the tween goes to (1.2, 1.2, 1.2).
    /// </summary>
    public void ScaleInsideWorldMask(float duration, float factor) {
        if (this.insideWorldMask != null) {
            if (this.insideWorldMask.GetComponent<TweenScale>() != null) {
                TweenScale tween = this.insideWorldMask.GetComponent<TweenScale>();
                tween.enabled = true;
                tween.duration = duration;
                tween.to = factor * tween.from;
            }
        }
    }

    /// <summary>
    /// Sets the start scale first, so the target is computed from the new start.
    /// </summary>
    public void ScaleInsideWorldMask(float duration, float factor, Vector3 from) {
        if (this.insideWorldMask != null) {
            if (this.insideWorldMask.GetComponent<TweenScale>() != null) {
                TweenScale tween = this.insideWorldMask.GetComponent<TweenScale>();
                tween.enabled = true;
                tween.duration = duration;
                tween.from = from;
                tween.to = factor * tween.from;
            }
        }
    }

    /// <summary>
    /// Disables the tween and snaps the mask back to its start scale.
    /// </summary>
    public void ResetInsideWorldMask() {
        if (this.insideWorldMask != null && this.insideWorldMask.GetComponent<TweenScale>() != null) {
            TweenScale tween = this.insideWorldMask.GetComponent<TweenScale>();
            tween.enabled = false;
            this.insideWorldMask.transform.localScale = tween.from;
        }
    }

    public Camera GetHudCamera() {
        return this.hudCamera;
    }

    /// <summary>
    /// Covers both ParticleEmitter and ParticleSystem children, changing only the first material of
    /// each renderer.
    /// </summary>
    public void SetParticleRenderQueue(GameObject target, int renderQueue) {
        foreach (Component emitter in target.GetComponentsInChildren(typeof(ParticleEmitter))) {
            (emitter as ParticleEmitter).renderer.materials[0].renderQueue = renderQueue;
        }
        foreach (Component system in target.GetComponentsInChildren(typeof(ParticleSystem))) {
            (system as ParticleSystem).renderer.materials[0].renderQueue = renderQueue;
        }
    }

    /// <summary>
    /// Emitters get the flag directly; particle systems are played when emit is true and stopped
    /// when it is false.
    /// </summary>
    public void SetParticleEmit(GameObject target, bool emit) {
        foreach (Component emitter in target.GetComponentsInChildren(typeof(ParticleEmitter))) {
            (emitter as ParticleEmitter).emit = emit;
        }
        Component[] systems = target.GetComponentsInChildren(typeof(ParticleSystem));
        for (int i = 0; i < systems.Length; i++) {
            if (emit) {
                (systems[i] as ParticleSystem).Play();
            } else {
                (systems[i] as ParticleSystem).Stop();
            }
        }
    }

    /// <summary>
    /// Returns the controller's pet button, not the petButton field.
    /// </summary>
    public InLevelPetButton GetPetButton() {
        return this.controller.getPetButton();
    }
}
}
