/*
 * Defines an enemy that drifts around the player, now and then enters a timed act phase that
 * flashes and emits a particle, and near the end of that phase makes an interaction request and
 * spawns an explosion effect. The public constructor loads level tuning from NPC_130_Data, rolls a
 * death animation, builds the flasher, the particle and a sound, then calls InitStatus to set
 * animation parameters and the starting stage. Each frame NPCStateMachine picks animations by
 * born_stage, while IEnumerator_StateUpdator runs timers and stage changes: 0 is born, 1 roaming,
 * 4 acting and 3 dying. StateActAround computes a move target for CollisionManager, and
 * updateAttackTarget picks the nearest unprotected candidate. ATTACK_INTERVAL and ACT_TIMEOUT are
 * static, so each call to the public constructor resets them for every instance.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC_130 : BaseNPC, IProtectinger
    {
        protected const int DEFAULT_DURATION_DIZZY_TIMES = 4;
        protected const int MAX_TAKE_DAMAGE_TIMES = 4;
        /// <summary>
        /// Upper bound of the random countdown in stage 1. When that countdown expires, odx.kji is
        /// called with ACT and a new value in [0, 5] seconds is rolled.
        /// </summary>
        protected const float DEFAULT_SPIN_INTERVAL = 5;
        protected const float DEFAULT_ATTACK_INTERVAL = 1.0F;
        /// <summary>
        /// StateActAround compares the player distance with these two ranges. Under 500 the NPC
        /// backs off, over 600 it heads straight for the player, and in between it wanders.
        /// </summary>
        protected const float ATTACK_RANGE_JADE = 500;
        protected const float ATTACK_RANGE_STAR = 600;
        /// <summary>
        /// Vertical bands on z. Within 200 of the player the z offset is re-picked, and beyond 400
        /// the NPC closes in on z by up to 100.
        /// </summary>
        protected const float ATTACK_HEIGHT_JADE = 200;
        protected const float ATTACK_HEIGHT_STAR = 400;
        protected const float TURN_SPEED = 2.0f;

        public const float FLASH_COLOR_OFFSET_R = 0.3f;
        public const float FLASH_COLOR_OFFSET_G = 0.66667f;
        public const float FLASH_COLOR_OFFSET_B = 0.3f;
        public static readonly Color FLASH_COLOR = new Color(255 / 255F, 107 / 255F, 159 / 255F, 255 / 255F);
        public const int FLASH_INTERVAL = 3;

        protected int NPC_ID;

        protected string ANIMATION_NPC_130_RUN;
        protected string ANIMATION_NPC_130_HIT;
        protected string ANIMATION_NPC_130_ACT;
        protected string ANIMATION_NPC_130_DIE;
        protected string ANIMATION_NPC_130_DIE_DIZZY;/////////////////////变晕
        protected string ANIMATION_NPC_130_BORN;

        /// <summary>
        /// Captured in InitStatus before the born stage starts, and written back to the material
        /// when the born stage ends.
        /// </summary>
        private int originRenderQueue;

        /// <summary>
        /// Counts down only while in stage 1.
        /// </summary>
        protected float spin_timeout;

        /// <summary>
        /// Static, so it is shared by every NPC_130 and overwritten by each construction. It sets
        /// how long stage 1 waits after an act phase before the next one.
        /// </summary>
        protected static float ATTACK_INTERVAL;
        /// <summary>
        /// Per-instance countdown in stage 1. When it drops below zero the NPC switches to the act
        /// stage (4).
        /// </summary>
        protected float attack_timeout;

        /// <summary>
        /// Delay from entering stage 4 to ramdomShooting. At 1.6 s it falls just inside the 1.667 s
        /// act stage, so the shot fires once before the stage ends.
        /// </summary>
        protected static float ACT_TIMEOUT;
        // The shared values above under the names NPC_260 and NPC_360 use.
        protected static float qwq { get { return ATTACK_INTERVAL; } set { ATTACK_INTERVAL = value; } }
        protected static float qws { get { return ACT_TIMEOUT; } set { ACT_TIMEOUT = value; } }
        protected float act_timeout;

        /// <summary>
        /// attack_x and attack_y are exposed as the IProtectinger duration and ratio, and attack_z
        /// as the take-hit count. All three come from level data.
        /// </summary>
        protected float attack_x;
        protected float attack_y;
        protected float attack_z;
        /// <summary>
        /// Re-roll timer for the wander offset, used only in the 500 to 600 distance band.
        /// </summary>
        protected float attack_timer;

        /// <summary>
        /// Kept across frames. In the middle band the old offset persists until attack_timer
        /// expires.
        /// </summary>
        protected Vector3 attack_offset;

        /// <summary>
        /// While lastPoint_timeout is positive, lastPoint overrides every other move target. It is
        /// set for 2 s when the NPC leaves the allowed x scope.
        /// </summary>
        protected float lastPoint_timeout;
        protected Vector3 lastPoint;

        protected Flasher mFlasher;

        /// <summary>
        /// Child of the NPC's transform so it follows it. Its emitter is switched on only during
        /// stage 4.
        /// </summary>
        protected GameObject act_particle;

        protected ParticleEmitter act_particle_emitter;

        /// <summary>
        /// Leaves every field at its default, so a derived type must do its own setup, for example
        /// through Init_NPCFields.
        /// </summary>
        protected NPC_130()
        { }

        /// <summary>
        /// The order of steps matters: levelID must be read before the data lookups, and
        /// TakeHit_Times must be filled before the unique-classification clamp and before
        /// InitStatus, which reads TakeHit_Times[0].
        /// </summary>
        public NPC_130(GameObject character, int instanceID, int depth, bool attackidle, int AttackMode,
            List<int> derivedClassifications, List<int> attackerClassifications, List<int> selfClassifications, List<int> disClassifications, List<int> levelOneClassifications, bool canMove, bool isImmuneSimulationCollider, int blockLayer)
        {
            // Get level ID
            int levelID = MonoBasicLevel.levelManager.getLevelID();
            // NPC ID assignment 分配NPC标识
            NPC_ID = 805309440;
            // ANIMATION ID assignment ANIMATION ID的赋值
            ANIMATION_NPC_130_RUN = "NPC_130Run";
            ANIMATION_NPC_130_HIT = "NPC_130Hit";
            ANIMATION_NPC_130_ACT = "NPC_130Act";
            // The roll lies in [0, 1]. Below 0.1 gives Die_3 (about 10%), below 0.55 gives Die_2
            // (about 45%), and anything else gives Die_1 (about 45%).
            float dieRoll = UnityEngine.Random.value;
            if (dieRoll < 0.1f)
            {
                ANIMATION_NPC_130_DIE = "NPC_130Die_3";
            }
            else if (dieRoll < 0.55f)
            {
                ANIMATION_NPC_130_DIE = "NPC_130Die_2";
            }
            else
            {
                ANIMATION_NPC_130_DIE = "NPC_130Die_1";
            }
            // A fixed animation used instead of the rolled one when the NPC dies while isSTAYED is
            // true.
            ANIMATION_NPC_130_DIE_DIZZY = "NPC_130Die_2";
            ANIMATION_NPC_130_BORN = "NPC_130Born";

            // Initialise floating point variables 初始化浮点变量
            COUNT_TAKE_HIT = 60;
            DURATION_TAKE_HIT_ANIM = NPC_130_Data.getDURATION_TAKE_HIT_ANIM(levelID);
            HP = 100;
            DURATION_ECHO_PARTICLE = 66f;
            HEIGHT = 866;
            DURATION_DIZZY_ANIM = 66f;
            DURATION_DIZZY_PARTICLE = 120f;
            OPACITY_DIE = 1f;
            DEFAULT_WALK_SPEED = NPC_130_Data.getMOVETO_SPEED(levelID);
            PROFICIENCY = NPC_130_Data.getPROFICIENCY(levelID);

            // These writes go to static fields, so they reset the values for all existing
            // instances too.
            ATTACK_INTERVAL = 5f;
            ACT_TIMEOUT = 1.6f;
            attack_x = NPC_130_Data.getATTACK_X(levelID);
            attack_y = NPC_130_Data.getATTACK_Y(levelID);
            attack_z = NPC_130_Data.getATTACK_Z(levelID);

            Init_BaseNPC_Fields(character, NPC_ID, instanceID, depth, AttackMode, derivedClassifications, attackerClassifications, selfClassifications, disClassifications, levelOneClassifications, canMove, isImmuneSimulationCollider, blockLayer);

            mFlasher = new Flasher(GetRenderer(), FLASH_COLOR, FLASH_COLOR_OFFSET_R, FLASH_COLOR_OFFSET_G, FLASH_COLOR_OFFSET_B, 1);

            // The particle starts with emission off. Render queue 3100 sets its draw order against
            // the NPC's materials.
            act_particle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/NPC130ActParticle")) as GameObject;
            act_particle_emitter = act_particle.particleEmitter;
            act_particle_emitter.emit = false;
            act_particle.renderer.materials[0].renderQueue = 3100;
            act_particle.transform.parent = transform;

            // Index 0 is the born-stage duration (0.6 s) and index 4 is the act-stage duration
            // (1.667 s). Both are used as countdown starts in IEnumerator_StateUpdator.
            TakeHit_Times = new float[] {
                0.6F,
                6f,
                0F,
                3f,
                1.667f
            };

            if (checkUNIQUE_NPCData_Classification())
            {
                // Keeps the interval at least TakeHit_Times[4] + 1 = 2.667 s. For example, a data
                // value of 2 becomes 2.667, while 4 stays 4. Because the field is static, this
                // also changes it for other instances.
                ATTACK_INTERVAL = UniqueNPCData.attackIntervals[UNIQUE_NPCId] > (TakeHit_Times[4] + 1) ? UniqueNPCData.attackIntervals[UNIQUE_NPCId] : (TakeHit_Times[4] + 1);
            }

            InitStatus(attackidle);

            attackObj = null;

            {
                // The sound is appended to audioSources. PlayAudio(1) and audioSources[4] in later
                // code refer to positions in that list.
                AudioSource audio = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Audio/Sound/NPCEffect/MagicSound")) as GameObject).GetComponent<AudioSource>();
                audio.loop = false;
                audioSources.Add(audio);
            }
        }

        /// <summary>
        /// Forwards to Init_BaseNPC_Fields with a caller-chosen id, unlike the public constructor,
        /// which passes NPC_ID.
        /// </summary>
        protected void Init_NPCFields(GameObject character, int id, int instanceID, int depth, int AttackMode,
            List<int> derivedClassifications, List<int> attackerClassifications, List<int> selfClassifications, List<int> disClassifications, List<int> levelOneClassifications, bool canMove, bool isImmuneSimulationCollider, int blockLayer)
        {
            Init_BaseNPC_Fields(character, id, instanceID, depth, AttackMode, derivedClassifications, attackerClassifications, selfClassifications, disClassifications, levelOneClassifications, canMove, isImmuneSimulationCollider, blockLayer);
        }

        public override void initAnimationParams()
        {
            animation.wrapMode = WrapMode.Loop;

            // 66 / 66 gives a base speed of 1. Unique-classified NPCs run at 0.7692308 of that.
            animation[ANIMATION_NPC_130_RUN].speed = DURATION_ECHO_PARTICLE / DURATION_DIZZY_ANIM * (checkUNIQUE_NPCData_Classification() ? 0.7692308F : 1f);

            // The hit animation sits on layer 3 in additive mode and plays once, so it layers over
            // the looping run instead of replacing it. Its speed is later set to 1 by effectAttack
            // and to 0.3 by effectDizzyValue.
            animation[ANIMATION_NPC_130_HIT].layer = 3;
            animation[ANIMATION_NPC_130_HIT].blendMode = AnimationBlendMode.Additive;
            animation[ANIMATION_NPC_130_HIT].weight = 1;
            animation[ANIMATION_NPC_130_HIT].wrapMode = WrapMode.Once;
            animation[ANIMATION_NPC_130_HIT].speed = 1;

            // ClampForever holds the final frame, so the body stays in its death pose while
            // dieFadeOut runs.
            animation[ANIMATION_NPC_130_DIE].speed = 1.2f;
            animation[ANIMATION_NPC_130_DIE].wrapMode = WrapMode.ClampForever;

            animation[ANIMATION_NPC_130_BORN].wrapMode = WrapMode.ClampForever;
        }

        protected override void InitStatus(bool attackidle)
        {
            take_hit_timeout = 0;
            sync_timeout = 0;
            
            initAnimationParams();

            curr_take_hit = 0;
            is_take_widely = false;
            // Read before any born-stage change, so the value restored when stage 0 ends is the
            // material's starting queue.
            originRenderQueue = GetRenderer().materials[0].renderQueue;
            take_dizzy_x = 0;
            take_dizzy_y = 0;

            // With attackidle true the born stage is skipped, and the NPC starts roaming in stage
            // 1 without the born sound.
            if (!attackidle)
            {
                born_stage = 0;
                born_left_time = TakeHit_Times[0];

                IEnumeratorStart_State();
            }
            else
            {
                born_stage = 1;
            }

            // A random start in [0, 5) s keeps several NPCs from spinning in step.
            spin_timeout = UnityEngine.Random.value * 5;

            // The first attack can start 1 s after init, counted only while the control checks in
            // stage 1 allow it.
            attack_timeout = 1f;
        }

        /// <summary>
        /// Maps born_stage to animations and odx.kji calls. Any stage other than 0, 1, 3 or 4
        /// throws.
        /// </summary>
        protected override void NPCStateMachine()
        {
            switch (born_stage)
            {
                case 0://出生
                    animation.CrossFade(ANIMATION_NPC_130_BORN);
                    break;
                case 1:
                    animation.CrossFade(ANIMATION_NPC_130_RUN);
                    if (spin_timeout >= 0)
                    {
                        spin_timeout -= Time.deltaTime;
                    }

                    // The hit animation plays over the run because of its additive layer set in
                    // initAnimationParams.
                    if (is_take_hit)
                    {
                        //受到命中
                        animation.Play(ANIMATION_NPC_130_HIT);
                        odx.kji((int)NPC_STATE.TAKE_HIT);
                    }
                    if (spin_timeout < 0)
                    {
                        spin_timeout = UnityEngine.Random.value * DEFAULT_SPIN_INTERVAL;
                        odx.kji((int)NPC_STATE.ACT);
                    }
                    break;
                case 4:
                    animation.CrossFade(ANIMATION_NPC_130_ACT,0.1f);
                    break;
                case 3:
                    // The death animation and DEATH call happen only while checkGND_AU3() is
                    // false. The dizzy variant is picked when isSTAYED is true.
                    if (!checkGND_AU3())
                    {
                        string ANIMATION_DEATH_NAME = ANIMATION_NPC_130_DIE;
                        if (isSTAYED)
                            ANIMATION_DEATH_NAME = ANIMATION_NPC_130_DIE_DIZZY;

                        animation.Play(ANIMATION_DEATH_NAME);
                        odx.kji((int)NPC_STATE.DEATH);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// The base flasher updates first, then this NPC's own pink flasher, so both effects
        /// advance each frame.
        /// </summary>
        protected override void UpdateFlasher()
        {
            base.UpdateFlasher();
            mFlasher.Update();
        }

        /// <summary>
        /// Advances timers for the current stage. Each stage counts down with Time.deltaTime and
        /// switches born_stage when its timer runs out.
        /// </summary>
        protected override void IEnumerator_StateUpdator()
        {
            switch (born_stage)
            {
                case 0:
                    // True only on the first frame of the stage, because born_left_time was just
                    // set to TakeHit_Times[0] and is decremented right after. So the born sound
                    // plays once.
                    if (born_left_time == TakeHit_Times[0])
                    {
                        PlayAudio(1, false);
                    }

                    born_left_time -= Time.deltaTime;

                    if (born_left_time <= 0f)
                    {
                        GetRenderer().materials[0].renderQueue = originRenderQueue;
                        born_stage = 1;
                    }
                    break;
                case 1:
                    // Turns off any emission left over from an act stage that was interrupted, for
                    // example when effectDizzyValue forced stage 1.
                    if (act_particle_emitter.emit)
                    {
                        act_particle_emitter.emit = false;
                    }

                    taunt();

                    StateActAround();

                    // The attack countdown runs only when none of the three control checks is
                    // true. Otherwise it pauses at its current value.
                    if (!checkCTRL_THROWUP2() && !checkCTRL_STEP1())
                    {
                        if (!checkCTRL_THROWDOWN2())
                        {
                            if (attack_timeout >= 0)
                            {
                                attack_timeout -= Time.deltaTime;
                            }

                            // Activates monster attacks 让怪物开始进入攻击

                            if (attack_timeout < 0)
                            {
                                // Entering stage 4 loads both the stage length (1.667 s) and the
                                // shot delay (ACT_TIMEOUT).
                                born_stage = 4;
                                born_left_time = TakeHit_Times[4];
                                act_timeout = ACT_TIMEOUT;
                            }
                        }
                    }
                    break;
                case 4:
                    // The same first-frame test as in stage 0: the flash, the emission and the
                    // particle placement happen once per act phase.
                    if (born_left_time == TakeHit_Times[4])
                    {
                        mFlasher.StartFlash(3);
                        act_particle_emitter.emit = true;
                        act_particle.transform.localPosition = new UnityEngine.Vector3(0f, 90f, 3f);
                    }

                    born_left_time -= Time.deltaTime;

                    // After about 1.667 s the NPC returns to roaming and waits ATTACK_INTERVAL
                    // before it can act again.
                    if (born_left_time <= 0)
                    {
                        born_stage = 1;
                        attack_timeout = ATTACK_INTERVAL;
                        act_particle_emitter.emit = false;
                    }

                    // act_timeout starts at 1.6, reaches zero on one frame, and the outer check
                    // then stops further updates. So ramdomShooting runs once per act phase.
                    if (act_timeout > 0)
                    {
                        act_timeout -= Time.deltaTime;
                        if (act_timeout <= 0)
                        {
                            ramdomShooting();
                        }
                    }
                    break;
                case 3:
                    if (act_particle_emitter.emit)
                    {
                        act_particle_emitter.emit = false;
                    }

                    TriggerTauntEffect();

                    born_left_time -= Time.deltaTime;
                    // The fade starts once 0.72 s or less remains. The IsFlashing guard keeps it
                    // from restarting every frame.
                    if (born_left_time <= 0.72f)
                    {
                        if (!dieFadeOut.IsFlashing())
                        {
                            dieFadeOut.StartFlash(6);
                        }
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Runs only when the game is not paused and checkCTRL_HIT1() is true. It picks a target
        /// point and submits it to CollisionManager.
        /// </summary>
        protected void StateActAround()
        {
            if (!checkPAUSED() && checkCTRL_HIT1())
            {
                //获得怪物的位置
                Vector3 newNPCPoint = transform.position;

                float dir_NPC2Player_x;
                float dir_NPC2Player_y;
                float dir_NPC2Player_z;

                Vector2 scope;

                // Target priority: the attack object under checkGNDFocus, then the player for
                // unique NPCs, and otherwise a point offset from the NPC.
                if (checkGNDFocus())
                {
                    newNPCPoint = attackObj.GetPosition();
                }
                else if (checkUNIQUE_NPC())
                {
                    newNPCPoint = MonoBasicLevel.levelManager.getPlayerController().getPosition();
                }
                else
                {
                    // Each axis gets up to 200 units away from the player. With the player at
                    // larger x, Sign gives +1 and the x offset falls in [-200, 0].
                    if (Vector3.Distance(MonoBasicLevel.levelManager.getPlayerController().getPosition(), transform.position) < ATTACK_RANGE_JADE)
                    {
                        dir_NPC2Player_x = Mathf.Sign(MonoBasicLevel.levelManager.getPlayerController().getPosition().x - transform.position.x);
                        dir_NPC2Player_y = Mathf.Sign(MonoBasicLevel.levelManager.getPlayerController().getPosition().y - transform.position.y);
                        dir_NPC2Player_z = Mathf.Sign(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - transform.position.z);
                        attack_offset = new Vector3(-UnityEngine.Random.value * 200 * dir_NPC2Player_x, -UnityEngine.Random.value * 200 * dir_NPC2Player_y, -UnityEngine.Random.value * 200 * dir_NPC2Player_z);
                    }
                    else if (Vector3.Distance(MonoBasicLevel.levelManager.getPlayerController().getPosition(), transform.position) > ATTACK_RANGE_STAR)
                    {
                        // The offset is the full vector to the player, so the target becomes the
                        // player's position.
                        attack_offset = MonoBasicLevel.levelManager.getPlayerController().getPosition() - transform.position;
                    }
                    else
                    {
                        attack_timer -= Time.deltaTime;
                        if (attack_timer < 0)
                        {
                            // The next re-roll comes after 2 to 4 s, with each axis offset in
                            // [-100, 100].
                            attack_timer = UnityEngine.Random.value * 2 + 2;
                            // randomly update position
                            attack_offset = new Vector3(UnityEngine.Random.value * 200 - 100, UnityEngine.Random.value * 200 - 100, UnityEngine.Random.value * 200 - 100);
                        }
                    }

                    // Near the player on z, the z offset is re-picked each frame. The sign depends
                    // on whether the player's z plus or minus 200 lies past the lower or upper
                    // controller scope.
                    if (Mathf.Abs(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - transform.position.z) < ATTACK_HEIGHT_JADE)
                    {
                        if (MonoBasicLevel.levelManager.getPlayerController().getPosition().z < transform.position.z)
                        {
                            if (MonoBasicLevel.levelManager.getPlayerController().getPosition().z + ATTACK_HEIGHT_JADE < MonoBasicLevel.levelManager.get24ControllerLowerScope())
                            {
                                attack_offset.z = UnityEngine.Random.value * 100;
                            }
                            else
                            {
                                attack_offset.z = UnityEngine.Random.value * (-100);
                            }
                        }
                        else
                        {
                            if (MonoBasicLevel.levelManager.getPlayerController().getPosition().z - ATTACK_HEIGHT_JADE > MonoBasicLevel.levelManager.get24ControllerUpperScope())
                            {
                                attack_offset.z = UnityEngine.Random.value * (-100);
                            }
                            else
                            {
                                attack_offset.z = UnityEngine.Random.value * 100;
                            }
                        }
                    }
                    else if (Mathf.Abs(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - transform.position.z) > ATTACK_HEIGHT_STAR)
                    {

                        // Moves z toward the player by up to 100 when the gap exceeds 400.
                        attack_offset.z = Mathf.Sign(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - transform.position.z) * UnityEngine.Random.value * 100;
                    }

                    newNPCPoint = transform.position + attack_offset;
                }


                // A pinned lastPoint wins. Otherwise each taunt control state replaces the target
                // with the NPC's position plus its matching tauntPower vector.
                if (lastPoint_timeout > 0)
                {
                    lastPoint_timeout -= Time.deltaTime;
                    newNPCPoint = lastPoint;
                }
                else if (checkCTRL_STEP1())
                {
                    newNPCPoint = transform.position + tauntPower;
                }
                else if (checkCTRL_THROWUP2())
                {
                    newNPCPoint = transform.position + tauntPower1;
                }
                else if (checkCTRL_THROWDOWN2())
                {
                    newNPCPoint = transform.position + tauntPower2;
                }

                if (lastPoint_timeout > 0)
                {
                    lastPoint_timeout -= Time.deltaTime;
                    newNPCPoint = lastPoint;
                }

                // scope.x and scope.y are the allowed x minimum and maximum for the NPC's current
                // position.
                scope = MonoBasicLevel.levelManager.get24ControllerXScope(getPosition());

                if (transform.position.x > scope.y || transform.position.x < scope.x)
                {
                    if (lastPoint_timeout <= 0)
                    {
                        // Leaving the x scope sends the NPC to the visible x center. z snaps to
                        // whichever scope bound is farther from the player, and y is derived from
                        // z by the isometric scale. The point is pinned for 2 s so it is not
                        // recomputed each frame.
                        newNPCPoint.x = (MonoBasicLevel.levelManager.getVisibleXMin() + MonoBasicLevel.levelManager.getVisibleXMax()) / 2;
                        newNPCPoint.z = Mathf.Abs(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - MonoBasicLevel.levelManager.get24ControllerLowerScope()) > Mathf.Abs(MonoBasicLevel.levelManager.getPlayerController().getPosition().z - MonoBasicLevel.levelManager.get24ControllerUpperScope()) ? MonoBasicLevel.levelManager.get24ControllerLowerScope() : MonoBasicLevel.levelManager.get24ControllerUpperScope();
                        newNPCPoint.y = newNPCPoint.z * LevelConstants.ISOMETRIC_Y_AXIS_SCALE;
                        lastPoint = newNPCPoint;
                        lastPoint_timeout = 2.0f;
                    }
                }

                CollisionManager.MoveToPointRequest((BaseNPC)this, newNPCPoint);
            }
        }

        /// <summary>
        /// Keeps the current attackObj while it is still valid. Otherwise it searches for the
        /// nearest unprotected candidate with CollisionManager.CollisionCheck. The result is stored
        /// only if it implements IAttackeeV2.
        /// </summary>
        protected override void updateAttackTarget()
        {
            if (IsDead())
            {
                return;
            }

            int[] classification;
            if (checkUNIQUE_NPC())
            {
                classification = EntityData.nuz;
            }
            else
            {
                classification = EntityData.nvh;
            }

            ICollision ins = attackObj as ICollision;

            // The current target is dropped if it fails checkCTRL_HIT1, no longer matches the
            // classification, is not an IProtectingee, or is protected.
            if (ins != null)
            {
                if (!ins.checkCTRL_HIT1() || !EntityClassifier.checkClassification(ins.derivedClassification(), classification) || !(ins is IProtectingee) || (ins as IProtectingee).IsProtected())
                {
                    ins = null;
                }
            }

            if (ins == null)
            {
                // A large starting distance, so the first qualifying candidate always wins the
                // comparison.
                float distance = 999999;

                List<ICollision> candidates = CollisionManager.CollisionCheck(this, classification, 6);

                // Removes candidates with either of these two classifications, one of which equals
                // NPC_ID. i-- keeps the index on the element that shifted into the removed slot.
                for (int i = 0; i < candidates.Count; i++)
                {
                    if (EntityClassifier.checkClassification(candidates[i].derivedClassification(), new int[] { 805309440, 805312768 }))
                    {
                        candidates.RemoveAt(i);
                        i--;
                    }
                }

                // Keeps the closest candidate that passes checkCTRL_HIT1 and is not protected.
                foreach (ICollision c in candidates)
                {
                    if (c.checkCTRL_HIT1())
                    {
                        if (!(c as IProtectingee).IsProtected())
                        {
                            if (Vector3.Distance(c.getPosition(), transform.position) < distance)
                            {
                                distance = Vector3.Distance(c.getPosition(), transform.position);
                                ins = c;
                            }
                        }
                    }
                }

                if (ins == null)
                {
                    if (candidates.Count > 1)
                    {
                        ins = candidates[1];
                    }
                }
            }

            // A target that does not implement IAttackeeV2 ends as null, so the NPC has no
            // attackObj.
            attackObj = ins is IAttackeeV2 ? ins as IAttackeeV2 : null;
        }

        /// <summary>
        /// Ignored once dead. After the base handling, the hit animation speed is reset to 1,
        /// undoing the 0.3 slow-down set by a dizzy hit.
        /// </summary>
        protected override void effectAttack(bool fromRight, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker)
        {
            if (IsDead())
            {
                return;
            }
            base.effectAttack(fromRight, damage, feature, type, level, range, mode, attacker);
            animation[ANIMATION_NPC_130_HIT].speed = 1f;
        }

        public override void effectDizzyValue(int dizzyValue, float angle)
        {
            if (IsDead())
            {
                return;
            }
            // Scales the value by dizzy_scale, proficiency and the level's dizzy scale, then
            // truncates toward zero. For example, 10 times a product of 1.5 gives 15, while 10
            // times 0.15 gives 1.
            dizzyValue = (int)(dizzyValue * (dizzy_scale * proficiency * NPCData.getNPCDizzyScale(MonoBasicLevel.levelManager.getLevelID(), getDerivedClassifications(null))));

            // Unless the NPC is dying, a dizzy hit forces stage 1. This cuts short an act phase,
            // including its pending shot.
            if (born_stage != 3)
            {
                born_stage = 1;
                if (is_take_widely == true)
                {
                    is_take_widely = false;
                    offset_blinkForOneFrame();
                }
                // The dizzy amount is split into x and y parts by the angle in radians and added
                // to the running totals.
                take_dizzy_x += dizzyValue * Mathf.Cos(angle);
                take_dizzy_y += dizzyValue * Mathf.Sin(angle);

                animation[ANIMATION_NPC_130_HIT].speed = 0.3f;
            }
        }

        /// <summary>
        /// Uses the same unique or normal classification choice as updateAttackTarget for the
        /// interaction request. It then spawns an explosion 90 units above the NPC.
        /// </summary>
        protected virtual void ramdomShooting()
        {

            if (checkUNIQUE_NPC())
            {
                List<ICollision> targets = InteractiveManager.MotionUpdateRequest((ICollision)this, EntityData.nuz, new int[]{
                    28
                });
            }
            else
            {
                List<ICollision> targets = InteractiveManager.MotionUpdateRequest((ICollision)this, EntityData.nvh, new int[]{
                    28
                });
            }

            GameObject action_particle = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/NPC130ExplodeParticle")) as GameObject;
            action_particle.transform.position = transform.position + new UnityEngine.Vector3(0f, 90f, 0f);
            action_particle.transform.renderer.materials[0].renderQueue = 3100;
            // Sound 4 plays only if it is not already playing, so closely spaced shots do not
            // restart it.
            if (!audioSources[4].isPlaying)
            {
                PlayAudio(4, false);
            }
        }

        public float get510S1()
        {
            return attack_x;
        }

        public float get510S2()
        {
            return attack_y;
        }

        // The two values above under the names IProtectinger declares.
        public float GetProtectDuration() { return get510S1(); }
        public float GetProtectRatio() { return get510S2(); }

        /// <summary>
        /// attack_z is truncated toward zero, so a level value of 3.9 gives 3.
        /// </summary>
        public override int getCntTakeHit()
        {
            return (int)attack_z;
        }
    }
}
