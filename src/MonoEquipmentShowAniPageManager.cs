/*
 * Plays a timed reveal of a newly obtained item. Init builds one of three figures under this
 * object, chosen by the item's type ID: a player figure, a plain figure or a pet avatar. It also
 * adds a flash particle prefab, hides the pages tagged LevelEndPageManager and
 * PetExplorerFinishPageManager behind the foreground, and plays a UI sound. Start arms the timers,
 * and Update then pulses the figure's scale three times, stops the flash emitters and spawns a
 * rarity caption, freezing while a connection, error or exception dialog exists. The reveal ends
 * after 3.5 seconds or when the latest touch ends, and Destroy removes it and unhides those pages.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoEquipmentShowAniPageManager : MonoBehaviour
    {
        #region Constants
        /// <summary>
        /// Total reveal length in seconds; Update counts timer down from here and calls Destroy
        /// once it reaches zero.
        /// </summary>
        private const float kShowTime = 3.5f;
        /// <summary>
        /// Flashing begins once timer falls to this value, about 0.1 s after Start.
        /// </summary>
        private const float kFlashTime = 3.4f;
        /// <summary>
        /// Length of one grow or shrink step; a flash is one grow plus one shrink step, so three
        /// flashes last about 0.9 s.
        /// </summary>
        private const float kFlashStepTime = 0.15f;
        private const int kMaxFlash = 3;
        private const float kFigureMaxScale = 2f;
        private const float kFigureStdScale = 1.5f;
        /// <summary>
        /// The caption appears at timer 2.5, one second into the reveal, close to when the third
        /// flash ends.
        /// </summary>
        private const float kRareTextDelayTime = kShowTime - 1f;
        private const int kDefaultFormatID = 1059;
        #endregion

        #region Variables
        /// <summary>
        /// Origin code given to Init; Destroy compares it with FROM_COMBINE_PET.
        /// </summary>
        private int scanior;
        private float timer;
        private float flashTimer;
        /// <summary>
        /// Flashes still to play; it drops by one only after a shrink step completes.
        /// </summary>
        private int leftFlash;

        /// <summary>
        /// Pulse factor: 2 for the player figure, 1.5 for the others.
        /// </summary>
        private float figureCurScale;
        /// <summary>
        /// True while the current step grows toward the peak, false while it shrinks back.
        /// </summary>
        private bool toMaxScale;

        private int equipID;
        private EquipmentMetaBase equipMeta;

        private Transform figureParticle;
        /// <summary>
        /// Resting scale that the pulse multiplies.
        /// </summary>
        private Vector3 figureStdScale;
        private Transform rareTextAni;
        /// <summary>
        /// Picks the flash prefab suffix and the Inner/P00 caption child.
        /// </summary>
        private int rare;

        private GameObject flashPrefab;
        #endregion

        #region Utilities
        public const int FROM_EVO_ANI = 0;
        public const int FROM_GACHA_ANI = 1;
        public const int FROM_LEVEL_END = 2;
        public const int FROM_VIP_AWARD = 3;
        public const int FROM_COMBINE_PET = 4;
        /// <summary>
        /// Same value as FROM_COMBINE_PET, so passing either one makes Destroy hide GeneralFG.
        /// </summary>
        public const int PET_COMBINE = FROM_COMBINE_PET;
        public const int FROM_PET_EXPLORER = 5;
        public const int FROM_PROMOTION = 6;
        public const int FROM_BREAK_DOWN_EQUIPMENT = 7;
        #endregion

        #region MonoBehaviour Functions
        public void Awake() { }

        public void Init(int equipID, int scanior)
        {
            this.scanior = scanior;
            // A zero ID leaves the stored equipID unchanged.
            if (equipID != default(int))
                this.equipID = equipID;

            // Create figure
            this.equipMeta = EquipmentMetaBase.CreateEquipmentMeta(this.equipID);
            // Without item data nothing is built, and the remaining setup, including hiding other
            // pages, is skipped.
            if (this.equipMeta == null)
                return;

            // Type ID 5 builds a player figure from the item ID minus 4000, the equipped weapon
            // IDs and a costume ID.
            if (this.equipMeta.GetEquipmentTypeID() == 5)
            {
                int playerAvatarID = this.equipMeta.GetId() - 4000;
                int[] currentUnitFormat = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs());
                // Avatar 3 uses kDefaultFormatID instead of the current costume's ID.
                int formatID = playerAvatarID != 3 ? EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID()) : kDefaultFormatID;
                PlayerFigureV2 playerFigure = new PlayerFigureV2(playerAvatarID, currentUnitFormat, formatID);
                this.figureParticle = playerFigure.GetTransform();
                this.figureParticle.position = new Vector3(0, -200, 20);
                this.figureStdScale = Vector3.one;
                this.flashPrefab = GameObject.Instantiate(AssetBundleManager.instance
                    .getObject("Effect/PureParticle/NewRoleFlashParticle")) as GameObject;
                // Avatars above 1 get rare 5; the others keep the prior rare, 0 on a fresh
                // component, which builds the path Inner/P000.
                if (playerAvatarID > 1)
                    this.rare = 5;
                this.figureCurScale = kFigureMaxScale;
            }
            else
            {
                if (this.equipMeta.GetEquipmentTypeID() != 8)
                {
                    BaseFigure baseFigure = new BaseFigure(this.equipMeta.GetFigurePath(), 0, 0);
                    this.figureParticle = baseFigure.GetTransform();
                    this.figureParticle.position = new Vector3(0, 0, 20);
                }
                else
                {
                    // Type ID 8 casts the item data to PetMeta and builds a pet avatar at y -100,
                    // running DoUpdate once after parenting.
                    BasePetAvatar petAvatar = PetManager.CreatePetAvatarV2(this.equipMeta as PetMeta, new Vector3(0, -100, 20), null);
                    this.figureParticle = petAvatar.GetPetTransform();
                    this.figureParticle.gameObject.name = "Figure";
                    this.figureParticle.parent = this.gameObject.transform;
                    petAvatar.DoUpdate();
                }
                // Keeps the sign of x for mirroring and uses z as the magnitude: (-0.8, 0.8, 0.8)
                // gives (-0.8, 0.8, 0.8), and (1, 2, 0.5) gives (0.5, 0.5, 0.5).
                this.figureStdScale = new Vector3(Mathf.Sign(this.figureParticle.localScale.x), 1, 1) * this.figureParticle.localScale.z;
                // GetRare plus one, appended to EquipmentFlashParticleL0, so rare 3 loads
                // EquipmentFlashParticleL03.
                this.rare = (int)equipMeta.GetRare() + 1;
                this.flashPrefab = GameObject.Instantiate(AssetBundleManager.instance
                    .getObject("Effect/PureParticle/EquipmentFlashParticleL0"
                    + this.rare)) as GameObject;
                this.figureCurScale = 1.5f;
            }
            // The figure starts at zero scale, and Update grows it from there.
            this.figureParticle.localScale = Vector3.zero;
            this.figureParticle.parent = this.gameObject.transform;
            this.flashPrefab.transform.position = new Vector3(0, 0, 60);
            this.flashPrefab.transform.parent = this.gameObject.transform;
            // Shows the foreground at its standard scale; Destroy resets it to zero only for
            // FROM_COMBINE_PET.
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.kGeneralFGScale;
            if (GameObject.FindWithTag("LevelEndPageManager"))
            {
                GameObject.FindWithTag("LevelEndPageManager").GetComponent<MonoLevelEndPageManager>().HideBehindFG();
            }
            if (GameObject.FindWithTag("PetExplorerFinishPageManager"))
            {
                GameObject.FindWithTag("PetExplorerFinishPageManager").GetComponent<MonoPetExplorerFinishPageManager>().HideBehindFG();
            }
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayUISfx(12);
            }
        }

        public void Start()
        {
            // Resets the countdown and arms the first grow step of three flashes.
            this.timer = kShowTime;
            this.leftFlash = kMaxFlash;
            this.flashTimer = kFlashStepTime;
            this.toMaxScale = true;
        }

        public void Update()
        {
            // While any of these dialogs exists, the whole reveal freezes, timers included.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
                return;

            this.timer -= Time.deltaTime;
            // GameObject.Destroy takes effect at frame end, so the rest of this Update still runs
            // after the call.
            if (this.timer <= 0)
                Destroy();
            if (Input.touchCount != 0)
            {
                // Only the most recent touch is checked; when it ends, the reveal is dismissed
                // early.
                if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended)
                {
                    Destroy();
                }
            }

            // Pulse phase, from timer 3.4 until all three flashes finish.
            if (this.timer <= kFlashTime && this.leftFlash > 0)
            {
                this.flashTimer -= Time.deltaTime;
                if (this.flashTimer > 0)
                {
                    // Pets are set straight to figureStdScale (1.5 / 1.5 = 1) on every frame of
                    // the phase instead of pulsing.
                    if (this.equipMeta.GetEquipmentTypeID() == 8)
                    {
                        this.figureParticle.localScale = this.figureStdScale * figureCurScale / 1.5f;
                    }
                    else if (toMaxScale)
                    {
                        // The grow target shrinks with each flash. For factor 1.5 it is 1.5, 1.33
                        // and 1.17 times the resting scale at leftFlash 3, 2 and 1; for the
                        // player's 2 it is 2, 1.67 and 1.33. The lerp weight climbs from 0 to 1
                        // across the 0.15 s step.
                        this.figureParticle.localScale = Vector3.Lerp(this.figureParticle.localScale,
                            this.figureStdScale * ((figureCurScale - 1) * this.leftFlash / 3 + 1), (kFlashStepTime - this.flashTimer) / kFlashStepTime);
                    }
                    else
                    {
                        // The shrink target is the resting scale for factor 1.5, and 1.33 times it
                        // for the player's factor 2.
                        this.figureParticle.localScale = Vector3.Lerp(this.figureParticle.localScale,
                            this.figureStdScale * figureCurScale / 1.5f, (kFlashStepTime - this.flashTimer) / kFlashStepTime);
                    }
                }
                else
                {
                    // A flash counts as done only after its shrink step, so three flashes take six
                    // steps.
                    if (!toMaxScale)
                        this.leftFlash--;
                    toMaxScale = !toMaxScale;
                    this.flashTimer = kFlashStepTime;
                }
            }

            // After the last flash, the Lightbeams and EclipseGlow emitters are switched off on
            // every frame, if present.
            if (this.leftFlash <= 0)
            {
                if (this.flashPrefab)
                {
                    if (this.flashPrefab.transform.Find("Lightbeams"))
                    {
                        this.flashPrefab.transform.Find("Lightbeams").particleEmitter.emit = false;
                    }
                    if (this.flashPrefab.transform.Find("EclipseGlow"))
                    {
                        this.flashPrefab.transform.Find("EclipseGlow").particleEmitter.emit = false;
                    }
                }
            }

            // The null check on rareTextAni keeps later frames from spawning a second caption.
            if (this.timer <= kRareTextDelayTime && this.rareTextAni == null)
            {
                GameObject go = GameObject.Instantiate(AssetBundleManager.instance
                    .getObject("MenusV2/Equipment/ShowNewTextAni")) as GameObject;
                go.gameObject.name = "RareTextAni";
                this.rareTextAni = go.transform;
                // Hides all five captions, then shows only the one matching rare; a path with no
                // matching child returns null, so all stay hidden.
                this.rareTextAni.Find("Inner/P001").localScale = Vector3.zero;
                this.rareTextAni.Find("Inner/P002").localScale = Vector3.zero;
                this.rareTextAni.Find("Inner/P003").localScale = Vector3.zero;
                this.rareTextAni.Find("Inner/P004").localScale = Vector3.zero;
                this.rareTextAni.Find("Inner/P005").localScale = Vector3.zero;
                Transform rareCaption = this.rareTextAni.Find("Inner/P00" + rare);
                if (rareCaption != null)
                    rareCaption.localScale = Vector3.one;
                // Placed 0.01 below the figure's z so the two do not share a depth.
                this.rareTextAni.position = new Vector3(0, -150, this.figureParticle.position.z - 0.01f);
                this.rareTextAni.transform.parent = transform;
                if (this.equipMeta.GetEquipmentTypeID() == 8)
                {
                    // Pet reveals move the caption down to 70 units above -SCREEN_LOGICAL_HEIGHT /
                    // 2.
                    this.rareTextAni.transform.SetPositionY(-GlobalVars.SCREEN_LOGICAL_HEIGHT / 2 + 70);
                }
            }
        }

        /// <summary>
        /// Removes the reveal and unhides the pages Init hid; for FROM_COMBINE_PET it also shrinks
        /// GeneralFG to zero.
        /// </summary>
        public void Destroy()
        {
            GameObject.Destroy(gameObject);
            if (GameObject.FindWithTag("LevelEndPageManager"))
            {
                GameObject.FindWithTag("LevelEndPageManager").GetComponent<MonoLevelEndPageManager>().UnHideBehindFG();
            }
            if (GameObject.FindWithTag("PetExplorerFinishPageManager"))
            {
                GameObject.FindWithTag("PetExplorerFinishPageManager").GetComponent<MonoPetExplorerFinishPageManager>().UnHideBehindFG();
            }
            if (this.scanior == FROM_COMBINE_PET)
            {
                GameObject.FindWithTag("GeneralFG").transform.localScale = Vector3.zero;
            }
        }
        #endregion
    }
}
