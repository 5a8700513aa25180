/*
 * Holds four minigames driven by MiniGameManager, plus two small components used by prefabs. The
 * shake, biker and ghost-fire games share a cycle. Init instantiates shared prefabs under the
 * given view and loads saved progress from MapMiniGameGeneralLogic. Update runs each frame until
 * the goal is met, then calls SetFinalTouchPos and resets that progress, and Destroy writes the
 * progress back if the game was left unfinished. The prayer game instead steps through timed
 * states, sends a network packet and ends through a dialog callback. MonoSoundContainer loads up
 * to two sound prefabs for its GameObject, and MonoSpriteContainer supplies sprites by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
    /// <summary>
    /// Counts device shakes. A shake counts at most once per half second, adds a hit, raises
    /// particle emission and extends how long the particles flow. At TotalHits the game fires the
    /// fade trigger and finishes after a one-second emission fade.
    /// </summary>
    public class Map2ShakeGame : BaseMiniGame
    {
        // Constants
        private const float UpdateInterval = 0.5f;
        private const int TotalHits = 10;
        /// <summary>
        /// Seconds of emission added by each counted shake.
        /// </summary>
        private const float HitIntensity = 1.5f;
        /// <summary>
        /// Particles per second that each hit adds to the emission range. At 4 hits, for example,
        /// the next shake sets emission to 100 to 160.
        /// </summary>
        private const float HitThreshold = 25f;
        private const float FadeOutDuration = 1f;
        /// <summary>
        /// Compared with the squared acceleration in g, so a shake needs more than about 2.45 g,
        /// the square root of 6.
        /// </summary>
        private const float ShakeThreshold = 6f;

        // Fields
        private GameObject m_DialogBase;
        private Transform m_Shake;
        /// <summary>
        /// Seconds since the last counted shake. It starts at UpdateInterval, so a shake counts on
        /// the very first frame.
        /// </summary>
        private float m_LastUpdate;
        /// <summary>
        /// Remaining seconds of particle emission; values below 1 scale the emission down linearly.
        /// </summary>
        private float m_Intensity;
        private int m_Hits;
        private GameObject m_ParticleGo;
        private bool m_HasFinished;

        // Methods
        public Map2ShakeGame(MiniGameManager miniGameMgr) : base(miniGameMgr)
        {
        }

        public override void Init(Transform relativeView)
        {
            this.m_DialogBase = (GameObject)Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/shakeIcon"));
            this.m_DialogBase.transform.parent = relativeView;
            this.m_DialogBase.transform.localPosition = Vector3.zero;
            this.m_Shake = this.m_DialogBase.transform.Find("Relative/Shake");
            this.m_LastUpdate = UpdateInterval;
            // Resumes the hit count saved by an earlier unfinished session.
            this.m_Hits = MapMiniGameGeneralLogic.GetRewardCount();
            this.m_HasFinished = false;

            // The particle object is reused if this instance already created one.
            if (this.m_ParticleGo == null)
            {
                this.m_ParticleGo = (GameObject)UnityEngine.Object.Instantiate(
                    AssetBundleManager.GetInstance().GetSharedAsset("Effect/PureParticle/FullScreenParticle_1"));
            }

            this.m_ParticleGo.transform.parent = relativeView;
            this.m_ParticleGo.transform.localPosition = new Vector3(0f, 400f, -4f);
            this.m_ParticleGo.layer = LayerMask.NameToLayer("HUDLayer");
            // Emission starts off; the first counted shake switches it on.
            this.m_ParticleGo.particleEmitter.emit = false;
            this.m_ParticleGo.particleEmitter.minSize = 10f;
            this.m_ParticleGo.particleEmitter.maxSize = 15f;
            this.m_ParticleGo.particleEmitter.maxEmission = 60f;

            Vector3 loWorldVelocity = this.m_ParticleGo.particleEmitter.worldVelocity;
            loWorldVelocity.y = -200f;
            this.m_ParticleGo.particleEmitter.worldVelocity = loWorldVelocity;

            Vector3 loRndVelocity = this.m_ParticleGo.particleEmitter.rndVelocity;
            loRndVelocity.z = 0f;
            this.m_ParticleGo.particleEmitter.rndVelocity = loRndVelocity;

            // Keeps the particle object alive while emission is off, because later shakes switch
            // it on again.
            this.m_ParticleGo.GetComponent<ParticleAnimator>().autodestruct = false;

            // Moves the icon's Relative child to a fixed spot for resolution levels 1 to 3; other
            // levels keep the prefab position.
            if (GlobalVars.GetResolutionLevel() == 3)
            {
                this.m_DialogBase.transform.Find("Relative").SetLocalX(225);
                this.m_DialogBase.transform.Find("Relative").SetLocalY(-178);
            }
            else if (GlobalVars.GetResolutionLevel() == 2)
            {
                this.m_DialogBase.transform.Find("Relative").SetLocalX(200);
                this.m_DialogBase.transform.Find("Relative").SetLocalY(-240);
            }
            else if (GlobalVars.GetResolutionLevel() == 1)
            {
                this.m_DialogBase.transform.Find("Relative").SetLocalX(190);
                this.m_DialogBase.transform.Find("Relative").SetLocalY(-178);
            }
        }

        public override void Destroy()
        {
            // Saves unfinished progress; a finished game has already reset the count through
            // InitRewardCount in Update.
            if (this.m_Hits < TotalHits)
            {
                MapMiniGameGeneralLogic.SetRewardCount(this.m_Hits);
            }
        }

        public override void Update()
        {
            // Shaking is sampled every frame but counted only once the interval has passed.
            bool loIsMoved = Input.acceleration.sqrMagnitude > ShakeThreshold;
            this.m_LastUpdate += Time.deltaTime;
            if (!this.m_HasFinished)
            {
                if (this.m_LastUpdate > UpdateInterval)
                {
                    if (loIsMoved)
                    {
                        this.m_ParticleGo.particleEmitter.emit = true;
                        this.m_ParticleGo.particleEmitter.minEmission = HitThreshold * this.m_Hits;
                        this.m_ParticleGo.particleEmitter.maxEmission = 60f + HitThreshold * this.m_Hits;
                        ++this.m_Hits;
                        this.m_LastUpdate = 0f;
                        this.m_Intensity += HitIntensity;
                    }

                    // Checked even without a shake this frame, so a resumed count already at
                    // TotalHits finishes on the first frame.
                    if (this.m_Hits >= TotalHits)
                    {
                        this.m_Shake.GetComponent<Animator>().SetTrigger("gofade");
                        // Sets the remaining emission time to exactly one second, so the fade
                        // branch below runs for its full length.
                        this.m_Intensity = FadeOutDuration;
                        this.m_HasFinished = true;
                    }
                }
            }

            // Drains the emission timer. Example: at 0.5 seconds remaining, emission is half the
            // full range. Once the timer goes negative, emission stops; the timer then stays
            // negative, so the stop branch runs only once.
            if (this.m_Intensity > 0f)
            {
                this.m_Intensity -= Time.deltaTime;
                if (this.m_Intensity < 0f)
                {
                    this.m_ParticleGo.particleEmitter.emit = false;
                    // Completion is reported only after the final fade, not at the moment the last
                    // hit lands.
                    if (this.m_HasFinished)
                    {
                        base.miniGameMgr.SetFinalTouchPos();
                        MapMiniGameGeneralLogic.InitRewardCount();
                    }
                }
                else if (this.m_Intensity < 1f)
                {
                    // A Lerp from 0 to 1 only clamps the ratio, so this is the remaining fraction
                    // of FadeOutDuration.
                    float currentAlpha = Mathf.Lerp(0f, 1f, this.m_Intensity / FadeOutDuration);
                    this.m_ParticleGo.particleEmitter.minEmission = currentAlpha * (HitThreshold * this.m_Hits);
                    this.m_ParticleGo.particleEmitter.maxEmission = currentAlpha * (60f + HitThreshold * this.m_Hits);
                }
            }
        }
    }

    /// <summary>
    /// Advances a biker animation in steps. Each press on the bike plays the clip from one timeline
    /// point to the next and then holds it, and the game ends when the last point is reached.
    /// </summary>
    public class Map5BikerGame : BaseMiniGame
    {
        // Constants
        private static readonly float[] s_PointsInTimeline = new float[]
        {
            0.825f, 
            2.214f, 
            3.639f, 
            5.242f, 
            6.618f, 
            7.9f
        };
        /// <summary>
        /// Floor speed used while progress within the segment is at or below 0.8.
        /// </summary>
        private const float LowAnimationSpeed = 0.8f;
        private const float AnimationSpeedFactor = 0.8f;

        // Fields
        private Transform m_Biker;
        private Transform m_Rel;
        private Transform m_Flip;
        private AnimationState m_AnimationState;
        private AudioSource m_Accelerate;
        /// <summary>
        /// Index of the timeline point the bike last stopped at. It is restored from saved
        /// progress, and the game finishes when it reaches Length - 1, which is 5.
        /// </summary>
        private int m_CurrentIndex;
        /// <summary>
        /// True while the clip runs between two points.
        /// </summary>
        private bool m_Going;

        // Methods
        public Map5BikerGame(MiniGameManager miniGameMgr) : base(miniGameMgr)
        {
        }

        public override void Init(Transform relativeView)
        {
            // The timeline stop times are in seconds along the "Take 001" clip, in a static array,
            // so this change to the first entry affects every instance. Resolution level 3 starts
            // the first segment at 0.6; every other level uses 0.825.
            if (GlobalVars.GetResolutionLevel() == 3)
            {
                s_PointsInTimeline[0] = 0.6f;
            }
            else if (GlobalVars.GetResolutionLevel() == 2)
            {
                s_PointsInTimeline[0] = 0.825f;
            }
            else
            {
                s_PointsInTimeline[0] = 0.825f;
            }
            
            this.m_Biker = ((GameObject)UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/Biker"))).transform;
            this.m_Biker.parent = relativeView;
            this.m_Biker.localPosition = Vector3.zero;
            this.m_Rel = this.m_Biker.Find("Relative/BikeMove");
            this.m_Flip = this.m_Rel.Find("biker/BikeFlip");

            this.m_CurrentIndex = MapMiniGameGeneralLogic.GetOutTwinsCount();
            // The clip is started but frozen at speed 0 and moved to the saved point, so nothing
            // moves until a press.
            this.m_Rel.animation.Play();
            this.m_AnimationState = this.m_Rel.animation["Take 001"];
            this.m_AnimationState.speed = 0f;
            this.m_AnimationState.time = s_PointsInTimeline[this.m_CurrentIndex];
            this.m_Going = false;

            GameObject loCloudObj = UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("Audio/Sound/NPCEffect/MotoAccelerate")) as GameObject;
            loCloudObj.transform.parent = relativeView;
            this.m_Accelerate = loCloudObj.GetComponent<AudioSource>();
            // Plays once per press instead of repeating.
            this.m_Accelerate.loop = false;
        }

        public override void Destroy()
        {
            // Saves the point reached unless it is the last one; in that case Update has already
            // reset the count.
            if (this.m_CurrentIndex < s_PointsInTimeline.Length - 1)
            {
                MapMiniGameGeneralLogic.SetOutTwinsCount(this.m_CurrentIndex);
            }
            
            this.m_Accelerate.Stop();
        }

        public override void Update()
        {
            bool loIsPressing = base.miniGameMgr.IsPressing(this.m_Flip);
            if (loIsPressing)
            {
                base.miniGameMgr.FadeOutHint();
            }

            if (loIsPressing)
            {
                // Speed 0 means the bike is resting, so a press, new or still held, starts the
                // next segment. Presses during a segment change nothing.
                if (this.m_AnimationState.speed == 0f)
                {
                    this.m_Going = true;
                    if (!AudioGeneralLogicV2.IsSoundMuted())
                    {
                        this.m_Accelerate.Play();
                    }
                }
            }

            if (this.m_Going)
            {
                // Progress is the fraction of the current segment covered. Above 0.8, speed is
                // progress squared times 0.8. Just past 0.8 that is about 0.52, and it climbs back
                // to 0.8 at the segment's end; at or below 0.8, speed stays at 0.8.
                if (this.m_AnimationState.time < s_PointsInTimeline[this.m_CurrentIndex + 1])
                {
                    float lfProg = Mathf.Lerp(
                        0f, 
                        1f, 
                        (this.m_AnimationState.time - s_PointsInTimeline[this.m_CurrentIndex]) / 
                        (s_PointsInTimeline[this.m_CurrentIndex + 1] - s_PointsInTimeline[this.m_CurrentIndex]));

                    if (lfProg > LowAnimationSpeed)
                    {
                        this.m_AnimationState.speed = lfProg * lfProg * 0.8f;
                    }
                    else
                    {
                        this.m_AnimationState.speed = LowAnimationSpeed;
                    }
                }
                else
                {
                    // Past the next point, the clip freezes and that point becomes the new resting
                    // index.
                    this.m_AnimationState.speed = 0f;
                    ++this.m_CurrentIndex;
                    this.m_Going = false;
                }
            }

            // Reaching the final point reports completion, clears the saved index and removes the
            // biker object.
            if (this.m_CurrentIndex >= s_PointsInTimeline.Length - 1)
            {
                base.miniGameMgr.SetFinalTouchPos();
                MapMiniGameGeneralLogic.InitOutTwinsCount();
                UnityEngine.Object.Destroy(this.m_Biker.gameObject);
            }
        }
    }

    /// <summary>
    /// Shows fires that drift randomly inside the play area. Pressing one fades and removes it.
    /// Once none remain, a figure animation plays, and the game reports completion when that
    /// animation ends.
    /// </summary>
    public class Map8GhostFireGame : BaseMiniGame
    {
        // Constants
        public const float MaxInterval = 0.8f;
        /// <summary>
        /// Margin kept between the fires and the bounds prefab's edge markers.
        /// </summary>
        private const float Offset = 60f;

        // Fields
        private List<Transform> m_Loves;
        private Transform m_FigsAnimation;
        private bool m_IsAnimationPlaying;
        /// <summary>
        /// m_MinY comes from the up marker and m_MaxY from the down marker, so m_MinY is the upper
        /// limit and m_MaxY the lower one; the clamp in Update is ordered to match.
        /// </summary>
        private float m_MinY;
        private float m_MaxY;
        private float m_MinX;
        private float m_MaxX;
        private AudioSource m_SoundFx;

        // Methods
        public Map8GhostFireGame(MiniGameManager miniGameMgr) : base(miniGameMgr)
        {
        }

        public override void Init(Transform relativeView)
        {
            // Each entry gives a fire's local x and y; a positive z selects prefab B instead of
            // prefab A.
            List<Vector3> loLovesInMap = MapMiniGameGeneralLogic.GetStartPosAndShader();
            this.m_Loves = new List<Transform>();

            GameObject loResourceA = AssetBundleManager.GetInstance().GetSharedAsset(
                "MenusV2/MiniGame/GhostFireA") as GameObject;
            GameObject loResourceB = AssetBundleManager.GetInstance().GetSharedAsset(
                "MenusV2/MiniGame/GhostFireB") as GameObject;
            for (int i = 0; i < loLovesInMap.Count; ++i)
            {
                Vector3 lsPos = loLovesInMap[i];
                Transform loLov = ((GameObject)Object.Instantiate((lsPos.z > 0f ? loResourceB : loResourceA))).transform;
                loLov.parent = relativeView;
                loLov.SetLocalX(lsPos.x);
                loLov.SetLocalY(lsPos.y);
                loLov.SetLocalZ(-2);
                // A random animator speed and start point stop the fires from flickering in step.
                loLov.GetComponent<Animator>().speed = UnityEngine.Random.Range(0.4f, 1.1f);
                loLov.GetComponent<Animator>().Play("fire_alpha", -1, UnityEngine.Random.Range(0.3f, 0.8f));
                this.m_Loves.Add(loLov);
            }

            this.m_FigsAnimation = ((GameObject)Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/Figs"))).transform;
            this.m_FigsAnimation.parent = relativeView;
            this.m_FigsAnimation.localPosition = Vector3.zero;
            // Hidden by zero scale until every fire is gone.
            this.m_FigsAnimation.localScale = Vector3.zero;
            this.m_IsAnimationPlaying = false;

            // Only the four edge markers of this bounds prefab are read, to set the drift limits.
            Transform loBounds = ((GameObject)Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/PinballBounds"))).transform;
            loBounds.parent = relativeView;
            loBounds.localPosition = Vector3.zero;
            this.m_MinY = loBounds.Find("up").localPosition.y - Offset;
            this.m_MaxY = loBounds.Find("down").localPosition.y + Offset;
            this.m_MinX = loBounds.Find("left").localPosition.x + Offset;
            this.m_MaxX = loBounds.Find("right").localPosition.x - Offset;

            GameObject loCicadaObj = UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("Audio/Sound/UI/Cicida")) as GameObject;
            loCicadaObj.transform.parent = relativeView;
            this.m_SoundFx = loCicadaObj.GetComponent<AudioSource>();
            this.m_SoundFx.loop = true;

            if (!AudioGeneralLogicV2.IsSoundMuted())
            {
                this.m_SoundFx.Play();
            }
        }

        public override void Destroy()
        {
            // Saves the remaining fires so a later session restarts with them; an empty list means
            // the game was completed.
            if (this.m_Loves.Count > 0)
            {
                MapMiniGameGeneralLogic.StoreStartPosAndShader(this.m_Loves);
            }
            
            this.m_SoundFx.Stop();
            MapMiniGameGeneralLogic.PlayGhostFireFigsSound(false);
        }

        public override void Update()
        {
            // Once the figure animation stops playing, completion is reported, the saved fires are
            // cleared and the figure sound is turned off.
            if (this.m_IsAnimationPlaying)
            {
                if (!this.m_FigsAnimation.animation.isPlaying)
                {
                    base.miniGameMgr.SetFinalTouchPos();
                    MapMiniGameGeneralLogic.InitStartPosAndShader();
                    MapMiniGameGeneralLogic.PlayGhostFireFigsSound(false);
                    return;
                }
                
                base.miniGameMgr.FadeOutHint();
            }
            {
                for (int i = 0; i < this.m_Loves.Count; ++i)
                {
                    Transform loLov = this.m_Loves[i];
                    // Only one fire can be removed per frame, and the break also skips the drift
                    // of every fire after it for that frame.
                    if (base.miniGameMgr.IsPressing(loLov.Find("Collider")))
                    {
                        base.miniGameMgr.FadeOutHint();
                        loLov.GetComponent<Animator>().SetTrigger("gofade");
                        this.m_Loves.RemoveAt(i);
                        --i;
                        break;
                    }
                    
                    // Random walk of at most MaxInterval per axis per frame. A sample of (0.5,
                    // -0.5), for example, moves the fire 0.4 right and 0.4 down.
                    Vector2 v = UnityEngine.Random.insideUnitCircle;
                    loLov.AddLocalX(v.x * MaxInterval);
                    loLov.AddLocalY(v.y * MaxInterval);
                    loLov.SetLocalX(Mathf.Clamp(loLov.localPosition.x, this.m_MinX, this.m_MaxX));
                    // The lower bound is m_MaxY (down plus 60) and the upper bound is m_MinY (up
                    // minus 60).
                    loLov.SetLocalY(Mathf.Clamp(loLov.localPosition.y, this.m_MaxY, this.m_MinY));
                }
            }
            // The list stays empty after the last fire goes, so this block also runs on later
            // frames while the figure animation plays.
            if (this.m_Loves.Count == 0)
            {
                this.m_IsAnimationPlaying = true;
                this.m_FigsAnimation.animation.Play();
                this.m_FigsAnimation.localScale = Vector3.one;
                MapMiniGameGeneralLogic.PlayGhostFireFigsSound(true);
            }
        }
    }

    /// <summary>
    /// Runs a timed prayer sequence. Pressing the temple shows the pray box. After 2.5 seconds a
    /// packet is sent and an accept dialog appears, and 5 seconds later comes a reject dialog whose
    /// callback, PrayFinish, ends the game.
    /// </summary>
    public class Map9PrayGame : BaseMiniGame
    {
        public enum PrayState
        {
            NotStarted,
            Stage1,
            Stage2,
            Finished
        }

        // Constants
        private const int StageHintId = 10762;
        private const int AcceptHintId = 10763;
        private const int RejectHintId = 10764;
        private const float WaitingTime = 5f;

        // Fields
        private Transform m_TempleMod;
        private Transform m_PrayBox;
        private Transform m_BoxMod;
        /// <summary>
        /// Holds a PrayState value stored as an int.
        /// </summary>
        private int m_PrayState;
        /// <summary>
        /// Seconds left in the current stage.
        /// </summary>
        private float m_PrayCountdown;
        
        // Methods
        public Map9PrayGame(MiniGameManager miniGameMgr) : base(miniGameMgr)
        {
        }
        public override void Init(Transform relativeView)
        {
            Transform loTempleMod = ((GameObject)UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/TempleTrigger"))).transform;
            this.m_PrayBox = ((GameObject)UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().GetSharedAsset("MenusV2/MiniGame/PrayBox"))).transform;
            loTempleMod.parent = relativeView;
            loTempleMod.localPosition = Vector3.zero;
            this.m_PrayBox.parent = relativeView;
            this.m_PrayBox.localPosition = Vector3.zero;

            this.m_TempleMod = loTempleMod.Find("Collider");
            this.m_BoxMod = this.m_PrayBox.Find("Relative/Box");

            this.m_PrayState = (int)PrayState.NotStarted;
            this.m_PrayCountdown = 0f;

            this.m_PrayBox.gameObject.SetActive(false);
        }

        public override void Destroy()
        {
        }

        public override void Update()
        {
            // Pressing the box only hides the hint; it does not change the state.
            bool loIsPressed2 = base.miniGameMgr.IsPressing(this.m_BoxMod);
            if (loIsPressed2)
            {
                base.miniGameMgr.FadeOutHint();
            }

            if (this.m_PrayState ==  (int) PrayState.NotStarted)
            {
                if (base.miniGameMgr.IsPressing(this.m_TempleMod))
                {
                    this.m_PrayBox.gameObject.SetActive(true);
                    base.miniGameMgr.FadeOutHint();
                    this.m_PrayBox.GetComponent<Animator>().SetInteger("state", 1);
                    m_PrayState = (int)PrayState.Stage1;
                    // Stage 1 waits half of WaitingTime, which is 2.5 seconds.
                    this.m_PrayCountdown = WaitingTime / 2f;
                }
            }
            else if (this.m_PrayState == (int)PrayState.Stage1)
            {
                // The greater-than-zero guard stops this body once the countdown crosses zero, so
                // the packet is sent only once.
                if (this.m_PrayCountdown > 0f)
                {
                    this.m_PrayCountdown -= Time.deltaTime;
                    if (this.m_PrayCountdown < 0f)
                    {
                        SyncEasterEggPacket loNetPackage = new SyncEasterEggPacket(1);
                        MonoNetworkManagerV2.GetInstance().SendPack(loNetPackage);

                        m_PrayState = (int)PrayState.Stage2;
                        this.m_PrayCountdown = WaitingTime;
                        // The dialog is created only if no object with this tag exists; otherwise
                        // the accept dialog for this stage is skipped.
                        if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                        {
                            // The new dialog is found again by tag to call Init, which relies on
                            // the prefab carrying that tag.
                            UnityEngine.Object.Instantiate(
                                AssetBundleManager.GetInstance().
                                GetSharedAsset("MenusV2/General/GeneralSingleButtonDialog")).name = 
                                "GeneralSingleButtonDialog";
                            GameObject.FindWithTag("GeneralSingleButtonDialog").
                                GetComponent<MonoGeneralSingleButtonDialog>().Init(
                                StageHintId, 
                                AcceptHintId, 
                                null);
                        }
                    }
                }
            }
            else if (this.m_PrayState == (int)PrayState.Stage2)
            {
                this.m_PrayCountdown -= Time.deltaTime;
                // Once past zero, this check repeats every frame, so the reject dialog appears as
                // soon as no other tagged dialog is open.
                if (this.m_PrayCountdown < 0f)
                {
                    if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                    {
                        UnityEngine.Object.Instantiate(
                            AssetBundleManager.GetInstance().
                            GetSharedAsset("MenusV2/General/GeneralSingleButtonDialog")).name = 
                            "GeneralSingleButtonDialog";
                        GameObject.FindWithTag("GeneralSingleButtonDialog").
                            GetComponent<MonoGeneralSingleButtonDialog>().Init(
                            StageHintId, 
                            RejectHintId, 
                            new System.Action(PrayFinish));
                    }
                }
            }
            else if (this.m_PrayState == (int)PrayState.Finished)
            {
                // Nothing here
            }
        }
        /// <summary>
        /// Callback from the reject dialog. If the box still exists, it sets the box animator to
        /// state 3 and stops its two particle emitters; in every case it marks the game finished.
        /// </summary>
        public void PrayFinish()
        {
            if (this.m_PrayBox != null)
            {
                this.m_PrayBox.GetComponent<Animator>().SetInteger("state", 3);
                this.m_PrayBox.Find("Relative/FlashParticle/EclipseGlow").particleEmitter.emit = false;
                this.m_PrayBox.Find("Relative/FlashParticle/Lightbeams").particleEmitter.emit = false;
            }
            this.m_PrayState = (int)PrayState.Finished;
        }
    }

    /// <summary>
    /// On Awake, loads up to two sound prefabs as children of this object, then plays them on
    /// request unless sound is muted.
    /// </summary>
    public class MonoSoundContainer : MonoBehaviour
    {
        // Methods
        public void Awake()
        {
            // A null or empty path leaves the matching AudioSource unset.
            if (this.SoundPrefabPath1 != null)
            {
                if (this.SoundPrefabPath1.Length > 0)
                {
					GameObject loSoundObj = UnityEngine.Object.Instantiate(
                        AssetBundleManager.GetInstance().GetSharedAsset(this.SoundPrefabPath1)) as GameObject;
					loSoundObj.transform.parent = transform;
					this.m_SoundEffect1 = loSoundObj.GetComponent<AudioSource>();
	                // Looping comes from the matching inspector flag.
	                this.m_SoundEffect1.loop = this.Loop1;
                }
            }

            if (this.SoundPrefabPath2 != null)
            {
                if (this.SoundPrefabPath2.Length > 0)
                {
					GameObject loSoundObj = UnityEngine.Object.Instantiate(
                        AssetBundleManager.GetInstance().GetSharedAsset(this.SoundPrefabPath2)) as GameObject;
					loSoundObj.transform.parent = transform;
					this.m_SoundEffect2 = loSoundObj.GetComponent<AudioSource>();
	                this.m_SoundEffect2.loop = this.Loop2;
                }
            }
        }

        public void Play1()
        {
            if (!AudioGeneralLogicV2.IsSoundMuted())
            {
                m_SoundEffect1.Play();
            }
        }

        public void Play2()
        {
            if (!AudioGeneralLogicV2.IsSoundMuted())
            {
                m_SoundEffect2.Play();
            }
        }

        // Fields
        public string SoundPrefabPath1;
        /// <summary>
        /// Whether the first sound repeats; Loop2 does the same for the second.
        /// </summary>
        public bool Loop1;
        public string SoundPrefabPath2;
        public bool Loop2;
        
        private AudioSource m_SoundEffect1;
        private AudioSource m_SoundEffect2;
    }

    /// <summary>
    /// Holds sprites set in the inspector. The pinball game indexes them with a counter mod 4, so
    /// four entries are expected there.
    /// </summary>
    public class MonoSpriteContainer : MonoBehaviour
    {
        // Constructors
        public MonoSpriteContainer()
        {
        }

        // Fields
        public Sprite[] sprites;
    }
}
