/*
 * Plays a timed power-up animation for one equipment item or pet, then replaces itself with the
 * power-up result page. SetMaterialList stores the consumed materials in static arrays, Awake
 * spawns the back button and ring, Init builds the title, figure and material frames, and Start
 * resets the timers. Each Update then shrinks the ring while spinning the material frames inward,
 * pulses the figure three times, shows a result text, and after 4.5 seconds calls Destroy, which
 * tears everything down and initialises the result page with the equipment ID, experience ratio
 * and feeding effect.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    public class MonoEquipmentPowerUpAniPageManager : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Timeline in seconds: the whole run is 4.5, the ring shrinks during the first 1.75,
        /// pulses begin when 2.8 remain (1.7 elapsed), and the text appears when 2 remain (2.5
        /// elapsed).
        /// </summary>
        private const float TOTAL_DURATION = 4.5f;
        private const float RING_SHRINK_DURATION = 1.75f;
        private const float PULSE_START_TIME = 2.8f;
        private const float PULSE_STEP_DURATION = 0.15f;
        private const int PULSE_COUNT = 3;
        private const float PULSE_SCALE = 1.3f;
        private const float TEXT_SHOW_TIME = 2f;
        /// <summary>
        /// Values of expAddRatioType; they choose which text child is shown in Update and which
        /// ratio GetExpAddRatio returns.
        /// </summary>
        private const int EXP_ADD_RATIO_NORMAL = 0;
        private const int EXP_ADD_RATIO_LOW = 1;
        private const int EXP_ADD_RATIO_MID = 2;
        private const int EXP_ADD_RATIO_HIGH = 3;
        public const int FROM_POWER_UP_TO_POWER_UP_ANI = 1;
        private const float RING_RADIUS = 200f;
        /// <summary>
        /// Radians per second, since it is multiplied by Time.deltaTime and the result feeds Cos
        /// and Sin; Start sets the initial speed to 1.5707964.
        /// </summary>
        private const float MAX_ROTATION_SPEED = 9.424778f;
        private const int MATERIAL_SLOT_COUNT = 5;
        /// <summary>
        /// Angle between slots in radians; five steps make a full turn, so the frames sit evenly
        /// around the ring.
        /// </summary>
        private const float MATERIAL_ANGLE_STEP = 1.2566371f;
        private float remainingTime;
        private float ringTime;
        private float pulseTimer;
        /// <summary>
        /// pulsesLeft counts the grow-and-shrink cycles still to run, pulseGrowing says which half
        /// of a cycle is active, and pulseTimer counts down that half.
        /// </summary>
        private int pulsesLeft;
        private bool pulseGrowing;
        private BackButton backButton;
        private int equipID;
        private EquipmentTitle equipmentTitle;
        private UnityEngine.Transform figure;
        private int expAddRatioType;
        private FeedPetEffectType effectType;
        private int effectValue;
        private UnityEngine.Transform ring;
        private float ringRadius;
        private float rotationSpeed;
        private float rotationAngle;
        private UnityEngine.Transform powerUpText;
        private List<EquipmentFrame> materialFrames;
        private bool isPet;
        private BasePetAvatar petAvatar;
        /// <summary>
        /// Uniform figure scale that keeps the sign of the original x scale, so a mirrored figure
        /// stays mirrored while pulsing.
        /// </summary>
        private UnityEngine.Vector3 figureBaseScale;
        /// <summary>
        /// Static so SetMaterialList can fill them before an instance exists; the values stay in
        /// place for later instances until they are replaced.
        /// </summary>
        private static int[] materialIds = new int[MATERIAL_SLOT_COUNT];
        private static int[] materialLevels = new int[MATERIAL_SLOT_COUNT];
        private static readonly UnityEngine.Vector3 RingStartScale = UnityEngine.Vector3.one;
        private static readonly UnityEngine.Vector3 MaterialFrameScale = UnityEngine.Vector3.one * 0.7f;

        public MonoEquipmentPowerUpAniPageManager()
        {
        }

        /// <summary>
        /// Unity runs this when the object is instantiated, before Init, which relies on backButton
        /// and ring already existing.
        /// </summary>
        public void Awake()
        {
            UnityEngine.GameObject backButtonObject = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/General/BackButton")) as UnityEngine.GameObject;
            backButton = new BackButton(backButtonObject.transform, null);
            backButton.Show();
            ring = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/Equipment/PowerEvoUpRing")) as UnityEngine.GameObject).transform;
        }

        public void Init(int equipID, int scanior, byte expAddRatioType = 0, FeedPetEffectType effectType = FeedPetEffectType.None, int effectValue = 0)
        {
            // An ID of zero keeps the stored equipID, which on a fresh instance is still zero.
            if (equipID != 0)
            {
                this.equipID = equipID;
            }
            EquipmentMetaBase meta = EquipmentGeneralLogic.GetEquipmentMeta(this.equipID);
            // Without metadata the method returns before it builds the title, figure or frames.
            if (meta == null)
            {
                return;
            }
            this.expAddRatioType = expAddRatioType;
            this.effectType = effectType;
            this.effectValue = effectValue;
            equipmentTitle = new EquipmentTitle(this.equipID);
            equipmentTitle.GetObject().position = backButton.GetTransform().position;
            // Places the title 460 units right of and 5 below the back button; the figure and ring
            // are positioned relative to this title height.
            equipmentTitle.GetObject().position += new UnityEngine.Vector3(460f, -5f, 0f);
            // The category chooses between a static figure and a pet avatar; any other category
            // throws.
            switch (meta.GetCategory())
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 9:
                case 10:
                    BaseFigure baseFigure = new BaseFigure(meta.GetFigurePath(), 0, 0);
                    figure = baseFigure.GetTransform();
                    figure.position = new UnityEngine.Vector3(0f, equipmentTitle.GetObject().position.y - 200f, 0f);
                    figure.name = "Figure";
                    figure.parent = transform;
                    break;
                case 8:
                    BasePetAvatar pet = PetManager.CreatePetAvatar(meta as PetMeta, new UnityEngine.Vector3(0f, equipmentTitle.GetObject().position.y - 290f, 5f), (PlayerFigureV2)null);
                    figure = pet.GetPetTransform();
                    figure.name = "Figure";
                    figure.parent = transform;
                    pet.DoUpdate();
                    petAvatar = pet;
                    // The pet avatar starts hidden, and isPet switches both the pulse path and the
                    // text path in Update.
                    petAvatar.SetVisible(false);
                    isPet = true;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            UnityEngine.GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.GeneralFGScale;
            ring.position = new UnityEngine.Vector3(0f, equipmentTitle.GetObject().position.y - RING_RADIUS, -1f);
            // Example: a localScale of (-2, 2, 2) gives (-1, 1, 1) * 2 = (-2, 2, 2); the z
            // component supplies the magnitude.
            figureBaseScale = new UnityEngine.Vector3(UnityEngine.Mathf.Sign(figure.localScale.x), 1f, 1f) * figure.localScale.z;
            // Must come after the ring is positioned, because the frames are placed relative to
            // ring.position.
            CreateMaterialFrames();
            if (UnityEngine.GameObject.FindWithTag("MainMenuTab"))
            {
                UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlaySound(11);
            }
        }

        /// <summary>
        /// Builds a frame only for slots whose ID and level are both non-zero, so empty slots leave
        /// gaps in the circle; materialFrames holds only the frames it built, in slot order.
        /// </summary>
        private void CreateMaterialFrames()
        {
            materialFrames = new List<EquipmentFrame>();
            for (int i = 0; i < MATERIAL_SLOT_COUNT; i++)
            {
                if (materialIds[i] != 0 && materialLevels[i] != 0)
                {
                    EquipmentMetaBase meta = EquipmentMetaBase.Create(materialIds[i], materialLevels[i], 0, null, null, 0, 0, null, 0, 0, 1);
                    EquipmentFrame frame = new EquipmentFrame(null, materialIds[i], meta, null, 0);
                    frame.AttachTo(frame.GetRoot().transform);
                    PlaceMaterialFrame(frame, i);
                }
            }
        }

        private void PlaceMaterialFrame(EquipmentFrame frame, int index)
        {
            materialFrames.Add(frame);
            float angle = MATERIAL_ANGLE_STEP * index;
            // Example: slot 0 sits 200 units right of the ring centre, and slot 1 at 1.2566 rad
            // sits about 62 right and 190 up. The z value is pulled 0.01 toward negative from the
            // ring's z.
            frame.GetTransform().position = new UnityEngine.Vector3(RING_RADIUS * UnityEngine.Mathf.Cos(angle) + ring.position.x, RING_RADIUS * UnityEngine.Mathf.Sin(angle) + ring.position.y, ring.position.z - 0.01f);
            frame.GetTransform().localScale = MaterialFrameScale;
            frame.Show();
        }

        /// <summary>
        /// Both arrays must hold at least five entries or the copy throws, and only the first five
        /// are read. Call this before Init, because Init reads these arrays.
        /// </summary>
        public static void SetMaterialList(int[] mid, int[] level)
        {
            materialIds = new int[MATERIAL_SLOT_COUNT];
            materialLevels = new int[MATERIAL_SLOT_COUNT];
            for (int i = 0; i < MATERIAL_SLOT_COUNT; i++)
            {
                materialIds[i] = mid[i];
                materialLevels[i] = level[i];
            }
        }

        /// <summary>
        /// Unity calls this before the first Update, so the timers are reset here rather than in
        /// Init.
        /// </summary>
        public void Start()
        {
            remainingTime = TOTAL_DURATION;
            ringTime = RING_SHRINK_DURATION;
            ringRadius = RING_RADIUS;
            rotationAngle = 0f;
            rotationSpeed = 1.5707964f;
            pulsesLeft = PULSE_COUNT;
            pulseTimer = PULSE_STEP_DURATION;
            pulseGrowing = true;
        }

        public void Update()
        {
            // While any of these dialogs is present the whole frame is skipped, so the timers stop
            // and the animation pauses.
            if (UnityEngine.GameObject.FindWithTag("ConnectionDialog") != null || UnityEngine.GameObject.FindWithTag("ErrorDialog") != null || UnityEngine.GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }
            backButton.Update();
            remainingTime -= UnityEngine.Time.deltaTime;
            if (remainingTime <= 0f)
            {
                Destroy();
            }
            ringTime -= UnityEngine.Time.deltaTime;
            if (ringTime >= 0f)
            {
                // Cubic easing: halfway through (ringTime 0.875) the progress is 0.125, which puts
                // the ring at scale 0.875 and radius 175, so most of the shrinking happens near
                // the end.
                float progress = UnityEngine.Mathf.Pow((RING_SHRINK_DURATION - ringTime) / RING_SHRINK_DURATION, 3f);
                ring.localScale = UnityEngine.Vector3.Lerp(RingStartScale, UnityEngine.Vector3.zero, progress);
                ringRadius = UnityEngine.Mathf.Lerp(RING_RADIUS, 0f, progress);
                // Lerps from the current speed rather than from a fixed start, so the speed climbs
                // toward MAX_ROTATION_SPEED faster as progress grows.
                rotationSpeed = UnityEngine.Mathf.Lerp(rotationSpeed, MAX_ROTATION_SPEED, progress);
                rotationAngle += rotationSpeed * UnityEngine.Time.deltaTime;
                for (int i = 0; i < materialFrames.Count; i++)
                {
                    // Uses the list position, not the slot index, plus the accumulated rotation,
                    // so all frames turn together while the radius shrinks.
                    float angle = MATERIAL_ANGLE_STEP * i + rotationAngle;
                    materialFrames[i].GetTransform().position = new UnityEngine.Vector3(ringRadius * UnityEngine.Mathf.Cos(angle) + ring.position.x, ringRadius * UnityEngine.Mathf.Sin(angle) + ring.position.y, materialFrames[i].GetTransform().position.z);
                    materialFrames[i].GetTransform().localScale = UnityEngine.Vector3.Lerp(MaterialFrameScale, UnityEngine.Vector3.one * 0f, progress);
                }
            }
            else
            {
                // After the shrink phase the frames and ring are held at zero scale on every
                // frame.
                for (int i = 0; i < materialFrames.Count; i++)
                {
                    materialFrames[i].GetTransform().localScale = UnityEngine.Vector3.zero;
                }
                ring.localScale = UnityEngine.Vector3.zero;
            }
            // Each pulse is a 0.15 s grow half followed by a 0.15 s shrink half, so three pulses
            // take 0.9 s in total.
            if (remainingTime <= PULSE_START_TIME && pulsesLeft > 0)
            {
                pulseTimer -= UnityEngine.Time.deltaTime;
                if (pulseTimer > 0f)
                {
                    // Pet figures are held at their base scale instead of pulsing.
                    if (isPet)
                    {
                        figure.localScale = figureBaseScale;
                    }
                    else if (pulseGrowing)
                    {
                        // The peak scale falls with each pulse: 1.3, 1.2, then 1.1 times base for
                        // pulsesLeft 3, 2 and 1. The lerp starts from the current scale with a
                        // rising fraction, so the figure eases toward the peak.
                        figure.localScale = UnityEngine.Vector3.Lerp(figure.localScale, figureBaseScale * ((PULSE_SCALE - 1f) * pulsesLeft / PULSE_COUNT + 1f), (PULSE_STEP_DURATION - pulseTimer) / PULSE_STEP_DURATION);
                    }
                    else
                    {
                        figure.localScale = UnityEngine.Vector3.Lerp(figure.localScale, figureBaseScale, (PULSE_STEP_DURATION - pulseTimer) / PULSE_STEP_DURATION);
                    }
                }
                else
                {
                    // A count is spent only when a shrink half ends, and the particle spawns once,
                    // at the end of the first grow half.
                    if (!pulseGrowing)
                    {
                        pulsesLeft--;
                    }
                    else if (pulsesLeft == PULSE_COUNT)
                    {
                        UnityEngine.GameObject particle = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("Effect/PureParticle/PowerEvoAniParticle")) as UnityEngine.GameObject;
                        particle.transform.position = new UnityEngine.Vector3(0f, GlobalVars.GetScreenHeight() / 2 - 380, -0.01f);
                        particle.renderer.materials[0].renderQueue = 3100;
                    }
                    pulseGrowing = !pulseGrowing;
                    pulseTimer = PULSE_STEP_DURATION;
                }
            }
            // A non-null powerUpText also marks that the text has been created, so it is created
            // only once.
            if (remainingTime <= TEXT_SHOW_TIME && powerUpText == null)
            {
                if (!isPet)
                {
                    UnityEngine.GameObject textObject = CreatePowerUpText();
                    textObject.name = "PowerUpTextAni";
                    powerUpText = textObject.transform;
                    // All four children are hidden, then the one matching expAddRatioType is
                    // shown; an unknown type throws.
                    powerUpText.Find("Inner/P001").localScale = UnityEngine.Vector3.zero;
                    powerUpText.Find("Inner/P002").localScale = UnityEngine.Vector3.zero;
                    powerUpText.Find("Inner/P003").localScale = UnityEngine.Vector3.zero;
                    powerUpText.Find("Inner/P004").localScale = UnityEngine.Vector3.zero;
                    if (expAddRatioType == EXP_ADD_RATIO_NORMAL)
                    {
                        powerUpText.Find("Inner/P001").localScale = UnityEngine.Vector3.one;
                    }
                    else if (expAddRatioType == EXP_ADD_RATIO_LOW)
                    {
                        powerUpText.Find("Inner/P002").localScale = UnityEngine.Vector3.one;
                    }
                    else if (expAddRatioType == EXP_ADD_RATIO_MID)
                    {
                        powerUpText.Find("Inner/P003").localScale = UnityEngine.Vector3.one;
                    }
                    else if (expAddRatioType == EXP_ADD_RATIO_HIGH)
                    {
                        powerUpText.Find("Inner/P004").localScale = UnityEngine.Vector3.one;
                    }
                    else
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
                    powerUpText.position = ring.position + new UnityEngine.Vector3(0f, -100f, -0.01f);
                }
                else
                {
                    UnityEngine.GameObject textObject = CreatePetPowerUpText();
                    textObject.name = "PowerUpTextAni";
                    powerUpText = textObject.transform;
                    TransformExtension.SetX(powerUpText.transform, 0f);
                    // The pet text is centred horizontally, 70 units above the bottom of the
                    // screen, at the figure's depth.
                    TransformExtension.SetY(powerUpText.transform, -GlobalVars.GetScreenHeight() / 2 + 70);
                    TransformExtension.SetZ(powerUpText.transform, figure.position.z);
                }
            }
        }

        /// <summary>
        /// Tears down every spawned object and hands over to the result page, creating that page
        /// first when no object with its name exists; the pet avatar is released last.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < materialFrames.Count; i++)
            {
                materialFrames[i].Destroy();
            }
            backButton.Destroy();
            equipmentTitle.ajbw();
            if (powerUpText != null)
            {
                UnityEngine.Object.Destroy(powerUpText.gameObject);
            }
            UnityEngine.Object.Destroy(ring.gameObject);
            UnityEngine.Object.Destroy(gameObject);
            // Hides the shared foreground that Init scaled up.
            UnityEngine.GameObject.Find("GeneralFG").transform.localScale = UnityEngine.Vector3.zero;
            if (UnityEngine.GameObject.Find("EquipmentPowerUpResultPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/Equipment/EquipmentPowerUpResultPageManager")).name = "EquipmentPowerUpResultPageManager";
            }
            UnityEngine.GameObject.Find("EquipmentPowerUpResultPageManager").GetComponent<MonoEquipmentPowerUpResultPageManager>().Init(equipID, GetExpAddRatio(), FROM_POWER_UP_TO_POWER_UP_ANI, effectType, effectValue);
            if (petAvatar != null)
            {
                petAvatar.DestroySelf();
            }
        }

        /// <summary>
        /// Looks up the ratio in the VIP table for the player's current VIP level, and a
        /// non-positive entry falls back to 1.5, 2 or 3. Example: type 2 with a table entry of 0
        /// returns 2. Unknown types return 1.
        /// </summary>
        private float GetExpAddRatio()
        {
            float ratio = 1f;
            switch (expAddRatioType)
            {
                case EXP_ADD_RATIO_NORMAL:
                    ratio = 1f;
                    break;
                case EXP_ADD_RATIO_LOW:
                    ratio = VIPGeneralLogicData.ExpRatioLow[VIPGeneralLogic.GetVIPLevel()] > 0f ? VIPGeneralLogicData.ExpRatioLow[VIPGeneralLogic.GetVIPLevel()] : 1.5f;
                    break;
                case EXP_ADD_RATIO_MID:
                    ratio = VIPGeneralLogicData.ExpRatioMid[VIPGeneralLogic.GetVIPLevel()] > 0f ? VIPGeneralLogicData.ExpRatioMid[VIPGeneralLogic.GetVIPLevel()] : 2f;
                    break;
                case EXP_ADD_RATIO_HIGH:
                    ratio = VIPGeneralLogicData.ExpRatioHigh[VIPGeneralLogic.GetVIPLevel()] > 0f ? VIPGeneralLogicData.ExpRatioHigh[VIPGeneralLogic.GetVIPLevel()] : 3f;
                    break;
            }
            return ratio;
        }

        /// <summary>
        /// Uses the VIP text asset when the VIP table has a positive entry for the type, matching
        /// the fallback test in GetExpAddRatio; the high type always uses it and the normal type
        /// never does.
        /// </summary>
        private UnityEngine.GameObject CreatePowerUpText()
        {
            bool useVipText = false;
            switch (expAddRatioType)
            {
                case EXP_ADD_RATIO_NORMAL:
                    useVipText = false;
                    break;
                case EXP_ADD_RATIO_LOW:
                    useVipText = VIPGeneralLogicData.ExpRatioLow[VIPGeneralLogic.GetVIPLevel()] > 0f;
                    break;
                case EXP_ADD_RATIO_MID:
                    useVipText = VIPGeneralLogicData.ExpRatioMid[VIPGeneralLogic.GetVIPLevel()] > 0f;
                    break;
                case EXP_ADD_RATIO_HIGH:
                    useVipText = true;
                    break;
            }
            if (useVipText)
            {
                return UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/Equipment/VIPPowerUpTextAni")) as UnityEngine.GameObject;
            }
            return UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/Equipment/PowerUpTextAni")) as UnityEngine.GameObject;
        }

        /// <summary>
        /// Hides all five bonus labels, then shows at most one chosen by effectType; None leaves
        /// them all hidden.
        /// </summary>
        private UnityEngine.GameObject CreatePetPowerUpText()
        {
            UnityEngine.GameObject textObject = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResource("MenusV2/Equipment/PetPowerUpTextAni")) as UnityEngine.GameObject;
            textObject.transform.Find("Inner/P001").localScale = UnityEngine.Vector3.zero;
            textObject.transform.Find("Inner/P002").localScale = UnityEngine.Vector3.zero;
            textObject.transform.Find("Inner/P003").localScale = UnityEngine.Vector3.zero;
            textObject.transform.Find("Inner/P004").localScale = UnityEngine.Vector3.zero;
            textObject.transform.Find("Inner/P005").localScale = UnityEngine.Vector3.zero;
            switch (effectType)
            {
                case FeedPetEffectType.None:
                    break;
                case FeedPetEffectType.SmallBonus:
                    textObject.transform.Find("Inner/P001").localScale = UnityEngine.Vector3.one;
                    break;
                case FeedPetEffectType.MediumBonus:
                    textObject.transform.Find("Inner/P002").localScale = UnityEngine.Vector3.one;
                    break;
                case FeedPetEffectType.LargeBonus:
                    textObject.transform.Find("Inner/P003").localScale = UnityEngine.Vector3.one;
                    break;
                case FeedPetEffectType.HugeBonus:
                    textObject.transform.Find("Inner/P004").localScale = UnityEngine.Vector3.one;
                    break;
                case FeedPetEffectType.SuperBonus:
                    textObject.transform.Find("Inner/P005").localScale = UnityEngine.Vector3.one;
                    break;
            }
            return textObject;
        }
    }
}
