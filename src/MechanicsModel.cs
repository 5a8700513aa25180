/*
 * Four short-lived attack objects are built on BaseDynamicObject: a blast wave and three boss
 * electric attacks (a bullet, a swirl and a thunder strike). Each one advances through Core using
 * Time.deltaTime and sets an isDone flag, which IsToBeRemove reports. The blast wave, the bullet
 * and the swirl query InteractiveManager for targets. The thunder runs the same kind of query from
 * its strike. Every class builds its damage in GetAttackData, which wraps a new AttackData in
 * DataLogicV2.FinalizeAttackData. Level borders, pause state, the main character and owners all
 * come from MonoBasicLevel.levelManager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A timed wave that does nothing for 0.1 s, then spawns its particle effect and slides along x
    /// until 0.3 s, then fades the effect, and ends after 0.5 s.
    /// </summary>
    public class BlastWave : BaseDynamicObject, IAttackerV2
    {
        /// <summary>
        /// Passed to the base constructor as this object's attack id.
        /// </summary>
        protected const int BLAST_WAVE_BASIC_ATTACK_ID = 0x20002D00;
        /// <summary>
        /// The three delays are elapsed-time thresholds checked in Core. The effect spawns after
        /// 0.1 s, is deactivated after 0.3 s, and isDone is set after 0.5 s.
        /// </summary>
        protected const float BLAST_WAVE_ACTIVATION_DELAY = 0.1f;
        protected const float BLAST_WAVE_DEACTIVATION_DELAY = 0.3f;
        protected const float BLAST_WAVE_GROWTH_DURATION = 0.5f;
        /// <summary>
        /// Starting horizontal velocity in units per second. The constructor gives it a negative
        /// sign when facing right.
        /// </summary>
        protected const float BLAST_WAVE_ROTATION_SPEED = 800f;
        /// <summary>
        /// Added to the velocity each second during the movement window, so the wave accelerates
        /// toward +x.
        /// </summary>
        protected const float BLAST_WAVE_MAX_ADJUSTABLE_ROTATION_SPEED = 1000f;
        /// <summary>
        /// The effect is placed 50 units above the root.
        /// </summary>
        protected static readonly Vector3 BLAST_WAVE_EFFECT_OFFSET = new Vector3(0f, 50f, 0f);

        protected bool isDone;
        protected float damageRatio;
        protected BasicPlayer attackerPlayer;
        protected BasePlayerState attackerState;
        protected bool faceRight;
        protected float currentTime;
        protected Flasher effectFlasher;
        /// <summary>
        /// Current horizontal velocity. It is changed and applied only between 0.1 s and 0.3 s of
        /// elapsed time.
        /// </summary>
        protected float currentStateData;
        /// <summary>
        /// Stays null until the first frame past 0.1 s. That null check is what limits the spawn,
        /// the effect registration and the nyz call to a single time.
        /// </summary>
        private GameObject _effectGo;

        public BlastWave(
            GameObject gameObject,
            BasicPlayer attackerPlayer,
            BasePlayerState attackerState,
            int x,
            int z,
            float magicRatio,
            float damageRatio,
            bool faceRight,
            int height) : base(gameObject, BLAST_WAVE_BASIC_ATTACK_ID, x, z, height, true, false)
        {
            this.isDone = false;
            this.damageRatio = damageRatio;
            this.attackerPlayer = attackerPlayer;
            this.attackerState = attackerState;
            this.faceRight = faceRight;
            // Facing right starts the wave at -800, facing left at +800. Either way the 1000/s
            // increase is added to this value afterwards.
            this.currentStateData = (faceRight ? (-BLAST_WAVE_ROTATION_SPEED) : BLAST_WAVE_ROTATION_SPEED);
            this.currentTime = 0f;
        }

        protected override void LateCore()
        {
        }

        protected override void Core()
        {
            // Once isDone is set, no timer, spawn or movement work runs again.
            if (this.IsToBeRemove())
            {
                return;
            }
            this.currentTime += Time.deltaTime;
            // The latest threshold is tested first, so each frame falls into exactly one phase.
            // Above 0.5 s the wave is done; from 0.3 to 0.5 s it fades; from 0.1 to 0.3 s it
            // spawns and then moves; at 0.1 s or less nothing happens.
            if (this.currentTime > BLAST_WAVE_GROWTH_DURATION)
            {
                isDone = true;
            }
            else if (this.currentTime > BLAST_WAVE_DEACTIVATION_DELAY)
            {
                // The flasher only exists if the effect was spawned. Deactivate is called on every
                // fading frame until the flasher reports it is done.
                if (effectFlasher != null)
                {
                    if (!effectFlasher.IsDone())
                    {
                        effectFlasher.Deactivate();
                    }
                }
            }
            else if (this.currentTime > BLAST_WAVE_ACTIVATION_DELAY)
            {
                if (this._effectGo == null)
                {
                    // The loaded asset is moved before Instantiate, so the clone is created at the
                    // root position plus the 50-unit offset.
                    GameObject original = AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/BlastWaveParticle") as GameObject;
                    original.transform.position = this._rootTransform.position + BLAST_WAVE_EFFECT_OFFSET;
                    this._effectGo = UnityEngine.Object.Instantiate(original) as GameObject;
                    // Parenting the effect to the root makes it follow the x movement applied in
                    // later frames.
                    this._effectGo.transform.parent = this._rootTransform;
                    // aoqs is given 180 when facing left and 0 when facing right.
                    TransformExtension.aoqs(
                        this._effectGo.transform, (!faceRight) ? 180 : 0);
                    effectFlasher = new Flasher(
                        this._effectGo.renderer,
                        new Color(1f, 1f, 1f, 0f),
                        0.19999999f,
                        1f,
                        0f,
                        2,
                        null,
                        0f,
                        true);
                    // The effect is registered with the level's effect manager under 3100, and its
                    // outline is then turned on.
                    MonoBasicLevel.levelManager.GetEffectManager().Register(this._effectGo, 3100);
                    MonoBasicLevel.levelManager.GetEffectManager().SetOutlineEnabled(this._effectGo, true);
                    // This runs once, at spawn time. It passes 125, 500, the camp opposing the
                    // attacker's entity and the list {1}.
                    InteractiveManager.nyz(this, 125f, 500f, EntityData.GetOpponentCamp(this.attackerPlayer.GetEntityID()), new int[]
                    {
                        1
                    });
                }
                else
                {
                    // The velocity is raised first and the movement then uses the new value. For
                    // example, facing right at dt = 1/60, the velocity goes from -800 to about
                    // -783.3, and x changes by about -13.06 that frame.
                    currentStateData += BLAST_WAVE_MAX_ADJUSTABLE_ROTATION_SPEED * Time.deltaTime;
                    TransformExtension.AddXPosition(this._rootTransform, this.currentStateData * Time.deltaTime);
                    if (effectFlasher != null)
                    {
                        // The flasher is stepped once per movement frame, so the effect flashes
                        // while the wave travels.
                        effectFlasher.FlashOnce();
                    }
                }
            }
        }

        /// <summary>
        /// The only way this object is removed is through isDone, which is set by the 0.5 s
        /// threshold in Core.
        /// </summary>
        public override bool IsToBeRemove()
        {
            return isDone;
        }

        public override bool IsFaceRight()
        {
            return faceRight;
        }

        public override IEntity GetOwner()
        {
            return attackerPlayer;
        }

        public override int GetHeight()
        {
            // A fixed height of 500, independent of the height passed to the constructor.
            return 500;
        }

        /// <summary>
        /// Power is the constructor's damageRatio. The angle argument is 0 when facing left and π
        /// when facing right. 0xc8 (200) is passed as the fifth argument.
        /// </summary>
        public AttackData GetAttackData(ICollision target)
        {
            float power = this.damageRatio;
            return DataLogicV2.FinalizeAttackData(new AttackData(
                this.GetOwner(),
                power,
                this.IsFaceRight(),
                true,
                0xc8,
                (!faceRight) ? 0f : Mathf.PI,
                AttackData.AttackFeature.AttackFeature_Default,
                AttackData.AttackType.AttackType_Direct,
                AttackData.AttackSource.AttackSource_BlastWave,
                AttackData.AttackRange.AttackRange_RightNow,
                AttackData.AttackMode.AttackMode_Default,
                AttackData.AttackLevel.AttackLevel_Normal));
        }
    }

    /// <summary>
    /// A straight bullet that travels along x, loses speed exponentially, and ends when it hits
    /// something, is hit, or has covered 2400 units in either direction.
    /// </summary>
    public class BossElectBullet : BaseDynamicObject, IAttackerV2, IImmobilizer
    {
        /// <summary>
        /// Passed to the base constructor as this bullet's attack id.
        /// </summary>
        private const int BOSS_ELET_BULLET_BASIC_ATTACK_ID = 0x20000200;

        private bool isDone;
        private float currentSpeed;
        /// <summary>
        /// Signed distance travelled so far; CheckHit compares its absolute value against 2400.
        /// </summary>
        private float currentDistance;
        private float damageRatio;
        /// <summary>
        /// Given to AttackData and returned as the IImmobilizer stiff time.
        /// </summary>
        private float stiffTime;

        public BossElectBullet(
            GameObject gameObject,
            int x,
            int z,
            int height,
            float speed,
            float damageRatio,
            float stiffTime) : base(gameObject, BOSS_ELET_BULLET_BASIC_ATTACK_ID, x, z, height, true, false)
        {
            this.currentSpeed = speed;
            this.damageRatio = damageRatio;
            this.isDone = false;
            this.currentDistance = 0f;
            this.stiffTime = stiffTime;
            // The sign of speed sets the travel direction. A positive speed flips the facing by
            // passing the negated local z scale to FaceRight.
            if (speed > 0f)
            {
                TransformExtension.FaceRight(this._rootTransform, -this._rootTransform.localScale.z);
            }
        }

        protected override void LateCore()
        {
        }

        protected override void Core()
        {
            // Distance and position both advance by the same speed × dt before the speed decays.
            this.currentDistance += this.currentSpeed * Time.deltaTime;
            TransformExtension.AddXPosition(this._rootTransform,
                this.currentSpeed * Time.deltaTime);
            float spTime = 1f - 0.5f * Time.deltaTime;
            if (spTime < 0f)
            {
                spTime = 0f;
            }
            else if (spTime > 1f)
            {
                spTime = 1f;
            }
            // Speed is multiplied by (1 - 0.5·dt) every frame. At dt = 1/60 the factor is about
            // 0.9917, so after one second about 61% of the speed remains. The total distance
            // therefore approaches roughly twice the starting speed. Only bullets starting above
            // about 1200 can reach 2400 before a hit ends them.
            this.currentSpeed *= 1f - 0.5f * Time.deltaTime;
            if (this.currentSpeed > 0f && this.currentSpeed < 0f)
            {
                this.currentSpeed = 0f;
            }
            else if (this.currentSpeed < 0f && this.currentSpeed > -0f)
            {
                this.currentSpeed = -0f;
            }
            // The hit check runs after the move, so a collision is tested at the new position.
            this.CheckHit();
        }

        private void CheckHit()
        {
            // Queries collisions with the NPC attack types and the list {1, 4}. Any non-null
            // result ends the bullet.
            ICollision hitedEntity = InteractiveManager.nyw(
                this, EntityData.NpcAttackTypes, new int[]
                {
                    1,
                    4
                });
            if (hitedEntity != null || Mathf.Abs(this.currentDistance) >= 2400f)
            {
                this.Done();
            }
        }

        public void Done()
        {
            // Only sets the flag. Removal happens later, when IsToBeRemove is read.
            this.isDone = true;
        }

        public override bool IsToBeRemove()
        {
            return this.isDone;
        }

        public override void NotifyQuest()
        {
            base.NotifyQuest();
        }

        /// <summary>
        /// Being hit also ends the bullet.
        /// </summary>
        public override void OnHit()
        {
            this.Done();
        }

        public override int GetHeight()
        {
            // A fixed 72-unit height.
            return 36 * 2;
        }

        public override int GetWidth()
        {
            return (int)(0.4f * 2f);
        }

        /// <summary>
        /// Atan2 with a zero y argument gives 0 when the target is at or to the right of the bullet
        /// and π when it is to the left. The stored stiffTime is passed as the fifth argument.
        /// </summary>
        public AttackData GetAttackData(ICollision target)
        {
            Vector3 vecTargetPos = target.GetPosition();
            return DataLogicV2.FinalizeAttackData(new AttackData(
                this.GetOwner(),
                this.damageRatio,
                this.IsFaceRight(),
                true,
                this.stiffTime,
                Mathf.Atan2(0f, vecTargetPos.x - this._rootTransform.position.x),
                AttackData.AttackFeature.AttackFeature_Water,
                AttackData.AttackType.AttackType_Magic,
                AttackData.AttackSource.AttackSource_BossElectBullet,
                AttackData.AttackRange.AttackRange_RightNow,
                AttackData.AttackMode.AttackMode_Default,
                AttackData.AttackLevel.AttackLevel_Normal));
        }

        /// <summary>
        /// Returns the constructor's stiff time. The delay is always zero and CanStiff accepts any
        /// value.
        /// </summary>
        public float GetStiffTime()
        {
            return this.stiffTime;
        }

        public float GetStiffDelay()
        {
            return 0f;
        }

        public bool CanStiff(float value)
        {
            return true;
        }

        // IImmobilizer under the names above: the stiff time, its delay and the stiff check.
        public float __nf54b6bd467e5893e66a69e5e() => GetStiffTime();
        public float __n3e6b344042971bc7334681df() => GetStiffDelay();
        public bool __nd68f7bf845d67f3870c38017(float value) => CanStiff(value);

        /// <summary>
        /// The owner is whatever entity the entity manager holds under this object's id.
        /// </summary>
        public override IEntity GetOwner()
        {
            return MonoBasicLevel.levelManager.GetEntityManager().GetEntity(this.id);
        }
    }

    /// <summary>
    /// A boss swirl that lives for the level's NPC_80 activate time. It weaves across the level's
    /// depth on a sine path while drifting along x and bouncing off the left and right borders. It
    /// also loops part of its animation and plays a looping sound that fades over its final 0.5 s.
    /// </summary>
    public class BossElectSwirl : BaseDynamicObject, IAttackerV2, IImmobilizer
    {
        private const int BOSS_ELET_SWIRL_BASIC_ATTACK_ID = 0x20000300;
        /// <summary>
        /// Phase speed in radians per second, equal to π/6, so one full z oscillation takes 12 s.
        /// </summary>
        private const float ANGULAR_SPEED = 0.5235988f;
        /// <summary>
        /// Horizontal drift in units per second. Its sign is chosen toward the target and reversed
        /// at the level borders.
        /// </summary>
        private const float HORIZONTAL_SPEED = 100f;
        private string clipName = "BossSwirlEffect";
        /// <summary>
        /// LateCore replays the clip between these two times, so the part before 0.283 s plays only
        /// once.
        /// </summary>
        private float loopStartTime = 0.283f;
        private float loopEndTime = 1.317f;

        private bool isDone;
        /// <summary>
        /// Remaining lifetime in seconds. Reaching 0 ends the swirl, and values below 0.5 scale the
        /// sound volume.
        /// </summary>
        private float itemActiveTime;
        private float birthTime;
        /// <summary>
        /// The target is fixed to the main character at construction.
        /// </summary>
        private IAttackeeV2 target;
        private float currentSpeedX;
        private float currentSpeedZ;
        private float verticalCurvePeakX;
        /// <summary>
        /// True until the first path update. That update consumes the flag to set up directions and
        /// curve bounds, and later calls only advance the path.
        /// </summary>
        private bool angleSpeed;
        private float height;
        /// <summary>
        /// Countdown that starts the end flash. It begins at lifetime minus 0.5, so the flash
        /// starts when half a second is left.
        /// </summary>
        private float verticalHeight;
        /// <summary>
        /// Cooldown before the next collision query. It is set to 0.5 s after any frame that finds
        /// a collision.
        /// </summary>
        private float hitInterval;
        private float power;
        private float stiffTime;
        protected AudioSource _audioSource;
        protected Flasher flasher;
        /// <summary>
        /// Where Move heads this frame. It is written each frame by the path update or through
        /// SetDesirePosition.
        /// </summary>
        private Vector3 desirePos;
        /// <summary>
        /// The speed Move uses toward desirePos, in units per second.
        /// </summary>
        private float desireVelocityY;
        private float xDirection;
        private float zDirection;
        /// <summary>
        /// The backward and forward z bounds, captured on the first swirl update. The sine path
        /// spans between them.
        /// </summary>
        private float curvePos1;
        private float curvePos2;
        /// <summary>
        /// The current sine phase. It is advanced by cicleAngle each second.
        /// </summary>
        private float previousEuler;
        private float cicleAngle;

        public BossElectSwirl(
            GameObject gameObject,
            int x,
            int z,
            int height,
            float power,
            float velocity,
            float stiffTime) : base(gameObject, BOSS_ELET_SWIRL_BASIC_ATTACK_ID, x, z, height, true, false)
        {
            this.isDone = false;
            this.target = MonoBasicLevel.levelManager.GetMainChar();
            this.currentSpeedX = 0f;
            this.currentSpeedZ = 0f;
            this.power = power;
            this.hitInterval = 0f;
            // The velocity argument is stored in birthTime and read only by GetAttackData.
            this.birthTime = velocity;
            this.stiffTime = stiffTime;
            this.itemActiveTime = NPC_80_Data.GetActivateTime(MonoBasicLevel.levelManager.GetLevelId());
            // With an activate time of 6, the height and the lifetime are both 6, and the flash
            // countdown starts at 5.5.
            this.height = this.itemActiveTime;
            this.verticalHeight = this.height - 0.5f;
            this.flasher = new Flasher(
                ((Component)this._rootTransform.Find("BossSwirlEffect_Skin"))
                    .GetComponent<SkinnedMeshRenderer>(), NPC_80_Data.SwirlFlashColor,
                0.5f,
                1f,
                0f,
                2,
                null,
                0f,
                true);
            // The clip starts immediately. LateCore then keeps it cycling inside the loop window.
            bool isPlay = this._animation.Play(this.clipName);
            this.angleSpeed = true;
            // Each swirl creates its own looping audio object. RemoveEntity stops and destroys it.
            this._audioSource = (UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPCEffect/BossElectSwirl")) as GameObject).GetComponent<AudioSource>();
            this._audioSource.loop = true;
            // The sound starts only if no ability is running at construction.
            if (!AudioGeneralLogicV2.IsAbilityRunning())
            {
                this._audioSource.Play();
            }
        }

        protected override void LateCore()
        {
            // Checked after Core. Once the clip passes 1.317 s it jumps back to 0.283 s.
            if (this._animation[this.clipName].time > this.loopEndTime)
            {
                this._animation[this.clipName].time = this.loopStartTime;
            }
        }

        protected override void Core()
        {
            // While the level is paused, the animation speed is set to 0 and a playing sound is
            // paused.
            if (MonoBasicLevel.levelManager.IsLevelPause())
            {
                this._animation[this.clipName].speed = 0f;
                if (this._audioSource.isPlaying)
                {
                    this._audioSource.Pause();
                }
            }
            else
            {
                this._animation[this.clipName].speed = 1f;
                // Resuming requires a nonzero playback time, meaning the source had already
                // started and been paused. It is also skipped while an ability is running.
                if (this._audioSource.time != 0f)
                {
                    if (!AudioGeneralLogicV2.IsAbilityRunning())
                    {
                        if (!this._audioSource.isPlaying)
                        {
                            this._audioSource.Play();
                        }
                    }
                }
            }
            // Over the final half second the volume falls linearly; for example, 0.25 s left gives
            // volume 0.5.
            if (this.itemActiveTime < 0.5f)
            {
                if (this._audioSource.isPlaying)
                {
                    this._audioSource.volume = this.itemActiveTime / 0.5f;
                }
            }
            // The countdown stops once the lifetime is negative. Reaching 0 or below sets isDone,
            // and no path, move or hit work runs that frame.
            if (this.itemActiveTime >= 0f)
            {
                this.itemActiveTime -= Time.deltaTime;
            }
            if (this.itemActiveTime <= 0f)
            {
                this.isDone = true;
            }
            else
            {
                // The inner check fires only on the frame the countdown first drops below zero.
                // That frame activates the flasher once, unless it is already done.
                if (this.verticalHeight >= 0f)
                {
                    this.verticalHeight -= Time.deltaTime;
                    if (this.verticalHeight < 0f)
                    {
                        if (!this.flasher.IsDone())
                        {
                            this.flasher.Activate(1);
                        }
                    }
                }
                // Each live frame runs in this order: flash step, new desired position, move
                // toward it, then a collision check at the new position.
                this.flasher.FlashOnce();
                this.UpdateDesirePosition();
                this.Move();
                this.CheckHit();
            }
        }

        /// <summary>
        /// Only the swirl path is used here; UpdateChasePath is not called from Core.
        /// </summary>
        public void UpdateDesirePosition()
        {
            this.UpdateSwirlPath();
        }

        /// <summary>
        /// On its first call this picks ±1 on x and z toward the target, then consumes the
        /// angleSpeed flag it shares with UpdateSwirlPath. Each call then aims one unit diagonally
        /// ahead at a fixed 150 units per second.
        /// </summary>
        public void UpdateChasePath()
        {
            if (this.angleSpeed)
            {
                Vector3 targetPosition = this.target.GetPosition();
                Vector3 currentPosition = this._rootTransform.position;
                this.xDirection = 1f;
                this.zDirection = 1f;
                if (targetPosition.x < currentPosition.x)
                {
                    this.xDirection = -1f;
                }
                if (targetPosition.z < currentPosition.z)
                {
                    this.zDirection = -1f;
                }
                this.angleSpeed = false;
            }
            Vector3 from = this._rootTransform.position;
            from.x += this.xDirection;
            from.z += this.zDirection;
            this.desirePos = from;
            this.desireVelocityY = 150f;
        }

        /// <summary>
        /// On the first call this only sets up the phase, the phase direction and the drift sign,
        /// and leaves desirePos unchanged. Later calls produce the next point on the path.
        /// </summary>
        public void UpdateSwirlPath()
        {
            Vector3 targetPosi = this._rootTransform.position;
            Vector3 targetPosi2 = this.target.GetPosition();
            float currentZ = targetPosi.z;
            float checPointZ;
            float minPoint = MonoBasicLevel.levelManager.GetLeftBorderX();
            float maxPoint = MonoBasicLevel.levelManager.GetRightBorderX();
            if (this.angleSpeed)
            {
                this.curvePos1 = MonoBasicLevel.levelManager.GetBackwardZ();
                this.curvePos2 = MonoBasicLevel.levelManager.GetForwardZ();
                // Maps the current z into the range -1 to 1 across the backward-to-forward span,
                // and asin turns that into the starting phase. For example, with bounds 0 and 400
                // and z = 300, the value is 0.5 and the phase is π/6.
                checPointZ = (currentZ - (this.curvePos2 + this.curvePos1) / 2f) /
                             (this.curvePos2 - this.curvePos1) * 2f;
                checPointZ = Mathf.Clamp(checPointZ, -1f, 1f);
                this.previousEuler = Mathf.Asin(checPointZ);
                this.cicleAngle = ANGULAR_SPEED;
                // The phase runs negative when the target is nearer the backward side than the
                // swirl, so z first moves toward it. The x drift sign is likewise chosen toward
                // the target.
                if (targetPosi2.z < targetPosi.z)
                {
                    this.cicleAngle = -this.cicleAngle;
                }
                this.verticalCurvePeakX = HORIZONTAL_SPEED;
                if (targetPosi2.x < targetPosi.x)
                {
                    this.verticalCurvePeakX = -this.verticalCurvePeakX;
                }
                this.angleSpeed = false;
            }
            else
            {
                this.previousEuler += this.cicleAngle * Time.deltaTime;
                float changeX = this.verticalCurvePeakX * Time.deltaTime;
                checPointZ = Mathf.Sin(this.previousEuler);
                Vector3 checkPoint = targetPosi;
                // Converts sin(phase) back to a z between the two bounds. Phase π/2 gives the
                // forward bound and -π/2 gives the backward bound.
                checkPoint.z = checPointZ * (this.curvePos2 - this.curvePos1) / 2f +
                               (this.curvePos2 + this.curvePos1) / 2f;
                checkPoint.x = targetPosi.x + changeX;
                this.desirePos = checkPoint;
                // The speed needed to reach the checkpoint in exactly one frame. For example, a
                // 2-unit step at dt = 1/60 gives 120.
                float newBirthTime = LDUtils.GetDistance(checkPoint, targetPosi) / Time.deltaTime;
                this.desireVelocityY = newBirthTime;
                if (newBirthTime > 800d)
                {
                    newBirthTime = 800f;
                    global::SuperDebug.Log(9, "Swirl Speed OVER RANGE!");
                }
                // Once the checkpoint passes the left or right border, the drift direction is
                // reversed for the following frames.
                if (checkPoint.x < minPoint || checkPoint.x > maxPoint)
                {
                    this.verticalCurvePeakX = -this.verticalCurvePeakX;
                }
            }
        }

        /// <summary>
        /// Builds a velocity of magnitude desireVelocityY pointing at desirePos. Each axis step is
        /// cut to the remaining distance so the swirl does not overshoot.
        /// </summary>
        private void Move()
        {
            float distanceX = this.desirePos.x - this._rootTransform.position.x;
            float distanceZ = this.desirePos.z - this._rootTransform.position.z;
            float totalDistance = Mathf.Sqrt(distanceX * distanceX + distanceZ * distanceZ);
            this.currentSpeedX = distanceX * this.desireVelocityY / totalDistance;
            this.currentSpeedZ = distanceZ * this.desireVelocityY / totalDistance;
            float maxMoveX = this.currentSpeedX * Time.deltaTime;
            float maxMoveZ = this.currentSpeedZ * Time.deltaTime;
            // Flips facing when the x movement and the sign of localScale.x match. The sign of the
            // z scale passed to FaceRight decides the new side.
            if (distanceX > 0f && this._rootTransform.localScale.x > 0f)
            {
                TransformExtension.FaceRight(
                    this._rootTransform, -this._rootTransform.localScale.z);
            }
            else if (distanceX < 0f && this._rootTransform.localScale.x < 0f)
            {
                TransformExtension.FaceRight(
                    this._rootTransform, this._rootTransform.localScale.z);
            }
            if (Mathf.Abs(maxMoveX) > Mathf.Abs(distanceX))
            {
                maxMoveX = distanceX;
            }
            if (Mathf.Abs(maxMoveZ) > Mathf.Abs(distanceZ))
            {
                maxMoveZ = distanceZ;
            }
            // y is not kept separately. It is recomputed each move as the new z times
            // LevelConstants.LEVEL_Z_SCALE.
            this._rootTransform.position = new Vector3(
                this._rootTransform.position.x + maxMoveX,
                (this._rootTransform.position.z + maxMoveZ) * LevelConstants.LEVEL_Z_SCALE,
                this._rootTransform.position.z + maxMoveZ);
            Vector3 currentPosition = this._rootTransform.position;
            // After moving, z is clamped to the level's forward and backward limits.
            if (currentPosition.z > MonoBasicLevel.levelManager.GetForwardZ())
            {
                TransformExtension.SetZPosition(
                    this._rootTransform, MonoBasicLevel.levelManager.GetForwardZ());
            }
            else if (this._rootTransform.position.z < MonoBasicLevel.levelManager.GetBackwardZ())
            {
                TransformExtension.SetZPosition(
                    this._rootTransform, MonoBasicLevel.levelManager.GetBackwardZ());
            }
        }

        private void CheckHit()
        {
            // While the cooldown is running no collision query is made, so a target found once is
            // not queried again for 0.5 s.
            if (this.hitInterval >= 0d)
            {
                this.hitInterval -= Time.deltaTime;
            }
            if (hitInterval <= 0f)
            {
                List<ICollision> hitedEntity = InteractiveManager.GetCollisions(
                    this, EntityData.NpcAttackTypes, new int[]
                    {
                        1,
                        4
                    });
                if (hitedEntity.Count > 0)
                {
                    this.hitInterval = 0.5f;
                }
            }
        }

        /// <summary>
        /// Cuts the remaining life to half a second. On the next Core, the flash countdown drops
        /// below zero and activates the flasher, and the volume fade begins.
        /// </summary>
        public void StartVanish()
        {
            this.verticalHeight = 0f;
            this.itemActiveTime = 0.5f;
        }

        public void Done()
        {
            this.isDone = true;
        }

        public override bool IsToBeRemove()
        {
            return this.isDone;
        }

        public override void NotifyQuest()
        {
            base.NotifyQuest();
        }

        public override void OnHit()
        {
            this.Done();
        }

        public override Vector3 GetPosition()
        {
            return this._rootTransform.position;
        }

        /// <summary>
        /// Values set here last only until the next Core, where UpdateSwirlPath overwrites
        /// desirePos and the speed.
        /// </summary>
        public void SetDesirePosition(Vector3 v)
        {
            this.desirePos = v;
        }

        public void SetDesireVelocity(float spm)
        {
            this.desireVelocityY = spm;
        }

        public IAttackeeV2 GetTarget()
        {
            return this.target;
        }

        /// <summary>
        /// Asks the NPC_80 stored under this id, if there is one, to drop this swirl. It then stops
        /// and destroys the sound object before the base removal runs.
        /// </summary>
        public override void RemoveEntity()
        {
            NPC_80 entity = MonoBasicLevel.levelManager.GetEntityManager()
                .GetEntity(this.id) as NPC_80;
            if (entity != null)
            {
                entity.RemoveSwirl(this);
            }
            if (this._audioSource != null)
            {
                this._audioSource.Stop();
                UnityEngine.Object.Destroy(this._audioSource.gameObject);
            }
            base.RemoveEntity();
        }

        public override int GetHeight()
        {
            // Reports the constructor's stiffTime argument, truncated to an int.
            return (int)this.stiffTime;
        }

        public override int GetWidth()
        {
            return 1;
        }

        /// <summary>
        /// The facing flag is true when the target is to the left. The angle is measured in the x–z
        /// plane; for example, a target 100 units to the left at the same z gives π. The stored
        /// velocity argument is passed as the fifth argument.
        /// </summary>
        public AttackData GetAttackData(ICollision target)
        {
            Vector3 vecTargetPos = target.GetPosition();
            return DataLogicV2.FinalizeAttackData(new AttackData(
                this.GetOwner(),
                this.power,
                target.GetPosition().x - this._rootTransform.position.x < 0f,
                true,
                this.birthTime,
                Mathf.Atan2(vecTargetPos.z - this._rootTransform.position.z,
                    vecTargetPos.x - this._rootTransform.position.x),
                AttackData.AttackFeature.AttackFeature_Water,
                AttackData.AttackType.AttackType_Magic,
                AttackData.AttackSource.AttackSource_BossElectBullet,
                AttackData.AttackRange.AttackRange_RightNow,
                AttackData.AttackMode.AttackMode_Default,
                AttackData.AttackLevel.AttackLevel_Normal));
        }

        /// <summary>
        /// A fixed 0.4 s stiff time with no delay, whatever the constructor received.
        /// </summary>
        public float GetStiffTime()
        {
            return 0.4f;
        }

        public float GetStiffDelay()
        {
            return 0f;
        }

        public bool CanStiff(float value)
        {
            return true;
        }

        // IImmobilizer under the names above: the stiff time, its delay and the stiff check.
        public float __nf54b6bd467e5893e66a69e5e() => GetStiffTime();
        public float __n3e6b344042971bc7334681df() => GetStiffDelay();
        public bool __nd68f7bf845d67f3870c38017(float value) => CanStiff(value);

        public override IEntity GetOwner()
        {
            return MonoBasicLevel.levelManager.GetEntityManager().GetEntity(this.id);
        }
    }

    /// <summary>
    /// A timed boss strike whose animation is stretched to 4 s. At 2 s it runs the strike (the
    /// target query, a camera shake and a one-shot sound), at 3 s it starts its two flashers, and
    /// at 4 s it is done.
    /// </summary>
    public class BossElectThunder : BaseDynamicObject, IAttackerV2, IImmobilizer
    {
        private const int BOSS_ELET_THULDER_BASIC_ATTACK_ID = 0x20000400;

        private bool isDone;
        /// <summary>
        /// The four timers count down from the values the constructor sets: end, strike, flash
        /// start, and the animation length to fit.
        /// </summary>
        protected float particleLifeTime;
        protected float waitTillParticlePlay;
        protected float flashDuration;
        protected float thunderParticlePlayTime;
        protected AudioSource _audioSource;
        protected Flasher flasher;
        protected Flasher flasher2;
        /// <summary>
        /// Passed to the camera shake as its two arguments when the strike runs.
        /// </summary>
        protected float damageRatio = 0.2f;
        protected float stiffTime = 3f;
        /// <summary>
        /// Power, the constructor's radius argument and its stiffTime argument are stored here.
        /// They are read by GetAttackData and GetHeight.
        /// </summary>
        private float power;
        private float stiffTime2;
        private float height;

        public BossElectThunder(
            GameObject gameObject,
            int x,
            int z,
            int height,
            float power,
            float radius,
            float stiffTime) : base(gameObject, BOSS_ELET_THULDER_BASIC_ATTACK_ID, x, z, height, true, false)
        {
            this.isDone = false;
            this.power = power;
            this.stiffTime2 = radius;
            this.height = stiffTime;
            this.waitTillParticlePlay = 2f;
            this.particleLifeTime = 4f;
            this.flashDuration = 3f;
            this.thunderParticlePlayTime = 4f;
            // Each thunder creates its own non-looping sound object. RemoveEntity destroys it once
            // the clip's length has passed.
            this._audioSource = (UnityEngine.Object.Instantiate(
                AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPCEffect/ElectThunder")) as GameObject).GetComponent<AudioSource>();
            this._audioSource.loop = false;
            ((Renderer)((Component)((Component)this._rootTransform.Find("LightSplashGround")).transform)
                    .GetComponent<MeshRenderer>())
                .material.shader =
                Shader
                    .Find(
                        "lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            ((Renderer)((Component)((Component)this._rootTransform.Find("LightGround")).transform)
                    .GetComponent<MeshRenderer>())
                .material.shader =
                Shader
                    .Find(
                        "lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            ((Renderer)((Component)((Component)this._rootTransform.Find("AshGround")).transform)
                    .GetComponent<MeshRenderer>())
                .material.shader =
                Shader
                    .Find(
                        "lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            // The speed is the clip length divided by 4 s, so the clip spans the strike's whole
            // life; a 2 s clip plays at 0.5.
            this._animation["BossThunderAni"].speed =
                this._animation["BossThunderAni"].length / this.thunderParticlePlayTime;
            bool isPlay = this._animation.Play("BossThunderAni");
            this.flasher = new Flasher(
                ((Component)this._rootTransform.Find("BossThunderSkin")).GetComponent<SkinnedMeshRenderer>(),
                NPC_80_Data.ThunderFlashColor,
                0.5f,
                1f,
                0f,
                2,
                null,
                0f,
                true);
            // The second flasher drives the ash ground mesh with its own colour, and it is stepped
            // alongside the skin flasher.
            this.flasher2 = new Flasher(
                ((Component)this._rootTransform.Find("AshGround")).GetComponent<MeshRenderer>(),
                NPC_80_Data.AshFlashColor,
                0.5f,
                1f,
                0f,
                2,
                null,
                0f,
                true);
        }

        protected override void LateCore()
        {
        }

        protected override void Core()
        {
            // A pause sets the speed to 0. Every unpaused frame reapplies the scaled speed.
            if (MonoBasicLevel.levelManager.IsLevelPause())
            {
                this._animation["BossThunderAni"].speed = 0f;
            }
            else
            {
                this._animation["BossThunderAni"].speed =
                    this._animation["BossThunderAni"].length / this.thunderParticlePlayTime;
            }
            // Reaching 0 sets isDone and returns at once, so no strike or flash is started on the
            // final frame.
            if (this.particleLifeTime >= 0d)
            {
                this.particleLifeTime -= Time.deltaTime;
            }
            if (this.particleLifeTime <= 0d)
            {
                this.isDone = true;
                return;
            }
            // The strike runs only on the frame the wait first drops below zero, at about 2 s.
            if (this.waitTillParticlePlay >= 0d)
            {
                this.waitTillParticlePlay -= Time.deltaTime;
                if (waitTillParticlePlay < 0)
                {
                    this.PlayParticle();
                }
            }
            // At about 3 s both flashers are activated together, unless the skin flasher is
            // already done.
            if (this.flashDuration >= 0d)
            {
                this.flashDuration -= Time.deltaTime;
                if (this.flashDuration < 0 && !this.flasher.IsDone())
                {
                    this.flasher.Activate(1);
                    this.flasher2.Activate(1);
                }
            }
            // Both flashers are stepped on every frame before the end.
            flasher.FlashOnce();
            flasher2.FlashOnce();
        }

        /// <summary>
        /// Virtual, so a subclass can change what the strike does. Here it queries collisions with
        /// the NPC attack types and the list {1, 4}.
        /// </summary>
        protected virtual void DoAttack()
        {
            List<ICollision> targets = InteractiveManager.GetCollisions(
                this, EntityData.NpcAttackTypes, new int[]
                {
                    1,
                    4
                });
        }

        /// <summary>
        /// The target query runs first, then the camera shake. The sound plays only if no ability
        /// is running and it is not already playing.
        /// </summary>
        protected void PlayParticle()
        {
            this.DoAttack();
            MonoBasicLevel.levelManager.GetCameraManager().Shake(
                this.damageRatio, this.stiffTime);
            if (!AudioGeneralLogicV2.IsAbilityRunning() && !this._audioSource.isPlaying)
            {
                this._audioSource.Play();
            }
        }

        public void Done()
        {
            this.isDone = true;
        }

        public override bool IsToBeRemove()
        {
            return this.isDone;
        }

        public override void NotifyQuest()
        {
            base.NotifyQuest();
        }

        public override void OnHit()
        {
            this.Done();
        }

        /// <summary>
        /// The destroy is delayed by the clip length, so a strike sound that has started keeps its
        /// object at least that long.
        /// </summary>
        public override void RemoveEntity()
        {
            UnityEngine.Object.Destroy(this._audioSource.gameObject, this._audioSource.clip.length);
            base.RemoveEntity();
        }

        public override int GetHeight()
        {
            // Reports the constructor's stiffTime argument, truncated to an int.
            return (int)this.height;
        }

        public override int GetWidth()
        {
            return 1;
        }

        /// <summary>
        /// Built like the swirl's attack: the facing flag is true when the target is to the left
        /// and the angle is in the x–z plane. The constructor's radius argument is passed as the
        /// fifth argument.
        /// </summary>
        public AttackData GetAttackData(ICollision target)
        {
            Vector3 vecTargetPos = target.GetPosition();
            return DataLogicV2.FinalizeAttackData(new AttackData(
                this.GetOwner(),
                this.power,
                target.GetPosition().x - this._rootTransform.position.x < 0f,
                true,
                this.stiffTime2,
                Mathf.Atan2(vecTargetPos.z - this._rootTransform.position.z,
                    vecTargetPos.x - this._rootTransform.position.x),
                AttackData.AttackFeature.AttackFeature_Water,
                AttackData.AttackType.AttackType_Magic,
                AttackData.AttackSource.AttackSource_BossElectBullet,
                AttackData.AttackRange.AttackRange_RightNow,
                AttackData.AttackMode.AttackMode_Default,
                AttackData.AttackLevel.AttackLevel_Normal));
        }

        /// <summary>
        /// A fixed 0.4 s stiff time with no delay.
        /// </summary>
        public float GetStiffTime()
        {
            return 0.4f;
        }

        public float GetStiffDelay()
        {
            return 0f;
        }

        public bool CanStiff(float value)
        {
            return true;
        }

        // IImmobilizer under the names above: the stiff time, its delay and the stiff check.
        public float __nf54b6bd467e5893e66a69e5e() => GetStiffTime();
        public float __n3e6b344042971bc7334681df() => GetStiffDelay();
        public bool __nd68f7bf845d67f3870c38017(float value) => CanStiff(value);

        public override IEntity GetOwner()
        {
            return MonoBasicLevel.levelManager.GetEntityManager().GetEntity(this.id);
        }

        /// <summary>
        /// Sets the volume of this strike's own sound object.
        /// </summary>
        public void SetSoundVolume(float v)
        {
            this._audioSource.volume = v;
        }
    }
}
