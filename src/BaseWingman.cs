/*
 * Drives one wingman companion that follows its owning player, picks targets and fires missiles at
 * them. The constructor reads per-slot stats and visuals by spriteIndex, and the overridden update
 * method runs every tick. Each tick it pauses or resumes the shot sound, refreshes the target in
 * shootingRule, sets facing, and steps the idle/attack state machine. It then moves the body
 * either through one of the scripted moves (moveType non-zero) or through followPlayerMove's
 * spring-like chase. Hide and Show toggle visibility. The UV sprite swaps in SetSprite, used for
 * blinking and attack frames, need the mesh that setThatWay stores.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class BaseWingman : BaseDynamicObject
    {
        private const int ID = 536878336;

        /// <summary>
        /// Follow offset per slot, indexed by spriteIndex: x is mirrored by the player's facing
        /// flag and y is added to z, so slots 0 to 2 must stay within this array's three entries.
        /// </summary>
        private Vector2[] commonOffset = new Vector2[]
        {
            new Vector2(100f, -30f),
            new Vector2(100f, 30f),
            new Vector2(130f, 0f)
        };

        private const float TIMER = 0f;

        public const int UPDATABLE_TYPE = 3;

        private const float MAX_FOLLOW_SPEED = 400f;

        private const float FOLLOW_RADIUS_MIN = 40f;

        private const float FOLLOW_RADIUS_MAX = 100f;

        /// <summary>
        /// Base seconds between shots, read through .value; each reset adds up to 0.2 s of random
        /// jitter.
        /// </summary>
        private global::SafeFloat attackInterval;

        /// <summary>
        /// Seconds between target re-searches in shootingRule.
        /// </summary>
        private float targetSearchInterval = 0.25f;

        private const float ACCELERATION = 0.2f;

        private Vector2 velocity = new Vector2(0f, 0f);

        private const float FOLLOW_RADIUS_MAX_TO_TELEPORT = 500f;

        public bool isVisible = true;

        protected AudioSource shootSound;

        protected const float HSS_SKILL_ATTACK_DIS = 0.5f;

        private float timer;

        private Vector3 targetPos;

        private float targetSearchTimer;

        public ICollision targetEnemy;
        public ICollision tarMonster => targetEnemy;

        private const string EFFECT_PATH = "Effect/PureParticle/GlowBall";

        public const bool ENABLED = true;

        protected BasicPlayer playerData;

        /// <summary>
        /// Planar distance to the waypoint beyond which followPlayerMove snaps the body there
        /// instead of flying.
        /// </summary>
        private int teleportDistance = 1500;

        private float shootingInterval;

        private float wanderTimer;

        private Vector2 wanderVelocity = new Vector2(0f, 0f);

        /// <summary>
        /// Height offset the body eases toward; Wander re-rolls it and followPlayerMove adds the
        /// eased heightOffset to the ground height.
        /// </summary>
        private float heightOffsetTarget;

        private float heightOffset;

        /// <summary>
        /// Hysteresis flag: set when farther than FOLLOW_RADIUS_MAX, cleared when closer than
        /// FOLLOW_RADIUS_MIN, so the body doesn't jitter at one radius.
        /// </summary>
        private bool chasing = true;

        private bool destroyed;

        private global::SafeFloat attackPower;

        private float baseScale;

        protected ShadowParticle shadowTransform;

        protected string idleAnimationName;

        protected string attackAnimationName;

        public int spriteIndex;

        protected ANI_TYPE aniType = ANI_TYPE.WINGMAN_IDLE;

        /// <summary>
        /// Makes sure each attack animation calls Shoot exactly once.
        /// </summary>
        protected bool hasFired = false;

        private BaseShurikenParticle handEffect;

        /// <summary>
        /// Blink timing: the blink sprite shows for 0.08 s, then the off sprite for 2.92 s, a 3 s
        /// cycle.
        /// </summary>
        private const float THE_SAME_OFF = 0.08f;

        private const float THE_VERY_OFF = 2.92f;

        /// <summary>
        /// Which four-vertex UV block of the skinned mesh SetSprite rewrites; block 8 covers UV
        /// entries 32 to 35.
        /// </summary>
        private int uvBlockIndex = 8;

        /// <summary>
        /// Sprite numbers passed to SetSprite; each picks four consecutive corners out of
        /// SPRITES_FOR_ANIMATION.
        /// </summary>
        private int spriteOffIndex;

        private int spriteAttackIndex = 1;

        private int spriteBlinkIndex = 2;

        private float blinkTimer = 2.92f;

        private bool spriteOn = false;

        private Mesh mesh;

        /// <summary>
        /// 0 follows the player, 1 and 2 orbit the player in opposite directions, 3 plays the timed
        /// sequence in moveNormal.
        /// </summary>
        public int moveType;

        /// <summary>
        /// Current step in the moveNormal tables; it only grows and stops at the last step.
        /// </summary>
        public int moveIndex;

        public int moveSpeed = 300;

        private Vector3 moveTargetPosition;

        private float[] moveTimeSequence;

        private int[] moveSpeedSequence;

        private Vector3[] moveOffsetSeqence;

        private int[] moveCommonNextArray;

        private int[] moveCommonShootArray;

        private float END_TIME = 2f;

        /// <summary>
        /// Four UV corners per sprite, three sprites in all, so SetSprite accepts indices 0 to 2.
        /// </summary>
        private static readonly Vector2[] SPRITES_FOR_ANIMATION = new Vector2[]
        {
            new Vector2(0.0078125f, 0.0390625f),
            new Vector2(0.5f, 0.3515625f),
            new Vector2(0.5f, 0.0390625f),
            new Vector2(0.0078125f, 0.3515625f),
            new Vector2(0.0078125f, 0.359375f),
            new Vector2(0.5f, 0.671875f),
            new Vector2(0.5f, 0.359375f),
            new Vector2(0.0078125f, 0.671875f),
            new Vector2(0.0078125f, 0.6796875f),
            new Vector2(0.5f, 0.9921875f),
            new Vector2(0.5f, 0.6796875f),
            new Vector2(0.0078125f, 0.9921875f)
        };

        /// <summary>
        /// Hand particle color per spriteIndex.
        /// </summary>
        public static readonly Color[] ARROW_COLOR = new Color[]
        {
            new Color(0.3647059f, 0.6f, 1f, 0.5019608f),
            new Color(0.62352943f, 0.3647059f, 1f, 0.5019608f),
            new Color(1f, 0.3647059f, 0.3647059f, 0.5019608f)
        };

        /// <summary>
        /// Parallel tables for slot 0: step i holds its end time on the moveNormal clock, its speed
        /// and its target offset from the player. All three arrays of a slot must stay the same
        /// length.
        /// </summary>
        private static readonly float[] MOVE_TIME_SEQUENCE_0 = new float[]
        {
            1.3f,
            1.5f,
            1.7f,
            1.9f,
            2.1f,
            2.8f,
            3.5f,
            5.3f,
            5.5f,
            5.7f,
            5.9f,
            6.1f,
            6.8f,
            7f
        };

        private static readonly int[] MOVE_SPEED_SEQUENCE_0 = new int[]
        {
            300,
            300,
            300,
            300,
            300,
            0,
            800,
            300,
            300,
            300,
            300,
            300,
            0,
            800
        };

        private static readonly Vector3[] MOVE_OFFSET_SEQUENCE_0 = new Vector3[]
        {
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 110f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 110f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(500f, 70f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 110f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 110f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(100f, 70f, 0f),
            new Vector3(500f, 70f, 0f)
        };

        /// <summary>
        /// Steps whose completion switches to the attack sprite in moveNormal.
        /// </summary>
        private static readonly int[] MOVE_NEXT_ARRAY_0 = new int[]
        {
            6,
            13
        };

        /// <summary>
        /// Steps whose completion starts the attack animation, and with it a shot, in moveNormal;
        /// indexed by the length of the matching next array, so both lists must stay the same
        /// length.
        /// </summary>
        private static readonly int[] MOVE_SHOOT_ARRAY_0 = new int[]
        {
            5,
            12
        };

        private static readonly float[] MOVE_TIME_SEQUENCE_1 = new float[]
        {
            1.3f,
            5.32f,
            5.52f,
            5.72f,
            5.92f,
            6.12f,
            6.82f,
            7f
        };

        private static readonly int[] MOVE_SPEED_SEQUENCE_1 = new int[]
        {
            300,
            300,
            300,
            300,
            300,
            300,
            0,
            800
        };

        private static readonly Vector3[] MOVE_OFFSET_SEQUENCE_1 = new Vector3[]
        {
            new Vector3(50f, 70f, -30f),
            new Vector3(50f, 70f, -30f),
            new Vector3(50f, 110f, -30f),
            new Vector3(50f, 70f, -30f),
            new Vector3(50f, 110f, -30f),
            new Vector3(50f, 70f, -30f),
            new Vector3(50f, 70f, -30f),
            new Vector3(450f, 70f, -30f)
        };

        private static readonly int[] MOVE_NEXT_ARRAY_1 = new int[]
        {
            7
        };

        private static readonly int[] MOVE_SHOOT_ARRAY_1 = new int[]
        {
            6
        };

        private static readonly float[] MOVE_TIME_SEQUENCE_2 = new float[]
        {
            1.3f,
            5.38f,
            5.58f,
            5.78f,
            5.98f,
            6.18f,
            6.88f,
            7f
        };

        private static readonly int[] MOVE_SPEED_SEQUENCE_2 = new int[]
        {
            300,
            300,
            300,
            300,
            300,
            300,
            0,
            800
        };

        private static readonly Vector3[] MOVE_OFFSET_SEQUENCE_2 = new Vector3[]
        {
            new Vector3(70f, 110f, 30f),
            new Vector3(70f, 110f, 30f),
            new Vector3(70f, 150f, 30f),
            new Vector3(70f, 110f, 30f),
            new Vector3(70f, 110f, 30f),
            new Vector3(70f, 110f, 30f),
            new Vector3(70f, 150f, 30f),
            new Vector3(470f, 110f, 30f)
        };

        private static readonly int[] MOVE_NEXT_ARRAY_2 = new int[]
        {
            7
        };

        private static readonly int[] MOVE_SHOOT_ARRAY_2 = new int[]
        {
            6
        };

        /// <summary>
        /// Spawns at the player's x and z; _createArrayIndex becomes spriteIndex and must be 0 to 2
        /// because several per-slot tables have three entries.
        /// </summary>
        public BaseWingman(
            GameObject _obj, int _cluster, int _createArrayIndex, BasicPlayer _player)
            : base(_obj, ID, _player.__nbd4fc42a21f1f860a1030e6e().x, _player.__nbd4fc42a21f1f860a1030e6e().z, _cluster, true, false)
        {
            playerData = _player;
            // Needs playerData already set, since the waypoint is derived from the player's
            // position and facing.
            factorCombinationWayPoint();
            spriteIndex = _createArrayIndex;
            // Per-slot attack interval and power come from the player's tnt and tnu arrays at this
            // slot's index.
            attackInterval = new global::SafeFloat(_player.tnt[spriteIndex]);
            attackPower = new global::SafeFloat(_player.tnu[spriteIndex]);
            timer = 0f;
            destroyed = false;
            isDestroied = false;
            shootingInterval = attackInterval.value;
            // Shrinks the model to 80 percent of its z scale uniformly; Show restores this same
            // baseScale after Hide zeroes it.
            baseScale = floatingObject.localScale.z * 0.8f;
            floatingObject.localScale = Vector3.one * baseScale;
            aniType = ANI_TYPE.WINGMAN_IDLE;
            // Shadow is released in Hide and destroy and recreated in Show, so code must
            // null-check it.
            this.shadowTransform = (MonoBasicLevel.levelManager.arns().pl(floatingObject, 0.6f, false, 1f, 0f, 2f));
            this.setThatWay();
            this.setupMoveSequence();
            // Each wingman owns its own non-looping shot sound instance, destroyed in the destroy
            // override.
            shootSound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/WingmanFire")) as GameObject)
                .GetComponent<AudioSource>();
            shootSound.loop = false;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        /// <summary>
        /// Sets up animations, the colored hand particle and the mesh used for sprite swaps; must
        /// run before any SetSprite call because it assigns mesh.
        /// </summary>
        public void setThatWay()
        {
            idleAnimationName = "KiananFly";
            attackAnimationName = "KiananAttack";
            minerAnimationWrapper[idleAnimationName].wrapMode = WrapMode.Loop;
            minerAnimationWrapper[attackAnimationName].wrapMode = WrapMode.Once;
            // The hand effect exists only when this bone is found; later uses check handEffect for
            // null in Hide and Show, though the attack branch of the update does not.
            Transform transform = floatingObject.Find("BodyRoot/UpBody/FrontArm/FrontHand/FrontHand_J");
            if (transform)
            {
                Vector3 position = transform.position;
                position.y += 20f;
                position.z += 1f;
                this.handEffect = (MonoBasicLevel.levelManager.arnt().zk(4, position));
                this.handEffect.__n2b4c342f5433ebe591a1da77().parent = transform;
                ((Component)this.handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.startColor = BaseWingman.ARROW_COLOR[spriteIndex];
            }
            // Writes go to the shared mesh, so every renderer using that mesh shows the swapped
            // sprite.
            mesh = ((SkinnedMeshRenderer)floatingObject.Find("Kianan_Skin").renderer).sharedMesh;
            SetSprite(spriteOffIndex);
        }

        /// <summary>
        /// Copies the four UV corners of sprite index into the block selected by uvBlockIndex.
        /// Example: index 2 writes table entries 8 to 11 into mesh UVs 32 to 35.
        /// </summary>
        public void SetSprite(int index)
        {
            Vector2[] uv = mesh.uv;
            for (int idx = 0; idx < 4; idx++)
            {
                ref Vector2 reference = ref uv[uvBlockIndex * 4 + idx];
                reference = SPRITES_FOR_ANIMATION[index * 4 + idx];
            }

            // Mesh.uv hands back a copy, so the edited array must be assigned back to take effect.
            mesh.uv = uv;
        }

        /// <summary>
        /// Passes the z scale's positive or negative value to aoqi; __n1f18d650d205d71d934c3646
        /// later reports the side from the sign of localScale.x.
        /// </summary>
        private void SetFacing(bool side)
        {
            if (side)
                floatingObject.aoqi(floatingObject.localScale.z);
            else
                floatingObject.aoqi(-floatingObject.localScale.z);
        }

        /// <summary>
        /// Per-tick update. Targeting runs before facing so a fresh target is faced on the same
        /// tick, and the shooting state machine runs only while visible while movement runs
        /// regardless of it.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // Pauses the shot sound while arpa() holds and resumes it afterwards only if it had
            // started (time not zero), sound is unmuted and it isn't already playing.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (shootSound.isPlaying)
                    shootSound.Pause();
            }
            else if (shootSound.time != 0f && !AudioGeneralLogicV2.IsSoundMute() && !shootSound.isPlaying)
            {
                shootSound.Play();
            }

            shootingRule();
            if (targetEnemy != null)
                SetFacing(floatingObject.position.x - targetEnemy.__nbd4fc42a21f1f860a1030e6e().x < 0f);
            else
                SetFacing(!playerData.__n1f18d650d205d71d934c3646());
            // Both states count down the shared shootingInterval by deltaTime.
            if (isVisible)
            {
                shootingInterval -= Time.deltaTime;
                switch (aniType)
                {
                    case ANI_TYPE.WINGMAN_IDLE:
                        this.UpdateBlink();
                        // With a target, a 0.5 s attack window begins; without one the wait
                        // restarts, for example attackInterval 1.5 gives 1.5 to 1.7 s.
                        if (shootingInterval < 0f)
                        {
                            shootingInterval = 0.5f;
                            if (targetEnemy != null)
                            {
                                bool b = minerAnimationWrapper.Play(attackAnimationName);
                                aniType = ANI_TYPE.WINGMAN_ATTACK;
                            }
                            else
                                shootingInterval = attackInterval.value + UnityEngine.Random.value * 0.2f;
                        }

                        break;
                    case ANI_TYPE.WINGMAN_ATTACK:
                        // Fires once the window drops below 0.42, which is 0.08 s after an attack
                        // starts with 0.5; the hand glow is cleared and the attack sprite is
                        // shown.
                        if (shootingInterval < 0.42f && !hasFired)
                        {
                            Shoot();
                            hasFired = true;
                            ((Component)handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.enableEmission = false;
                            ((Component)handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.Clear();
                            SetSprite(spriteAttackIndex);
                        }

                        // End of the window: re-arm the next interval, restore the glow, idle
                        // animation and off sprite.
                        if (shootingInterval < 0f)
                        {
                            shootingInterval = attackInterval.value + UnityEngine.Random.value * 0.2f;
                            hasFired = false;
                            ((Component)handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.enableEmission = true;
                            bool b = minerAnimationWrapper.Play(idleAnimationName);
                            aniType = ANI_TYPE.WINGMAN_IDLE;
                            SetSprite(spriteOffIndex);
                        }

                        break;
                }
            }

            // Scripted moves replace following entirely for this tick.
            if (moveType != 0)
            {
                UpdateScriptedMove();
                return;
            }

            followPlayerMove();
        }

        /// <summary>
        /// Alternates the blink and off sprites; called only in the idle state, so attacks pause
        /// the blink cycle.
        /// </summary>
        private void UpdateBlink()
        {
            blinkTimer -= Time.deltaTime;
            if (blinkTimer <= 0f)
            {
                if (!spriteOn)
                {
                    SetSprite(spriteBlinkIndex);
                    blinkTimer = THE_SAME_OFF;
                    spriteOn = true;
                }
                else
                {
                    SetSprite(spriteOffIndex);
                    blinkTimer = THE_VERY_OFF;
                    spriteOn = false;
                }
            }
        }

        /// <summary>
        /// Steers toward targetPos with steering plus wander, limits speed by the chase/settle
        /// hysteresis, keeps z within the level bounds and eases height.
        /// </summary>
        private void followPlayerMove()
        {
            if (!isVisible)
                return;
            timer -= Time.deltaTime;
            // TIMER is 0, so the waypoint is recomputed on every tick with positive deltaTime.
            if (timer < 0f)
            {
                timer = TIMER;
                factorCombinationWayPoint();
            }

            Vector3 target = targetPos;
            float dx = target.x - floatingObject.position.x;
            float dz = target.z - floatingObject.position.z;
            float distance = Mathf.Sqrt(dx * dx + dz * dz);
            // Far behind (over 1500 units in x/z) the body snaps to the waypoint and skips all
            // steering this tick.
            if (distance > teleportDistance)
            {
                TeleportToTarget();
                return;
            }

            // Wander runs before lastSpeed is read, so the settle-phase deceleration counts the
            // wander push.
            Wander(distance);
            float lastSpeed = velocity.magnitude;
            velocity = velocity + new Vector2(dx, dz).normalized * 10f;
            // Each tick adds a 10-unit push toward the waypoint.
            if (chasing)
            {
                if (distance < FOLLOW_RADIUS_MIN)
                    chasing = false;
                // While chasing, speed over 400 is cut by 100 rather than clamped: 420 becomes
                // 320.
                if (velocity.magnitude > MAX_FOLLOW_SPEED)
                    velocity = velocity.normalized * (velocity.magnitude - 100f);
            }
            else
            {
                if (distance > FOLLOW_RADIUS_MAX)
                    chasing = true;
                // Settling sheds 40 units of speed per tick, floored at 50 while beyond 40 units;
                // inside 40 units it stops once speed is 20 or less.
                velocity = velocity.normalized * (lastSpeed - 40f);
                if (distance > FOLLOW_RADIUS_MIN)
                {
                    if (velocity.magnitude < 50f)
                        velocity = velocity.normalized * 50f;
                }
                else if (velocity.magnitude <= 20f)
                {
                    velocity = Vector2.zero;
                }
            }

            // Velocity x drives world x and velocity y drives world z, scaled by deltaTime.
            floatingObject.aopt(velocity.x * Time.deltaTime);
            floatingObject.aopv(velocity.y * Time.deltaTime);
            // aroh() serves as the upper and arof() as the lower z bound handed to aops.
            if (floatingObject.position.z > MonoBasicLevel.levelManager.aroh())
                floatingObject.aops(MonoBasicLevel.levelManager.aroh());
            else if (floatingObject.position.z < MonoBasicLevel.levelManager.arof())
                floatingObject.aops(MonoBasicLevel.levelManager.arof());

            // Target height is z times LevelConstants.agxh plus heightOffset; the body moves
            // toward it at 200 units per second and snaps when within one tick's step.
            float heightDiff = floatingObject.position.z * LevelConstants.agxh + heightOffset - floatingObject.position.y;
            if (Mathf.Abs(heightDiff) < 200f * Time.deltaTime)
                floatingObject.aopr(floatingObject.position.z * LevelConstants.agxh + heightOffset);
            else if (heightDiff > 0f)
                floatingObject.aopu(200f * Time.deltaTime);
            else
                floatingObject.aopx(200f * Time.deltaTime);
        }

        /// <summary>
        /// Only acts while arog() holds. Re-picks a target every 0.25 s from the level manager's
        /// source chosen by arpf() and the owner's ally flag, then drops the target as soon as it
        /// fails its checks.
        /// </summary>
        private void shootingRule()
        {
            if (!MonoBasicLevel.levelManager.arog())
                return;
            this.targetSearchTimer -= Time.deltaTime;
            if (this.targetSearchTimer < 0f)
            {
                this.targetSearchTimer = targetSearchInterval;
                if (MonoBasicLevel.levelManager.arpf())
                {
                    if (playerData.IsAlly())
                        targetEnemy = MonoBasicLevel.levelManager.arnl().arrm();
                    else
                        targetEnemy = MonoBasicLevel.levelManager.arnl().arro();
                }
                else
                    targetEnemy = MonoBasicLevel.levelManager.arnm().GetRandomLivingNPC();
            }

            // While a target is held, the owner's uql is zeroed each tick; moveNormal reads uql as
            // its clock.
            if (targetEnemy != null)
            {
                playerData.apoi().uql = 0f;
                // Cleared when __ne7cf46a078fed4fafd0b5e3a is false, or for a BaseNPC when
                // __n025988bb70dbf30b6dc64ff8 is true.
                if (!targetEnemy.__ne7cf46a078fed4fafd0b5e3a() ||
                    targetEnemy is BaseNPC && ((targetEnemy as BaseNPC).__n025988bb70dbf30b6dc64ff8()))
                    targetEnemy = null;
            }
        }

        /// <summary>
        /// Adds a decaying random drift to velocity and eases heightOffset toward its target.
        /// </summary>
        private void Wander(float distance)
        {
            wanderTimer -= Time.deltaTime;
            if (wanderTimer < 0f)
            {
                // Re-rolls every 1 to 2 s; both drift components are non-negative, and the int
                // Range gives heights from -70 to 99.
                wanderTimer = this.END_TIME - UnityEngine.Random.value;
                this.wanderVelocity = new Vector2(UnityEngine.Random.value, UnityEngine.Random.value).normalized * 10f;
                heightOffsetTarget = UnityEngine.Random.Range(-70, 100);
            }

            // Drift fades toward zero at a rate of deltaTime per tick and is added to velocity
            // again every tick.
            this.wanderVelocity = Vector2.Lerp(this.wanderVelocity, Vector2.zero, 1f * Time.deltaTime);
            velocity += this.wanderVelocity;
            heightOffset = Mathf.Lerp(heightOffset, heightOffsetTarget, 1f * Time.deltaTime);
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return playerData;
        }

        /// <summary>
        /// Schedules the sound object's removal after one clip length so a shot in progress can
        /// finish, then releases the shadow.
        /// </summary>
        public override void __n064b59039fc2d97b04d82933()
        {
            UnityEngine.Object.Destroy(((Component)this.shootSound).gameObject, this.shootSound.clip.length);
            destroyed = true;
            if (shadowTransform != null)
            {
                shadowTransform.zf();
                shadowTransform = null;
            }

            base.__n064b59039fc2d97b04d82933();
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return this.destroyed;
        }

        /// <summary>
        /// Waypoint is the player's position shifted by this slot's offset. Example: slot 0, player
        /// at x 500, z 200 with the facing flag true gives x 600, z 170; false gives x 400.
        /// </summary>
        private void factorCombinationWayPoint()
        {
            targetPos = playerData.__nbd4fc42a21f1f860a1030e6e();
            Vector3 offset = commonOffset[spriteIndex];
            targetPos.x += offset.x * (playerData.__n1f18d650d205d71d934c3646() ? 1 : -1);
            ref Vector3 reference = ref targetPos;
            reference.z += offset.y;
        }

        /// <summary>
        /// Snaps x and z to the waypoint; height is left to the easing in followPlayerMove.
        /// </summary>
        private void TeleportToTarget()
        {
            floatingObject.aopq(targetPos.x);
            floatingObject.aops(targetPos.z);
        }

        /// <summary>
        /// Facing flag: true when localScale.x is zero or negative.
        /// </summary>
        public override bool __n1f18d650d205d71d934c3646()
        {
            return !(floatingObject.localScale.x > 0f);
        }

        /// <summary>
        /// Pushes velocity 500 units backward as recoil, plays the sound if unmuted, and spawns a
        /// missile 15 units ahead aimed at targetEnemy.
        /// </summary>
        private void Shoot()
        {
            float direction = (!__n1f18d650d205d71d934c3646()) ? 1 : -1;
            float num = -500f * direction;
            velocity += new Vector2(num, 0f);
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                shootSound.Play();
            }

            BaseAutomissle autoMissile = (MonoBasicLevel.levelManager.arnr().agvv(
                floatingObject.position.x + 15f * direction, floatingObject.position.z,
                targetEnemy, __n1f18d650d205d71d934c3646(), attackPower.value, playerData, spriteIndex,
                BaseAutomissle.IMPACT_ID));
        }

        /// <summary>
        /// Zeroes the scale, releases the shadow, stops the hand glow and drops the target;
        /// isVisible false also freezes shooting and following.
        /// </summary>
        public void Hide()
        {
            isVisible = false;
            floatingObject.localScale = (Vector3.zero);
            if (shadowTransform != null)
            {
                shadowTransform.zf();
                shadowTransform = null;
            }

            if (handEffect != null)
                ((Component)handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.enableEmission = false;

            targetEnemy = null;
        }

        public override void Active() => Show();

        /// <summary>
        /// Reverses Hide and snaps to the last computed waypoint, which may be stale since
        /// following does not run while hidden.
        /// </summary>
        public void Show()
        {
            this.isVisible = true;
            this.floatingObject.localScale = Vector3.one * this.baseScale;
            if (this.shadowTransform == null)
                this.shadowTransform = (MonoBasicLevel.levelManager.arns().pl(this.floatingObject, 0.6f, false, 1f, 0f,
                    2f));
            if (this.handEffect != null)
                ((Component)handEffect.__n2b4c342f5433ebe591a1da77()).particleSystem.enableEmission = true;
            if (this.targetEnemy != null)
                SetFacing((floatingObject.position.x - targetEnemy.__nbd4fc42a21f1f860a1030e6e().x < 0f));
            else
                SetFacing(!playerData.__n1f18d650d205d71d934c3646());
            TeleportToTarget();
        }

        /// <summary>
        /// Binds this slot's move tables; a spriteIndex outside 0 to 2 leaves them null, and
        /// moveType 3 would then fail on indexing.
        /// </summary>
        private void setupMoveSequence()
        {
            switch (spriteIndex)
            {
                case 0:
                    moveTimeSequence = MOVE_TIME_SEQUENCE_0;
                    moveSpeedSequence = MOVE_SPEED_SEQUENCE_0;
                    moveOffsetSeqence = MOVE_OFFSET_SEQUENCE_0;
                    moveCommonNextArray = MOVE_NEXT_ARRAY_0;
                    moveCommonShootArray = MOVE_SHOOT_ARRAY_0;
                    break;
                case 1:
                    moveTimeSequence = MOVE_TIME_SEQUENCE_1;
                    moveSpeedSequence = MOVE_SPEED_SEQUENCE_1;
                    moveOffsetSeqence = MOVE_OFFSET_SEQUENCE_1;
                    moveCommonNextArray = MOVE_NEXT_ARRAY_1;
                    moveCommonShootArray = MOVE_SHOOT_ARRAY_1;
                    break;
                case 2:
                    moveTimeSequence = MOVE_TIME_SEQUENCE_2;
                    moveSpeedSequence = MOVE_SPEED_SEQUENCE_2;
                    moveOffsetSeqence = MOVE_OFFSET_SEQUENCE_2;
                    moveCommonNextArray = MOVE_NEXT_ARRAY_2;
                    moveCommonShootArray = MOVE_SHOOT_ARRAY_2;
                    break;
            }
        }

        /// <summary>
        /// Runs the chosen move, then steps toward moveTargetPosition at moveSpeed units per
        /// second, snapping when within one tick's step; speed 0 holds position.
        /// </summary>
        private void UpdateScriptedMove()
        {
            if (moveType == 0)
                return;
            switch (moveType)
            {
                case 1:
                    moveToPlayerFront();
                    break;
                case 2:
                    moveToPlayerBack();
                    break;
                case 3:
                    moveNormal();
                    break;
            }

            Vector3 vector = moveTargetPosition - floatingObject.position;
            if (vector.magnitude < moveSpeed * Time.deltaTime)
            {
                floatingObject.position = moveTargetPosition;
            }
            else
            {
                floatingObject.position += vector.normalized * (moveSpeed * Time.deltaTime);
            }
        }

        /// <summary>
        /// Orbits 100 units around the player in the x/z plane at 180 degrees per second; the
        /// spriteIndex third-turn phase spreads three wingmen 120 degrees apart (slot 1 starts at
        /// 120 degrees).
        /// </summary>
        private void moveToPlayerFront()
        {
            float num = Time.time * 0.5f + spriteIndex * 1f / 3f;
            moveTargetPosition = playerData.__nbd4fc42a21f1f860a1030e6e() +
                                 Quaternion.Euler(0, 360 * num % 360, 0) * Vector3.right * 100f;
            moveSpeed = 300;
        }

        /// <summary>
        /// Same orbit as moveToPlayerFront but turning the other way.
        /// </summary>
        private void moveToPlayerBack()
        {
            float num = -Time.time * 0.5f + spriteIndex * 1f / 3f;
            moveTargetPosition = playerData.__nbd4fc42a21f1f860a1030e6e() +
                                 Quaternion.Euler(0, 360 * num % 360, 0) * Vector3.right * 100f;
            moveSpeed = 300;
        }

        /// <summary>
        /// Timed sequence on the clock uql minus 20. While the clock is below the current step's
        /// end time, target the player plus the step's offset, with x mirrored by this wingman's
        /// own facing. Once past it, apply the step's sprite and attack flags and advance.
        /// </summary>
        private void moveNormal()
        {
            float elapsed = playerData.apoi().uql - 20f;
            float num = moveTimeSequence[moveIndex];
            if (elapsed < num)
            {
                moveSpeed = moveSpeedSequence[moveIndex];
                moveTargetPosition = playerData.__nbd4fc42a21f1f860a1030e6e() + moveOffsetSeqence[moveIndex];
                moveTargetPosition.x = playerData.__nbd4fc42a21f1f860a1030e6e().x +
                                       moveOffsetSeqence[moveIndex].x * ((!__n1f18d650d205d71d934c3646()) ? 1 : -1);
            }
            else if (moveIndex < moveTimeSequence.Length - 1)
            {
                // Example for slot 0: passing 2.8 s ends step 5, which is in the shoot list and
                // starts an attack; passing 3.5 s ends step 6, in the next list, showing the
                // attack sprite before the 800-speed dash to offset 500.
                bool flag = false;
                for (int i = 0; i < moveCommonNextArray.Length; i++)
                {
                    if (moveCommonNextArray[i] == moveIndex)
                    {
                        flag = true;
                    }
                }

                if (flag)
                {
                    SetSprite(spriteAttackIndex);
                }
                else
                {
                    SetSprite(spriteOffIndex);
                }

                bool flag2 = false;
                for (int j = 0; j < moveCommonNextArray.Length; j++)
                {
                    if (moveCommonShootArray[j] == moveIndex)
                    {
                        flag2 = true;
                    }
                }

                if (flag2)
                {
                    shootingInterval = 0.5f;
                    bool b = minerAnimationWrapper.Play(attackAnimationName);
                    aniType = ANI_TYPE.WINGMAN_ATTACK;
                }

                // The last step is never passed, so the final target keeps being held.
                moveIndex++;
            }
        }

        /// <summary>
        /// States of the shooting state machine in the update.
        /// </summary>
        public enum ANI_TYPE
        {
            WINGMAN_IDLE,
            WINGMAN_ATTACK
        }
    }
}
