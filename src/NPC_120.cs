/*
 * Drives one enemy type through a small state machine held in actState. State 0 plays the wake
 * clip until timingData[0] runs out. State 1 roams and counts down to the skill. State 4 flashes,
 * emits particles and fires an area attack partway through, and state 3 runs the death clip and
 * fade. Each frame UpdateState picks the clips and UpdateTimer advances timers and switches
 * states, and both throw for any other state value. AsideLively picks a destination on each
 * roaming tick, SkillOrMoveFinder picks the target it reads, and ProcessHurt sends any state but 3
 * back to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;

namespace QuavaVan
{
    public class NPC_120 : BaseNPC, IFightinger
    {
        protected const int MaxFightMarkCount = 4;
        protected const int MaxLeaveMarkCount = 4;
        protected const float PhaseLowHealthRatio = 5f;
        protected const float PhaseCriticalHealthRatio = 1f;

        /// <summary>
        /// Roaming thresholds read by AsideLively. Within FuzzyDistance of the player the NPC backs
        /// away, beyond MinimumDistance it heads straight to the player, and between the two it
        /// jitters. PreferCloseDistance also caps the back-away step and sets the z bands at 200
        /// and 400.
        /// </summary>
        protected const float FuzzyDistance = 500f;
        protected const float MinimumDistance = 600f;
        protected const float PreferCloseDistance = 200f;
        protected const float PreferFarDistance = 400f;

        protected const float TimeColliderActive = 2f;
        /// <summary>
        /// Color takes 0–1 floats, so each byte-style channel is divided by 255.
        /// </summary>
        public static readonly Color flashColor = new Color(255f / 255f, 107f / 255f,159f / 255f, 1f);
        /// <summary>
        /// These three timings and the colour go into the Flasher built in the constructor.
        /// </summary>
        public const float flashFadeIn = 0.3f;
        public const float flashStay = 0.66667f;
        public const float flashFadeOut = 0.3f;
        public const int FlashCount = 3;

        /// <summary>
        /// Holds the same value the constructor passes to Init as its func id.
        /// </summary>
        protected int blinkStartFuncID;
        protected string idleAnim;
        protected string hitReactAnim;
        protected string skillAnim;
        protected string dieAnimName;
        protected string wakeAnimName;
        private int prevRenderLayer;
        /// <summary>
        /// Random countdown in state 1, rolled in [0, 5) seconds.
        /// </summary>
        protected float resetTimer;
        /// <summary>
        /// skillInterval is per instance, so the unique-only value set below affects only that
        /// instance. skillCoolDownTime is static and shared; each constructor call writes it.
        /// </summary>
        protected float skillInterval;
        /// <summary>
        /// Counts down in state 1. InitCommonData sets it to 1, so the first skill comes about a
        /// second into roaming, and each later one comes skillInterval after the previous skill
        /// ends.
        /// </summary>
        protected float skillTimer;
        protected static float skillCoolDownTime;
        // The values above under the names NPC_250 uses.
        protected float qva { get { return skillInterval; } set { skillInterval = value; } }
        protected static float qvc { get { return skillCoolDownTime; } set { skillCoolDownTime = value; } }
        /// <summary>
        /// Delay from entering state 4 to SkillDeath, loaded from skillCoolDownTime.
        /// </summary>
        protected float skillExplodeTimer;
        protected float mulAtk;
        protected float mulDef;
        protected float mulMaxHp;
        protected float strengthenState;

        /// <summary>
        /// Starts at 0, so the first tick in the middle distance band re-rolls fuzzyVector at once;
        /// later re-rolls wait 2–4 seconds.
        /// </summary>
        protected float turnLeftRightCoolDown;
        /// <summary>
        /// A field rather than a local, so the offset carries over between frames when no branch in
        /// AsideLively replaces it.
        /// </summary>
        protected UnityEngine.Vector3 fuzzyVector;
        /// <summary>
        /// While positive, AsideLively keeps steering to lastPosition instead of computing a new
        /// destination.
        /// </summary>
        protected float lastStandbyTime;
        protected UnityEngine.Vector3 lastPosition;

        protected Flasher flasher;
        protected GameObject skillEffect;
        protected ParticleEmitter skillParticle;
        /// <summary>
        /// Action ids passed to SearchAttackInRange when the skill explodes.
        /// </summary>
        protected int[] actionIds;

        public NPC_120(GameObject self, int monsterId, int monsterLevel, bool isPatrol, int markType,
            List<int> initModifiedIds, List<int> fightModifiedIds, List<int> attachNpcIds, List<int> dropIds,
            List<int> selfInitAttachIds, bool hasUniqueData, bool hasMergeableData, int mergeLevel) : base()
        {
            // Keys every NPC_120_Data lookup below, so stats follow the current level.
            int levelId = MonoBasicLevel.levelManager.GetLevelId();
            this.blinkStartFuncID = 805309184;
            this.idleAnim = "NPC_120Run";
            this.hitReactAnim = "NPC_120Hit";
            this.skillAnim = "NPC_120Act";

            float dieMotionVariation = UnityEngine.Random.value;
            // Roll the death animation: below 0.1 gives Die_3 (10%), below 0.55 gives Die_2 (45%),
            // and otherwise Die_1 (45%). This can be overridden to Die_2 in UpdateState when dying
            // is active-changed.
            if (dieMotionVariation < 0.1f)
                this.dieAnimName = "NPC_120Die_3";
            else if (dieMotionVariation < 0.55)
                this.dieAnimName = "NPC_120Die_2";
            else
                this.dieAnimName = "NPC_120Die_1";
            this.wakeAnimName = "NPC_120Born";

            aimableBodyPartId = 60;
            maxHp = NPC_120_Data.GetMaxHp(levelId);
            defPhy = 100;
            atkWithdrawRange = 125f;
            attackRange = 160f;
            visionRange = 120f;
            height = 1f;
            depth = 866f;
            atkPhy = NPC_120_Data.GetAtkPhy(levelId);
            atkElemReactionDmgRatio = NPC_120_Data.GetAtkElemReactionDmgRatio(levelId);
            skillInterval = 5f;
            skillCoolDownTime = 1.66667f;
            this.mulAtk = NPC_120_Data.GetMulAtk(levelId);
            this.mulDef = NPC_120_Data.GetMulDef(levelId);
            this.mulMaxHp = NPC_120_Data.GetMulMaxHp(levelId);
            this.strengthenState = NPC_120_Data.GetStrengthenState(levelId);

            // Receives the same func id stored in blinkStartFuncID above.
            Init((GameObject)self, 805309184, monsterId, monsterLevel, markType, initModifiedIds, fightModifiedIds,
                attachNpcIds, dropIds, selfInitAttachIds, hasUniqueData, hasMergeableData, mergeLevel);

            // The flasher wraps this NPC's renderer with the pink colour and the fade timings, and
            // state 4 triggers it through PlayPattern.
            this.flasher = new Flasher(GetRenderer(), flashColor, flashFadeIn, flashStay, flashFadeOut, 1,
                null, 0f, true);
            skillEffect = Object.Instantiate(
                    AssetBundleManager.getInstance()
                        .loadAssetFromBundle("Effect/PureParticle/NPC120ActParticle")) as GameObject;
            this.skillParticle = skillEffect.particleEmitter;
            // Emission stays off until the first tick of state 4 and is cleared again in states 1
            // and 3, so the particles show only during the skill.
            this.skillParticle.emit = false;
            this.skillEffect.renderer.materials[0].renderQueue = 3100;
            // Parenting under masterEntity makes the localPosition set in state 4 relative to the
            // NPC, so the effect moves with it.
            this.skillEffect.transform.parent = masterEntity;

            // Index 0 is the wake length of 0.6 s and index 4 the skill length of 2 s. Both are
            // also compared exactly against coolDown to detect the first tick of their state.
            timingData = new float[] { 0.6f, 6f, 0f, 3f, 2f };

            if (IsUnique())
            {
                skillInterval = UniqueNPCData.ID_MAXHP[uniqueId] > timingData[4] + 1f ? UniqueNPCData.ID_MAXHP[uniqueId] : timingData[4] + 1f;
            }

            // Must follow the timingData and animation-name setup, because it reads timingData[0]
            // and calls InitAnimations.
            InitCommonData(isPatrol);
            targetEntity = null;
            actionIds = new int[] { 27 };
            // Adds a non-looping instance of the magic sound to audioSources, so PlayAudioSource
            // can reach it by index.
            var goEffect = (GameObject)Object.Instantiate(AssetBundleManager.getInstance().loadAssetFromBundle("Audio/Sound/NPCEffect/MagicSound"));
            var audioSource = goEffect.GetComponent<AudioSource>();
            audioSource.loop = false;
            audioSources.Add(audioSource);
        }

        /// <summary>
        /// Runs none of the setup above. A subclass using it calls InitWithFuncId to run Init with
        /// its own func id.
        /// </summary>
        protected NPC_120()
        {
        }

        protected void InitWithFuncId(
            GameObject self, int funcId, int monsterId, int monsterLevel, int markType,
            List<int> initModifiedIds, List<int> fightModifiedIds, List<int> attachNpcIds, List<int> dropIds,
            List<int> selfInitAttachIds, bool hasUniqueData, bool hasMergeableData, int mergeLevel)
        {
            Init(self, funcId, monsterId, monsterLevel, markType, initModifiedIds, fightModifiedIds,
                attachNpcIds,
                dropIds, selfInitAttachIds, hasUniqueData, hasMergeableData, mergeLevel);
        }

        public override void InitAnimations()
        {
            animation.wrapMode = WrapMode.Loop;
            var goAfterTargetAnim = animation[this.idleAnim];
            // The run clip speed is attackRange / atkWithdrawRange, which is 160 / 125 = 1.28. For
            // unique NPCs it is further multiplied by 0.7692308, giving about 0.985.
            float speedRatio = attackRange / atkWithdrawRange;
            goAfterTargetAnim.speed = speedRatio * (IsUnique() ? 0.7692308f : 1f);

            // As an additive, play-once clip on layer 3, the hit reaction plays over the looping
            // run clip without stopping it.
            animation[this.hitReactAnim].layer = 3;
            animation[this.hitReactAnim].blendMode = AnimationBlendMode.Additive;
            animation[this.hitReactAnim].weight = 1f;
            animation[this.hitReactAnim].wrapMode = WrapMode.Once;
            animation[this.hitReactAnim].speed = 1f;

            animation[this.dieAnimName].speed = 1.2f;
            // ClampForever holds the last frame of the death and wake clips, so they do not fall
            // back to the Loop mode set at the top.
            animation[this.dieAnimName].wrapMode = WrapMode.ClampForever;
            animation[this.wakeAnimName].wrapMode = WrapMode.ClampForever;
        }

        protected override void InitCommonData(bool isPatrol)
        {
            goAfterTargetRate = 0f;
            visionChangedRatio = 0f;
            InitAnimations();
            hitResetTimer = 0f;
            isBeingBlowAway = false;
            // Captures the first material's render queue, which state 0 restores when the wake
            // ends.
            prevRenderLayer = GetRenderer().materials[0].renderQueue;
            backStage = 0f;
            leftRight = 0f;

            // Non-patrol NPCs start in the wake state for timingData[0] = 0.6 s; patrol NPCs skip
            // it and start roaming at once.
            if (!isPatrol)
            {
                actState = 0;
                coolDown = timingData[0];
                SaveLastState();
            }
            else
            {
                actState = 1;
            }

            resetTimer = Random.value * 5f;
            skillTimer = 1f;
        }

        protected override void UpdateState()
        {
            switch (actState)
            {
                case 0:
                    animation.CrossFade(wakeAnimName);
                    break;
                case 1:
                    animation.CrossFade(idleAnim);
                    // The timer only drops while it is non-negative. Once it goes below 0, the
                    // block below re-rolls it and calls odx.kji(2), so that call happens once per
                    // expiry.
                    if (resetTimer >= 0f)
                        resetTimer -= Time.deltaTime;

                    // While goAfterTarget stays true, the hit clip and odx.kji(3) are replayed on
                    // every frame.
                    if (goAfterTarget)
                    {
                        bool animOk = animation.Play(hitReactAnim);
                        odx.kji(3);
                    }

                    if (resetTimer < 0f)
                    {
                        resetTimer = (Random.value * 5f);
                        odx.kji(2);
                    }

                    break;
                case 4:
                    animation.CrossFade(skillAnim, 0.1f);
                    break;
                case 3:
                    // The death clip and odx.kji(4) run only when IsLastDyingTimeTooShort returns
                    // false.
                    if (!IsLastDyingTimeTooShort())
                    {
                        if (isActiveChangeDying)
                            this.dieAnimName = "NPC_120Die_2";
                        bool animOk = animation.Play(this.dieAnimName);
                        odx.kji(4);
                    }

                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        protected override void UpdateRenderer()
        {
            base.UpdateRenderer();
            flasher.Update();
        }

        protected override void UpdateTimer()
        {
            switch (actState)
            {
                case 0:
                    // The exact comparison holds only on the first tick, because coolDown was set
                    // to timingData[0] and is reduced right after. Sound 1 therefore plays once
                    // per wake.
                    if(coolDown == timingData[0]) PlayAudioSource(1, false);
                    coolDown -= Time.deltaTime;
                    if (coolDown <= 0)
                    {
                        // Restores the render queue captured in InitCommonData before roaming
                        // starts.
                        GetRenderer().materials[0].renderQueue = prevRenderLayer;
                        actState = 1;
                    }

                    break;
                case 1:
                    if (skillParticle.emit)
                        skillParticle.emit = false;
                    UpdatePlayerLoc();
                    AsideLively();
                    // The skill countdown runs only while all three checks are false. A hit or a
                    // running action pauses it rather than resetting it.
                    if (!IsActionProcessing() && !PlayerIfHit() && !PlayerIfDie())
                    {
                        if (skillTimer >= 0)
                            skillTimer -= Time.deltaTime;
                        if (skillTimer < 0)
                        {
                            // Worked through, coolDown is 2 s and skillExplodeTimer is 1.66667 s.
                            // SkillDeath therefore fires about 1.67 s into the skill, before the 2
                            // s window closes, and the state then returns to 1 with skillTimer at
                            // skillInterval (5 s when not unique).
                            actState = 4;
                            coolDown = timingData[4];
                            skillExplodeTimer = skillCoolDownTime;
                        }
                    }

                    break;
                case 4:
                    // This is the same first-tick test as in state 0, so the flash, particles and
                    // effect placement start once per skill.
                    if (coolDown == timingData[4])
                    {
                        flasher.PlayPattern(FlashCount);
                        skillParticle.emit = true;
                        skillEffect.transform.localPosition = new Vector3(0f, 90f, 3f);
                    }

                    coolDown -= Time.deltaTime;
                    if (coolDown <= 0f)
                    {
                        actState = 1;
                        skillTimer = skillInterval;
                        skillParticle.emit = false;
                    }

                    // This timer only ticks in state 4. If ProcessHurt sends the state back to 1
                    // first, no explosion happens. Because skillTimer is still negative, the next
                    // unpaused roaming tick re-enters state 4 with both timers reloaded.
                    if (skillExplodeTimer > 0f)
                    {
                        skillExplodeTimer -= Time.deltaTime;
                        if (skillExplodeTimer <= 0f)
                            SkillDeath();
                    }

                    break;
                // Die Sequence
                case 3:
                    if (skillParticle.emit)
                        skillParticle.emit = false;
                    UpdateTimerForDield();
                    coolDown -= Time.deltaTime;
                    // The fade starts once coolDown reaches 0.72 or less. The IsPlaying check
                    // keeps it from restarting on every later frame.
                    if (coolDown <= 0.71999997f)
                    {
                        if (!dieFadeOut.IsPlaying())
                            dieFadeOut.PlayPattern(6);
                    }

                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        protected void AsideLively()
        {
            // Returns before CollisionManager.kjs, so no destination is issued that frame.
            if (IsPlayerDead() || !IfAlive())
            {
                return;
            }

			Vector3 execVector = masterEntity.position;
			// The current target's position comes first. A pet without a target follows the
			// player, and any other NPC wanders relative to the player.
			if (HasTarget())
            {
                execVector = targetEntity.GetPosition();
            }
            else if (IsPet())
            {
                execVector = MonoBasicLevel.levelManager.GetPlayerEntity().GetPos();
            }
            else
            {
                // Backs away by up to 200 per axis. For example, with the player at larger x, dirX
                // is 1 and the x offset falls in (-200, 0]. Mathf.Sign(0) is 1, so an equal
                // coordinate also counts as positive.
                if (Vector3.Distance(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos(),
                              masterEntity.position) < FuzzyDistance)
                {
                    float dirX = Mathf.Sign(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().x - masterEntity.position.x);
                    float dirY = Mathf.Sign(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().y - masterEntity.position.y);
                    float dirZ = Mathf.Sign(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - masterEntity.position.z);
                    fuzzyVector = new Vector3(-Random.value * PreferCloseDistance * dirX, -Random.value * PreferCloseDistance * dirY, -Random.value * PreferCloseDistance * dirZ);
                }
                else if (Vector3.Distance(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos(),
                                   masterEntity.position) > MinimumDistance)
                {
                    // Past 600 the offset is the full vector to the player, so the destination
                    // becomes the player's position.
                    fuzzyVector = MonoBasicLevel.levelManager.GetPlayerEntity().GetPos() - masterEntity.position;
                }
                else
                {
                    // Between 500 and 600, a new random offset in [-100, 100) per axis is rolled
                    // every 2–4 seconds, and the old one is kept in between.
                    turnLeftRightCoolDown -= Time.deltaTime;
                    if (turnLeftRightCoolDown < 0f) 
                    {
                        turnLeftRightCoolDown = Random.value * 2f + 2f;
                        fuzzyVector = new Vector3((Random.value * 200f - 100f), (Random.value * 200f - 100f), (Random.value * 200f - 100f));
                    }
                }

                // When the z gap is under 200, z is pushed toward the player's side. The sign
                // flips when the player's z, plus or minus 200, lies past GetMinZ or GetMaxZ. For
                // example, with own z 300, player z 200 and min z 0, 400 is not below 0, so z gets
                // an offset in (-100, 0].
                if (Mathf.Abs(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - masterEntity.position.z) <
                    PreferCloseDistance)
                {
                    if (MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z < masterEntity.position.z)
                    {
                        if (MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z + PreferCloseDistance <
                            MonoBasicLevel.levelManager.GetMinZ())
                        {
                            fuzzyVector.z = Random.value * 100f;
                        }
                        else
                        {
                            fuzzyVector.z = Random.value * -100f;
                        }
                    }
                    else
                    {
                        if (MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - PreferCloseDistance >
                            MonoBasicLevel.levelManager.GetMaxZ())
                        {
                            fuzzyVector.z = Random.value * -100f;
                        }
                        else
                        {
                            fuzzyVector.z = Random.value * 100f;
                        }
                    }
                }
                else if (Mathf.Abs(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - masterEntity.position.z) >
                         2 * PreferCloseDistance)
                {
                    fuzzyVector.z = (Mathf.Sign(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z -
                                                masterEntity.position.z) *
                                     Random.value * 100f);
                }

                execVector = masterEntity.position + fuzzyVector;
            }

			// These overrides apply in every case above, including a target or pet. A standby hold
			// wins first, then the hit, action and die vectors, in that order.
			if (lastStandbyTime > 0f)
            {
                lastStandbyTime -= Time.deltaTime;
                execVector = lastPosition;
            }
            else if (PlayerIfHit())
            {
                execVector = masterEntity.position + playerHitVector;
            }
            else if (IsActionProcessing())
            {
                execVector = masterEntity.position + actionVector;
            }
            else if (PlayerIfDie())
            {
                execVector = masterEntity.position + playerDieVector;
            }

            // Outside the stage x bounds, the NPC heads to a recovery point and holds it for 2 s.
            // The point uses the midpoint of GetMinX and GetMaxX, for example 500 for bounds of 0
            // and 1000, and the z bound farther from the player.
            Vector2 stageBoundX = MonoBasicLevel.levelManager.GetStageBoundX(GetPos());
            if (masterEntity.position.x > stageBoundX.y || masterEntity.position.x < stageBoundX.x)
                // Prevent NPC from standing on an edge
            {
                if (lastStandbyTime <= 0f)
                {
                    execVector.x = (MonoBasicLevel.levelManager.GetMaxX() + MonoBasicLevel.levelManager.GetMinX()) / 2;
                    execVector.z = Mathf.Abs(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - MonoBasicLevel.levelManager.GetMinZ()) > Mathf.Abs(MonoBasicLevel.levelManager.GetPlayerEntity().GetPos().z - MonoBasicLevel.levelManager.GetMaxZ()) ? MonoBasicLevel.levelManager.GetMinZ() : MonoBasicLevel.levelManager.GetMaxZ();
                    // y is derived from z, so the recovery point sits on the same z-to-y line
                    // scaled by GAME_RESOLUTION.
                    execVector.y = execVector.z * LevelConstants.GAME_RESOLUTION;
                    lastPosition = execVector;
                    lastStandbyTime = 2f;
                }
            }

            CollisionManager.kjs(this, execVector);
        }

        protected override void SkillOrMoveFinder()
        {
            if (IsDead())
                return;

            int[] canBeEntityList;
            if (IsPet())
            {
                canBeEntityList = EntityData.PetAttackTypes;
            }
            else
            {
                canBeEntityList = EntityData.NpcAttackTypes;
            }


            // The current target is kept only if it is an alive ICollision of an allowed type and
            // an IFightingee whose __n864eaceabbeec03b16ec5ee4 returns false. Otherwise a new
            // search runs.
            var checkState = targetEntity as ICollision;
            if (checkState != null)
            {
                if (!checkState.IfAlive() || !EntityClassifier.Convert(checkState.GetFuncId(), canBeEntityList) ||
                    !(checkState is IFightingee) || (checkState as IFightingee).__n864eaceabbeec03b16ec5ee4())
                    checkState = null;
            }

            if (checkState == null)
            {
                float maxRange = 999999f;
                var list = CollisionManager.SearchFixTypeEntity(this, canBeEntityList, 6);
                for (var i = 0; i < list.Count; i++)
                {
                    // The first listed id is the one this class passes to Init. Stepping i back
                    // after RemoveAt keeps the element that shifted into slot i from being
                    // skipped.
                    if (EntityClassifier.Convert(list[i].GetFuncId(), new int[] {805309184, 805312512}))
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }

                // Picks the nearest alive candidate whose __n864eaceabbeec03b16ec5ee4 returns
                // false. maxRange starts at 999999, so any such candidate beats the start value.
                foreach (ICollision current in list)
                {
                    if (current.IfAlive() && !(current as IFightingee).__n864eaceabbeec03b16ec5ee4() &&
                        Vector3.Distance(current.GetPos(), masterEntity.position) < maxRange)
                    {
                        maxRange = Vector3.Distance(current.GetPos(), masterEntity.position);
                        checkState = current;
                    }
                }

                if (checkState == null)
                {
                    if (list.Count > 1)
                    {
                        checkState = list[1];
                    }
                }
            }

            // The as-cast leaves targetEntity null when nothing was found or when the pick is not
            // an IAttackeeV2.
            targetEntity = checkState as IAttackeeV2;
        }

        protected override void StartBlink(bool isBlocked, float blockStrength, AttackData.AttackFeature attackFeature,
            AttackData.AttackType attackType, AttackData.AttackLevel attackLevel,
            AttackData.AttackRange attackRange, AttackData.AttackMode attackMode,
            IEntity attackSource)
        {
            if (IsDead())
                return;

            base.StartBlink(isBlocked, blockStrength, attackFeature, attackType, attackLevel, attackRange, attackMode,
                attackSource);
            // Puts the hit clip back to normal speed after the base blink, replacing the 0.3 that
            // ProcessHurt sets.
            animation[hitReactAnim].speed = 1f;
        }

        public override void ProcessHurt(int value, float angle)
        {
            if (IsDead())
                return;

            // Scales the damage by three factors and truncates toward zero. For example, 100 × 0.5
            // × 1 × 1.5 gives 75.
            value = (int)(value * (atkPhase * materialAttenuation *
                                   NPCData.GetFightDropBodyMaterial(MonoBasicLevel.levelManager.GetLevelId(),
                                       GetModifiedInitId(null))));
            // Unless the NPC is dying, a hit ends a wake or skill and returns to roaming. That
            // also stops the pending explosion, because skillExplodeTimer only ticks in state 4.
            if (actState != 3)
            {
                actState = 1;
                if (isBeingBlowAway)
                {
                    isBeingBlowAway = false;
                    OnBlowAwayEnd();
                }

                // Splits the scaled value by angle in radians. At angle 0 all of it goes to
                // backStage; at π/2 all of it goes to leftRight.
                backStage += value * Mathf.Cos(angle);
                leftRight += value * Mathf.Sin(angle);

				animation[hitReactAnim].speed = 0.3f; // Hitreact
            }
        }

        protected void SkillDeath()
        {
            // Uses the same pet or NPC type list as SkillOrMoveFinder, so the explosion hits the
            // kinds of entity this NPC targets.
            if (IsPet())
            {
                var list = InteractiveManager.SearchAttackInRange(this, EntityData.PetAttackTypes, this.actionIds);
            }
            else
            {
                InteractiveManager.SearchAttackInRange(this, EntityData.NpcAttackTypes, this.actionIds);
            }

            var skillExplosion =
                Object.Instantiate(
                        AssetBundleManager.getInstance().loadAssetFromBundle("Effect/PureParticle/NPC120ExplodeParticle"))
                    as GameObject;
            // Places the explosion 90 units above the NPC, the same height as the skill effect's
            // local y.
            skillExplosion.transform.position = masterEntity.position + new Vector3(0f, 90f, 0f);
            skillExplosion.transform.renderer.materials[0].renderQueue = 3100;
            // Starts sound 4 only when it is not already playing, so back-to-back explosions do
            // not restart it.
            if (audioSources[4].isPlaying == false)
            {
                PlayAudioSource(4, false);
            }
        }

        public float GetMulAtk()
        {
            return mulAtk;
        }

        public float GetMulDef()
        {
            return mulDef;
        }

        public float GetMulMaxHp()
        {
            return mulMaxHp;
        }

        // The three getters above under the names IFightinger gives them.
        public float __nfaed07d98482fa52db5fdef1() { return GetMulAtk(); }
        public float __n926b874b23287bf3dd1d8c10() { return GetMulDef(); }

        public override int GetStrengthenState()
        {
            // The cast truncates toward zero, so a level value of 2.9 reports 2.
            return (int) strengthenState;
        }
    }
}
