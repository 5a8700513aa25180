/*
 * Runs the egg-machine draw animation: it shows a machine, waits for a tap on its arrow, plays a
 * timed effect, then reveals one item or a chain of items before moving to another page. Init
 * stores either one equipment ID or parallel ID and level arrays, then builds the machine for the
 * given tier. Update is the only driver. It hit-tests taps while _showTimer holds the -100
 * sentinel, then counts down from 3.5 seconds after a tap. With 2.8 seconds left it spawns
 * particles, plays sounds and slides the soft-coin text. At zero it hands off to ShowEquipment or
 * the ShowEquipmentQueued coroutine. Destroy tears down every spawned object and this component's
 * own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    
    public class MonoEggMachineAniPageManager : MonoBehaviour
    {
        /// <summary>
        /// Tier codes kept in _scanior. Every switch on _scanior in this class throws
        /// InvalidStateException for any other value, so callers must pass one of these four.
        /// </summary>
        public const int FROM_MACHINE_LOW_LEVEL = 1;
        public const int FROM_MACHINE_MID_LEVEL = 2;
        public const int FROM_MACHINE_HIGH_LEVEL = 3;
        public const int FROM_MACHINE_VIP_LEVEL = 4;

        /// <summary>
        /// Four rows of five colours, one row per particle rank, assigned whole to
        /// ParticleAnimator.colorAnimation. The row is picked by the enum's integer value, so that
        /// value must stay between 0 and 3.
        /// </summary>
        private static readonly Color[][] PARTICLE_COLOR = new Color[][] {
            new Color[] {
                new Color (1f, 1f, 1f, 1f), 
                new Color (0.223529413f, 0.443137258f, 0.0117647061f, 0.8901961f), 
                new Color (0.654902f, 0.7647059f, 0.274509817f, 0.392156869f), 
                new Color (0.231372556f, 0.6235294f, 0.07450981f, 0.317647058f), 
                new Color (0.870588243f, 1f, 0.5725491f, 0.231372556f)
            }, 
            new Color[] {
                new Color (1f, 1f, 1f, 1f), 
                new Color (0.282352954f, 0.533333361f, 0.749019623f, 0.8901961f), 
                new Color (0.219607845f, 0.3490196f, 0.8078432f, 0.392156869f), 
                new Color (0.4117647f, 0.372549027f, 0.7647059f, 0.317647058f), 
                new Color (0.4117647f, 0.819607854f, 0.9843137f, 0.231372556f)
            }, 
            new Color[] {
                new Color (1f, 1f, 1f, 1f), 
                new Color (0.866666675f, 0.3137255f, 0.8274509f, 0.8901961f), 
                new Color (0.3764706f, 0.1607843f, 0.831372559f, 0.392156869f), 
                new Color (0.4509804f, 0.372549027f, 0.7647059f, 0.317647058f), 
                new Color (1f, 0.258823544f, 0.396078438f, 0.231372556f)
            }, 
            new Color[] {
                new Color (1f, 1f, 1f, 1f), 
                new Color (1f, 0.909803927f, 0.356862754f, 1f), 
                new Color (1f, 0.9019608f, 0.254901975f, 1f), 
                new Color (1f, 0.2745098f, 0f, 0.498039216f), 
                new Color (0.9921569f, 0.4588235f, 0.8901961f, 0f)
            }
        };
        
        /// <summary>
        /// Half-height and half-width of the tap box around the arrow, so the hit area is 160 by
        /// 160 units centred on it.
        /// </summary>
        private const float REWARD_ITEM_START_Y_COORDINATE = 80f;
        private const float REWARD_ITEM_START_X_COORDINATE = 80f;
        /// <summary>
        /// Countdown timeline: a tap sets the timer to 3.5, particles start once it falls to 2.8,
        /// which is 0.7 seconds after the tap, and the reveal starts at 0.
        /// </summary>
        private const float EFFECT_SHOW_TIME = 3.5f;
        private const float FLASH_EFFECT_START_TIME = 2.8f;
        private const float FLASH_EFFECT_FOLLOW_TIME = 1.0f;
        /// <summary>
        /// Localization text ID for the heading placed above the summary grid in
        /// ShowEquipmentQueued.
        /// </summary>
        private const int CONFIRM_TEXT_1010 = 10050;
        private const int EACH_PAGE_ITEM_COUNT = 5;
        /// <summary>
        /// Localization text ID for the soft-coin message; its "#1" placeholder is replaced with
        /// the coin difference.
        /// </summary>
        private const int CONFIRM_TEXT_30618 = 10618;
        /// <summary>
        /// Grid spacing for the chain summary: columns step 150 to the right and rows step 150
        /// downward.
        /// </summary>
        private const int X_OFFSET_BETWEEN_ITEM = 150;
        private const int Y_OFFSET_BETWEEN_ITEM = -150;

        /// <summary>
        /// Tap-box bounds as fractions of the CONFIRM_WIDE and CONFIRM_HIGH space. They are
        /// recomputed every frame while waiting for a tap and also read by OnDrawGizmos.
        /// </summary>
        private float _topRangeNormalized;
        private float _btmRangeNormalized;
        private float _rightRangeNormalized;
        private float _leftRangeNormalized; 
        /// <summary>
        /// -100 means "waiting for a tap", a positive value is the running countdown, and 0 or
        /// below means the countdown has already fired. It fires once because neither Update branch
        /// matches afterwards.
        /// </summary>
        private float _showTimer;
        /// <summary>
        /// Set only when a reveal page has been created. From then on Update watches for that page
        /// to close (single draw) or for a return tap (chain).
        /// </summary>
        private bool _onEquipmentShowing;
        private GameObject _bgAnchor;
        private GameObject _eggMachine;
        private int _scanior;
        private int _equipID;
        private int _level;
        /// <summary>
        /// Set only by the single-item Init. The chain path builds per-item metas on demand
        /// instead.
        /// </summary>
        private EquipmentMetaBase _equipMeta;
        private ParticleEmitter _particle;
        private ParticleEmitter _particlePlus;
        private Porter _porter;
        private bool _isChain;
        /// <summary>
        /// Chain mode only: stays false until two seconds after the summary grid appears, so a tap
        /// can't skip the grid before then.
        /// </summary>
        private bool _onQueuedEffectShowing;
        private int[] _chainEquipIDs;
        private int[] _chainLevels;
        
        public void Awake()
        {			
            // Awake runs at Instantiate, before the caller's Init, so the background exists before
            // the machine does. In Mode_Middle it gets SetScale(1.3f); other modes keep the prefab
            // scale.
            this._bgAnchor = (GameObject) Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/MachineBG"));
            if (GlobalVars.GetScreenMode () == GlobalVars.ScreenMode.Mode_Middle)
            {
                this._bgAnchor.transform.SetScale (1.3f);
            }
        }

        /// <summary>
        /// Single-draw entry. It builds _equipMeta here because ShowEquipment, JumpToEquipment and
        /// GetHighestParticle read it later. Init must run before the first Update, because the
        /// tap-waiting branch reads _eggMachine.
        /// </summary>
        public void Init (int equipID, int level, int scanior)
        {
            this._scanior = scanior;
            this._isChain = false;
            this._equipID = equipID;
            this._level = level;
            this._equipMeta = CreateTempEquipment (this._equipID, this._level);
            CreateEquipmentAni ();
        }

        /// <summary>
        /// Chain entry. The two arrays are read in parallel by index, so levels must be at least as
        /// long as chainEquipIDs. It also clears the queued-effect flag so return taps stay ignored
        /// until the summary has shown.
        /// </summary>
        public void Init (int[] chainEquipIDs, int[] levels, int scanior)
        {
            this._scanior = scanior;
            this._isChain = true;
            this._onQueuedEffectShowing = false;
            this._chainEquipIDs = chainEquipIDs;
            this._chainLevels = levels;
            CreateEquipmentAni ();
        }

        private void CreateEquipmentAni ()
        {
            // The low tier keeps the prefab's own egg texture. Mid, high and VIP tiers swap in
            // their own texture on the Egg_Skin renderer.
            this._eggMachine = (GameObject) Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/EggMachine"));
            if (this._scanior == FROM_MACHINE_HIGH_LEVEL)
            {
                this._eggMachine.transform.Find ("Egg_Skin").renderer.material.mainTexture = AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/HighEgg") as Texture2D;
            }
            else if (this._scanior == FROM_MACHINE_MID_LEVEL)
            {
                this._eggMachine.transform.Find ("Egg_Skin").renderer.material.mainTexture = AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/MidEgg") as Texture2D;
            }
            else if (this._scanior == FROM_MACHINE_VIP_LEVEL)
            {
                this._eggMachine.transform.Find ("Egg_Skin").renderer.material.mainTexture = AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/VIPEgg") as Texture2D;
            }
            // The porter is created once and reused, because Update calls UpdateAndApply on it
            // every frame.
            if (this._porter == null)
            {
                this._porter = new Porter ();
            }
        }

        private EquipmentMetaBase CreateTempEquipment (int id, int level)
        {
            EquipmentMetaBase _meta = null;
            // IDs from 201 to 399 are built with EquipmentMetaBase.Create, using the ID offset by
            // 7800 and the given level; for example, 250 becomes 8050. Every other ID comes from
            // CreateEquipmentMeta, and the level argument is ignored.
            if (id > 200 && id < 400)
            {
                int temp_level = level;
                _meta = EquipmentMetaBase.Create (id + 7800, 1, 0, null, null, 0, 0, null, 0, 0, temp_level);
            } else
            {
                _meta = EquipmentMetaBase.CreateEquipmentMeta (id);
            }
            return _meta;
        }

        public void Start ()
        {
            // Puts the component into the tap-waiting state; the exact value -100 is what Update
            // compares against.
            this._showTimer = -100f;
            this._particle = null;
            this._particlePlus = null;
        }
	
        public void Update ()
        {
            // While any of these dialogs exists, the whole frame is skipped. That includes the
            // countdown and the porter update, so the animation timeline pauses rather than
            // running on.
            if (GameObject.FindWithTag ("ConnectionDialog") != null || 
                GameObject.FindWithTag ("ErrorDialog") != null || GameObject.FindWithTag ("ExceptionAlertDialog") != null) {
                return;
            }

            if (this._onEquipmentShowing) {
                if (this._isChain) {
                    // Only the newest touch is checked, and only its Ended phase counts, so the
                    // return happens when the finger lifts.
                    if (this._onQueuedEffectShowing && Input.touchCount != 0) {
                        if (Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Ended) {
                            JumpBackToMachine ();
                        }
                    }
                } else {
                    // The single-draw reveal page is created in ShowEquipment. When no object with
                    // its tag remains, the reveal is treated as closed and the detail page opens.
                    if (GameObject.FindWithTag ("EquipmentShowAniPageManager") == null) {
                        if (GameObject.Find ("GeneralFG")) {
                            GameObject.Find ("GeneralFG").transform.localScale = Vector3.zero;
                        }
                        JumpToEquipment ();
                    }
                }
            }
			
            if (this._showTimer == -100f) {
                // Maps the arrow's world position plus or minus 80 into 0..1 by shifting by half
                // the confirm size and dividing by the full size. For example, with a CONFIRM_HIGH
                // of 640 and the arrow at y = 0, the top bound is (0 + 80 + 320) / 640 = 0.625 and
                // the bottom bound is 0.375.
                this._topRangeNormalized = ((this._eggMachine.transform.Find ("All/Arrow").position.y + MonoEggMachineAniPageManager.REWARD_ITEM_START_Y_COORDINATE) 
                    + GlobalVars.CONFIRM_HIGH / 2) / GlobalVars.CONFIRM_HIGH;
                this._btmRangeNormalized = (this._eggMachine.transform.Find ("All/Arrow").position.y - MonoEggMachineAniPageManager.REWARD_ITEM_START_Y_COORDINATE 
                    + GlobalVars.CONFIRM_HIGH / 2) / GlobalVars.CONFIRM_HIGH;
                this._rightRangeNormalized = (this._eggMachine.transform.Find ("All/Arrow").position.x + MonoEggMachineAniPageManager.REWARD_ITEM_START_X_COORDINATE 
                    + GlobalVars.CONFIRM_WIDE / 2) / GlobalVars.CONFIRM_WIDE;
                this._leftRangeNormalized = (this._eggMachine.transform.Find ("All/Arrow").position.x - MonoEggMachineAniPageManager.REWARD_ITEM_START_X_COORDINATE 
                    + GlobalVars.CONFIRM_WIDE / 2) / GlobalVars.CONFIRM_WIDE;
                if (Input.touchCount != 0) {
                    // The tap position is divided by the screen pixel size so it can be compared
                    // with the normalized box. Any touch count above zero triggers a check, so
                    // holding a finger inside the box fires on the first frame.
                    Vector2 _tapPos = TutorialManager.GetTutorialTapPosition ();
                    float normalizedX = _tapPos.x / Screen.width;
                    float normalizedY = _tapPos.y / Screen.height;
                    if (normalizedX <= this._rightRangeNormalized && normalizedX >= this._leftRangeNormalized && normalizedY <= this._topRangeNormalized && normalizedY >= this._btmRangeNormalized) {
                        this.OnEggMachineClicked ();
                    }
                }
            } else if (this._showTimer > 0f) {
                // Counts down in real frame time. The branches below are checked only in a frame
                // where the timer was still positive at its start.
                this._showTimer -= Time.deltaTime;
                if (this._showTimer <= 0f) {
                    if (this._isChain) {
                        // Chain draws reveal every item in turn through a coroutine. A single draw
                        // opens one reveal page directly.
                        StartCoroutine (ShowEquipmentQueued (_chainEquipIDs));
                    } else {
                        ShowEquipment (_equipID);
                    }
                } else if (this._showTimer <= MonoEggMachineAniPageManager.FLASH_EFFECT_START_TIME) {
                    // The null check makes the particle setup run in only one frame of the
                    // countdown.
                    if (this._particle == null) {
                        GameObject particleGo = (GameObject) Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Effect/PureParticle/EggMachineAniParticle"));
                        particleGo.transform.position = this._eggMachine.transform.position + new Vector3 (0, -75f, -50f);
                        particleGo.renderer.materials [0].renderQueue = 3100;
                        this._particle = particleGo.particleEmitter;
                        // The colour row comes from the rarest item in the draw, so a chain with
                        // one top-rank item tints the whole effect with that item's row.
                        EquipmentMetaBase.EQUIPMENT_PARTICLES _highestParticle = GetHighestParticle ();
                        particleGo.GetComponent<ParticleAnimator> ().colorAnimation = PARTICLE_COLOR [(int)_highestParticle];

                        // A RAID_SPECIAL draw adds a second emitter at the same spot with the same render
                        // queue, so the two layers draw together.
                        if (_highestParticle == EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL) {//独一无二的加上一重
                            GameObject particlePlusGo = (GameObject) Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/EggMachineAniParticlePlus"));
                            particlePlusGo.transform.position = particleGo.transform.position;
                            particlePlusGo.renderer.materials[0].renderQueue = 3100;
                            this._particlePlus = particlePlusGo.particleEmitter;
                        }
                        // Sounds play only when the main menu tab exists: clip 7 first, then the
                        // tier-specific clip. The soft-coin text below is shown either way.
                        if (GameObject.FindWithTag ("MainMenuTab")) {
                            GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (7);

                            switch (_scanior) {
                            case FROM_MACHINE_LOW_LEVEL:
                                GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (26);//play low-level-robot-cheers
                                break;
                            case FROM_MACHINE_MID_LEVEL:
                                GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (27);//play mid-level-robot-cheers
                                break;
                            case FROM_MACHINE_HIGH_LEVEL:
                                GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (28);//play high-level-robot-cheers
                                break;
                            case FROM_MACHINE_VIP_LEVEL:
                                GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (29);//play vip-level-robot-cheers
                                break;
                            default:
                                throw new MoleExceptions.InvalidStateException ();
                            }
                        }
                        ShowSoftCoinChange ();//show the soft coin change text if the sum of the products is effected by soft coin holding
                    }
                }
            }

            if (this._porter != null) {
                this._porter.UpdateAndApply (); //enable soft-coin-text move when it shows
            }
        }

        private void OnEggMachineClicked ()
        {
            // A tap plays clip 8 and hides the arrow by scaling it to zero. Setting the timer
            // leaves the sentinel state, so the tap box stops being checked.
            if (GameObject.FindWithTag ("MainMenuTab")) {
                GameObject.FindWithTag ("MainMenuTab").GetComponent<MonoMainMenuTab> ().GetUIAudioManager ().PlayUIClip (8);
            }
            this._eggMachine.transform.Find ("All/Arrow").localScale = Vector3.zero;
            bool _aniSucc = this._eggMachine.animation.Play ("EggAni");
            this._showTimer = MonoEggMachineAniPageManager.EFFECT_SHOW_TIME;
        }

        public void OnDrawGizmos ()
        {
            if (GlobalVars.IS_DEBUG_MODE)
            {
                Gizmos.color = Color.red;//for test
                //x and y are already normalized
                Gizmos.DrawLine (new Vector3 (this._leftRangeNormalized* GlobalVars.CONFIRM_WIDE - GlobalVars.CONFIRM_WIDE / 2, this._topRangeNormalized
                    * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0), new Vector3 (this._rightRangeNormalized * GlobalVars.CONFIRM_WIDE 
                    - GlobalVars.CONFIRM_WIDE / 2, this._topRangeNormalized * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0));
                Gizmos.DrawLine (new Vector3 (this._leftRangeNormalized* GlobalVars.CONFIRM_WIDE - GlobalVars.CONFIRM_WIDE / 2, this._btmRangeNormalized
                    * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0), new Vector3 (this._rightRangeNormalized * GlobalVars.CONFIRM_WIDE 
                    - GlobalVars.CONFIRM_WIDE / 2, this._btmRangeNormalized * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0));
                Gizmos.DrawLine (new Vector3 (this._leftRangeNormalized* GlobalVars.CONFIRM_WIDE - GlobalVars.CONFIRM_WIDE / 2, this._topRangeNormalized 
                    * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0), new Vector3 (this._leftRangeNormalized * GlobalVars.CONFIRM_WIDE 
                    - GlobalVars.CONFIRM_WIDE / 2, this._btmRangeNormalized * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0));
                Gizmos.DrawLine (new Vector3 (this._rightRangeNormalized * GlobalVars.CONFIRM_WIDE - GlobalVars.CONFIRM_WIDE / 2, this._topRangeNormalized 
                    * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0), new Vector3 (this._rightRangeNormalized * GlobalVars.CONFIRM_WIDE 
                    - GlobalVars.CONFIRM_WIDE / 2, this._btmRangeNormalized * GlobalVars.CONFIRM_HIGH - GlobalVars.CONFIRM_HIGH / 2, 0));
            }
        }

        /// <summary>
        /// The particle emitters are only told to stop emitting; the machine, the background, the
        /// porter's state and this GameObject are destroyed. The calls that pass an argument
        /// resolve to UnityEngine.Object.Destroy, not to this method.
        /// </summary>
        public void Destroy ()
        {
            if (this._particle) {
                this._particle.emit = false;
            }
            if (this._particlePlus) {
                this._particlePlus.emit = false;
            }
            if (this._eggMachine) {
                Destroy (this._eggMachine);
            }
            if (this._bgAnchor) {
                Destroy (this._bgAnchor);
            }
            if (this._porter != null) {
                this._porter.Destroy ();
                this._porter = null;
            }
            Destroy (gameObject);
        }

        private void JumpToEquipment ()
        {
            // Unity destroys the object at the end of the frame, not at once, so _equipMeta and
            // _scanior can still be read after Destroy() in the lines below.
            Destroy ();
            // EMOJI items open the role detail page using the item's ID minus 4000. Every other
            // type opens the equipment detail page with the meta itself. In both cases the last
            // argument depends on the tier.
            if (this._equipMeta.BaseType == EquipmentMode.EMOJI) {
                if (GameObject.FindWithTag ("RoleDetailPageManager") == null) {
                    // The page is created only if none exists. It is then looked up by tag, so the
                    // prefab must carry the RoleDetailPageManager tag; the name set here plays no
                    // part in the lookup.
                    Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Equipment/RoleDetailPageManager")).name = "RoleDetailPageManager";
                }
                switch (this._scanior) {
                case FROM_MACHINE_LOW_LEVEL:
                    GameObject.FindWithTag ("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager> ().Init (this._equipMeta.ID - 4000, 
                        2); 
                    break;
                case FROM_MACHINE_MID_LEVEL:
                    GameObject.FindWithTag ("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager> ().Init (this._equipMeta.ID - 4000, 
                        3);
                    break;
                case FROM_MACHINE_HIGH_LEVEL:
                    GameObject.FindWithTag ("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager> ().Init (this._equipMeta.ID - 4000, 
                        4); 
                    break;
                case FROM_MACHINE_VIP_LEVEL:
                    GameObject.FindWithTag ("RoleDetailPageManager").GetComponent<MonoRoleDetailPageManager> ().Init (this._equipMeta.ID - 4000, 
                        5); 
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException ();
                }
            }//skin名单分离
            else {
                if (GameObject.FindWithTag ("EquipmentDetailPageManager") == null) {
                    Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                }
                switch (this._scanior) {
                case FROM_MACHINE_LOW_LEVEL:
                    GameObject.FindWithTag ("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager> ().InitForFriendItemDetail (this._equipMeta, null, 
                        4); 
                    break;
                case FROM_MACHINE_MID_LEVEL:
                    GameObject.FindWithTag ("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager> ().InitForFriendItemDetail (this._equipMeta, null, 
                        5); 
                    break;
                case FROM_MACHINE_HIGH_LEVEL:
                    GameObject.FindWithTag ("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager> ().InitForFriendItemDetail (this._equipMeta, null, 
                        6); 
                    break;
                case FROM_MACHINE_VIP_LEVEL:
                    GameObject.FindWithTag ("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager> ().InitForFriendItemDetail (this._equipMeta, null, 
                        23);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException ();
                }
            }
        }

        private void JumpBackToMachine ()
        {
            // Hides GeneralFG before leaving, as the single-draw path in Update does, then
            // rebuilds or reuses the machine page and calls Init on it.
            if (GameObject.Find ("GeneralFG")) {
                GameObject.Find ("GeneralFG").transform.localScale = Vector3.zero;
            }
            Destroy ();
            if (GameObject.FindWithTag ("MachinePageManager") == null) {
                Instantiate  (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Machine/MachinePageManager")).name = "MachinePageManager";
            }
            // All four valid tiers take the same path; the switch only rejects unknown tier codes.
            switch (this._scanior) {
            case FROM_MACHINE_LOW_LEVEL:
            case FROM_MACHINE_MID_LEVEL:
            case FROM_MACHINE_HIGH_LEVEL:
            case FROM_MACHINE_VIP_LEVEL:
                GameObject.FindWithTag ("MachinePageManager").GetComponent<MonoMachinePageManager> ().Init ();
                break;
            default:
                throw new MoleExceptions.InvalidStateException ();
            }
        }

        private void ShowEquipment (int id)
        {
            // Stops the particles and removes the machine and background, but keeps this component
            // alive so Update can watch the reveal page.
            if (this._particle) {
                this._particle.emit = false;
            }
            if (this._particlePlus) {
                this._particlePlus.emit = false;
            }
            if (this._eggMachine) {
                Destroy (this._eggMachine);
            }
            if (this._bgAnchor) {
                Destroy (this._bgAnchor);
            }
            // _onEquipmentShowing is set only when this call creates the page. Update relies on
            // that flag to notice when the page closes.
            if (GameObject.FindWithTag ("EquipmentShowAniPageManager") == null) {
                Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Equipment/EquipmentShowAniPageManager")).name = "EquipmentShowAniPageManager";
                GameObject.FindWithTag ("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager> ().Init (this._equipMeta.ID, 1);
                this._onEquipmentShowing = true;
            }
            // Hides the soft-coin text, which may still be sliding, because the machine scene
            // behind it is gone.
            HideSoftCoinChangeText ();
        }

        private IEnumerator ShowEquipmentQueued (int[] ids)
        {
            if (this._particle) {
                this._particle.emit = false;
            }
            if (this._particlePlus) {
                this._particlePlus.emit = false;
            }
            if (this._eggMachine) {
                UnityEngine.Object.Destroy (this._eggMachine);
            }
            if (this._bgAnchor) {
                UnityEngine.Object.Destroy (this._bgAnchor);
            }
            HideSoftCoinChangeText ();
            // If a reveal page already exists, the coroutine ends here and _onEquipmentShowing
            // stays false.
            if (GameObject.FindWithTag ("EquipmentShowAniPageManager") != null) {
                yield break;
            }
            this._onEquipmentShowing = true;

            //the 10 items
            for (int i = 0; i < this._chainEquipIDs.Length; i++) {
                // Each chain item gets its own reveal page. The loop yields frame by frame until
                // that page's tagged object is gone, so items are shown one at a time and the next
                // page opens only after the last one closes.
                EquipmentMetaBase _soloEquip = CreateTempEquipment (this._chainEquipIDs [i], this._chainLevels [i]);
                Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("MenusV2/Equipment/EquipmentShowAniPageManager")).name = "EquipmentShowAniPageManager";
                if (GameObject.FindWithTag ("EquipmentShowAniPageManager") != null) {
                    GameObject.FindWithTag ("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager> ().Init (_soloEquip.ID, 1);
                }
                while (GameObject.FindWithTag("EquipmentShowAniPageManager") != null) {
                    yield return null;
                }
            }

            //put the 10 items together
            Transform _borderAnchor = transform.Find ("EquipmentFrameAnchor");
            List <EquipmentOnlyIconFrame> _equipmentFrameContainer = new List <EquipmentOnlyIconFrame> (); 
            for (int i = 0; i < this._chainEquipIDs.Length; i++) {
                // Lays items out five per row. For example, index 7 gives column 2 and row 1,
                // which is local position (300, -150, 0) under EquipmentFrameAnchor.
                int _posInLine = i % EACH_PAGE_ITEM_COUNT;
                int _posInColumn = i / EACH_PAGE_ITEM_COUNT;

                EquipmentMetaBase _jointEquipment = CreateTempEquipment (this._chainEquipIDs [i], this._chainLevels [i]);
                // Badges take their star level from the chain's level array. Other types use the
                // Level stored on the built meta.
                if (_jointEquipment.BaseType == EquipmentMode.BADGE) {
                    _equipmentFrameContainer.Add (new EquipmentOnlyIconFrame (null, _jointEquipment.ID, _jointEquipment.TabType, this._chainLevels [i]));
                } else {
                    _equipmentFrameContainer.Add (new EquipmentOnlyIconFrame (null, _jointEquipment.ID, _jointEquipment.TabType, _jointEquipment.Level));
                }
                _equipmentFrameContainer [i].Transform.parent = _borderAnchor;
                _equipmentFrameContainer [i].Transform.localPosition = new Vector3 (_posInLine * X_OFFSET_BETWEEN_ITEM, _posInColumn * Y_OFFSET_BETWEEN_ITEM, 0);
                _equipmentFrameContainer [i].UpdateIconAndStars ();
            }
			
            CommonMenuUIData.SetTextWithStyle (transform.Find ("EquipmentText"), CONFIRM_TEXT_1010, CommonMenuUIData.OrangeDarkerStyle, true);
            // The heading is scaled up by 8 after its text is set.
            transform.Find ("EquipmentText").localScale = Vector3.one * 8;
            
            GameObject flashTextGo = (GameObject) Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Effect/PureParticle/NewEquipmentFlashParticle"));
            flashTextGo.transform.parent = _borderAnchor;
            flashTextGo.transform.localPosition = new Vector3 (300, -50, 15);
            // Once two seconds have passed, return taps are accepted, and the Lightbeams and
            // EclipseGlow sub-emitters of the flash effect stop emitting if present.
            yield return new WaitForSeconds (2f);

            this._onQueuedEffectShowing = true;
            if (flashTextGo.transform.Find ("Lightbeams")) {
                flashTextGo.transform.Find ("Lightbeams").particleEmitter.emit = false;
            }
            if (flashTextGo.transform.Find ("EclipseGlow")) {
                flashTextGo.transform.Find ("EclipseGlow").particleEmitter.emit = false;
            }
            // Without a tap, the coroutine returns to the machine page after three more seconds. A
            // tap that returns sooner destroys this GameObject, and its coroutines stop with it.
            yield return new WaitForSeconds (3f);

            JumpBackToMachine ();
        }
        
        private void ShowSoftCoinChange ()
        {
            GameObject _playerPropsGo = GameObject.FindWithTag ("PlayerProps");
            if (_playerPropsGo) {
                // Runs only while coins are being held for the draw. UnHoldSoftCoinForGacha's
                // return value is subtracted from the current coin total, so a total of 1500 and a
                // returned 1200 put "300" in place of "#1".
                if (_playerPropsGo.GetComponent<MonoPlayerProps> ().IsHoldSoftCoinForGacha ()) {
                    int _totalSoftCoin = PlayerGeneralLogicV2.GetCoins ();
                    int _original = _playerPropsGo.GetComponent<MonoPlayerProps> ().UnHoldSoftCoinForGacha ();
                    string shownText = LocalizationGeneralLogicData.GetText (CONFIRM_TEXT_30618);
                    Regex r = new Regex ("#1");
                    if (r.IsMatch (shownText)) {
                        // If the localized string lacks "#1", it is shown unchanged.
                        shownText = r.Replace (shownText, string.Empty + (_totalSoftCoin - _original));
                    }
                    CommonMenuUIData.SetTextWithStyle (transform.Find ("SoftCoinAddForGachaText/Text"), shownText, CommonMenuUIData.OrangeDarkerStyle, true);
                    transform.Find ("SoftCoinAddForGachaText").localScale = Vector3.one;
                    // Start and end share y and z and differ only in x: the text starts 193 right
                    // of the offset centre and ends 193 left of it, a 386-unit slide. z sits one
                    // unit in front of the background.
                    Vector3 _coinShowCalculatedStartPos = new Vector3 (GlobalVars.CONFIRM_WIDE / 2 + 193, GlobalVars.CONFIRM_HIGH / 2 - 175, this._bgAnchor.transform.position.z - 1);
                    Vector3 _coinShowCalculatedEndPos = new Vector3 (GlobalVars.CONFIRM_WIDE / 2 - 193, GlobalVars.CONFIRM_HIGH / 2 - 175, this._bgAnchor.transform.position.z - 1);
                    transform.Find ("SoftCoinAddForGachaText").position = _coinShowCalculatedStartPos;
                    // Hands the text, the 1-second follow time and the end point to the porter,
                    // which Update then advances every frame.
                    this._porter.UpdateAndApply (transform.Find ("SoftCoinAddForGachaText").gameObject, FLASH_EFFECT_FOLLOW_TIME, _coinShowCalculatedEndPos, 0);
                }
            }
        }

        private void HideSoftCoinChangeText ()
        {
            // Scales the text to zero rather than deactivating it. ShowSoftCoinChange restores
            // Vector3.one each time it shows the text.
            transform.Find ("SoftCoinAddForGachaText").localScale = Vector3.zero;
        }

        private EquipmentMetaBase.EQUIPMENT_PARTICLES GetHighestParticle ()
        {
            // NORMAL is the result when the chain array is empty.
            EquipmentMetaBase.EQUIPMENT_PARTICLES _highestParticle = EquipmentMetaBase.EQUIPMENT_PARTICLES.NORMAL;
            if (this._isChain) {
                for (int i = 0; i < this._chainEquipIDs.Length; i++) {
                    EquipmentMetaBase _solo = CreateTempEquipment (this._chainEquipIDs [i], this._chainLevels [i]);
                    // Rarity is ranked by the enum's numeric order, so reordering the enum changes
                    // which colour wins. The loop treats RAID_SPECIAL as the top rank and stops at the
                    // first one it finds.
                    _highestParticle = (EquipmentMetaBase.EQUIPMENT_PARTICLES)Mathf.Max ((int)_highestParticle, (int)_solo.Particle);
					
                    if (_highestParticle == EquipmentMetaBase.EQUIPMENT_PARTICLES.RAID_SPECIAL) {
                        break;
                    }
                }
            } else {
                // A single draw uses the rank of the meta built in Init.
                _highestParticle = this._equipMeta.Particle;
            }
            return _highestParticle;
        }
    }
}
