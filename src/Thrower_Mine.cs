/*
 * A thrown trap projectile that arms after a short flight once its throw ends. It then explodes on
 * contact or when its fuse runs out, and for stalker effects it homes on enemies along the way.
 * The constructor, explode and showHitTrace pick sounds and visuals from the skill name in
 * WeaponGeneralLogicV2.aapf, and they throw InvalidStateException for names they do not list.
 * doFinishAttack sets isTriggered, which gates the tick override. explode rolls the critical flag
 * and records the blast x, so getAttackData can apply distance falloff and the critical, time and
 * range bonuses to a given target.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class Thrower_Mine : BaseThrower, IAttackerV2, IRemovee
	{
        private const int QUAVAVAN_ID_898 = 537920256;
        private const float STALKER_INIT_SPEED_PROPORTION = 0.5f;
        private const float STALKER_ACCELERATE_SPEED_PROPORTION = 0.6f;
        private const float ATTACH_CHECK_TICKER = 0.25f;
        private const float TARGET_RECHECK_TICKER = 0.1f;
        private const float FLY_SPEED = 50f;
        protected float shakeStrength;
        protected float shakeDuration;
        private float minDamage;
        private float damageRadius;
        private float maxStunTime;
        private float minStunTime;
        private float fuseTime;
        /// <summary>
        /// Counts down from fuseTime after the throw. It is ignored when fuseTime is zero or less.
        /// </summary>
        private float fuseTicker;
        /// <summary>
        /// Seconds since triggering. getAttackData truncates it to whole seconds for the
        /// time-scaled damage bonus.
        /// </summary>
        protected float elapsedTime;
        private float throwAngle;
        protected bool isTriggered;
        /// <summary>
        /// Arming delay: contact checks through effect() start only after this 0.5 s countdown
        /// reaches zero.
        /// </summary>
        private float flyTimer;
        /// <summary>
        /// Mine x at detonation, used as the x origin of the knockback angle in getAttackData.
        /// </summary>
        private float explodePositionX;
        protected float critRate;
        /// <summary>
        /// Rolled once per explode and read by every later getAttackData call.
        /// </summary>
        protected bool isCritical;
        protected Flasher improveFlasher;
        protected Flasher improveFlasher2;
        /// <summary>
        /// Homing target for stalker movement. It is searched again when null or when its
        /// __ne7cf46a078fed4fafd0b5e3a check fails.
        /// </summary>
        private ICollision trackedTarget;
        private float targetRecheckTicker;
        private AudioSource stalkerBeepAudio;
        private GameObject attackBonusParticle;

        /// <summary>
        /// Stores the audio path and shake values before calling this.ctor, which receives that
        /// path. It then builds the ally-only flashers and copies the damage parameters.
        /// </summary>
        public Thrower_Mine(GameObject projectile, 
                              int projectileId, 
                              Vector3 direction, 
                              bool isPlayerControlX, 
                              Vector2 videoInfo, 
                              Vector2 createTimeInfo, 
                              Vector2 destroyTimeInfo, 
                              int activatedTimeScale, 
                              int deadTimeScale, 
                              BasicPlayer owner, 
                              float damage, 
                              float critRate, 
                              float damageRadius, 
                              float maxStunTime, 
                              float minStunTime, 
                              float minDamageRatio, 
                              int damageType, 
                              int skillIndex, 
                              float fuseTime, 
                              BasePlayerState playerState, 
                              int quavaVanId = QUAVAVAN_ID_898)
		{
            string audioAddress;
            // An unlisted skill name throws, so a new trap skill must be added here, in explode
            // and in showHitTrace.
            switch (WeaponGeneralLogicV2.aapf[skillIndex])
            {
                case "trap_1":
                case "trap_2":
                case "trap_sheep_1":
                case "trap_sheep_2":
                case "trap_sheep_3":
                case "trap_sheep_4":
                case "trap_sheep_5":
                case "trap_cnm_1":
                case "trap_cnm_2":
                case "trap_cluster_1":
                case "trap_cluster_2":
                case "trap_3":
                case "trap_4":
                case "trap_5":
                case "trap_danko_1":
                case "trap_stalker_1":
                case "trap_stalker_2":
                case "trap_stalker_3":
                case "trap_stalker_4":
                case "trap_stalker_5":
                case "trap_stalker_6":
                    audioAddress = "Audio/Sound/Player/Weapons/RPGExplode";
                    break;
                case "trap_tesla_1":
                    audioAddress = "Audio/Sound/Player/Weapons/ThrowDExplode";
                    // Only the tesla trap gets a nonzero throw angle, which doFinishAttack applies
                    // through aoqt.
                    this.throwAngle = -0.5f;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            this.shakeStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(skillIndex);
            // Shake lasts 1.5 times the skill's configured camera shake time; a 0.4 s setting
            // shakes for 0.6 s.
            this.shakeDuration = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(skillIndex);
			this.ctor(projectile, quavaVanId, projectileId, direction, isPlayerControlX, videoInfo, createTimeInfo, destroyTimeInfo, activatedTimeScale, deadTimeScale, owner, false, 0.25f, 0.6f, audioAddress, skillIndex, playerState, true);
            if (owner.IsAlly())
            {
                // Both flashers take renderers from this.thingObject and this.weaponModel, so they
                // are created after this.ctor. Each is passed 999 through aozw.
                this.improveFlasher = new Flasher(this.thingObject.GetComponentInChildren<MeshRenderer>(), new Color(1f, 1f, 1f, 0f), 0.5f, 2f, 0.5f, 2, null, 0.2f, true);
                this.improveFlasher.aozw(999);
                this.improveFlasher2 = new Flasher(this.weaponModel.__n2b4c342f5433ebe591a1da77().GetComponentInChildren<MeshRenderer>(), new Color(1f, 1f, 1f, 0f), 0.5f, 2f, 0.5f, 2, null, 0.2f, true);
                this.improveFlasher2.aozw(999);
            }
            // Target type 1 goes into this list, which is passed to the explosion's target query.
            this.targetType.Add(1);
            this.baseDamage = damage;
            this.critRate = critRate;
            // Floor of the falloff: with damage 100 and ratio 0.2, a target at or past the radius
            // takes 20.
            this.minDamage = minDamageRatio * this.baseDamage;
            this.damageRadius = damageRadius;
            this.maxStunTime = maxStunTime;
            this.minStunTime = minStunTime;
            this.fuseTime = fuseTime;
            this.isTriggered = false;
            // The first target search runs once stalkerMove has counted this 0.1 s below zero.
            this.targetRecheckTicker = 0.1f;
        }
        /// <summary>
        /// Abandon path: swaps the prepared explosion sound for the abandon sound and plays a level
        /// effect at the mine position. It ends with the same __n68aa2e2ee5dff96e3355e6c7 call that
        /// explode and showHitTrace end with.
        /// </summary>
        public override void __n7c6348f7ea8a4e831aafe688()
        {
            // The old AudioSource object is destroyed first, so this.audio refers only to the new
            // abandon sound.
            UnityEngine.Object.Destroy(this.audio.gameObject);
            this.audio = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ThrowAbandon"))).GetComponent<AudioSource>();
            this.audio.loop = false;
            MonoBasicLevel.levelManager.arns().pn(this.thing.position);
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.audio.Play();
            }
            this.__n68aa2e2ee5dff96e3355e6c7();
        }
        /// <summary>
        /// Detonation sequence. It rolls the critical flag and checks the targets in range. It then
        /// plays the skill's blast effect and shakes the camera, spawns extra blasts from weapon
        /// effect keys, plays the sound and ends the projectile.
        /// </summary>
        protected void explode()
        {
            // Recorded before any damage is computed, so every getAttackData call for this blast
            // shares the same x origin.
            this.explodePositionX = this.thing.position.x;
            if (this.weaponEffect.__n218dce40be32f613cff79013(this.critRate))
            {
                this.isCritical = true;
            }
            else
            {
                this.isCritical = false;
            }
            // Targets are limited to the types in targetType, for the side value EntityData.nvk
            // returns for the owner.
            List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvk(this.owner.IsAlly()), this.targetType.ToArray());
            // Set when any listed target is a BaseNPC. The early break below only happens on a
            // BaseNPC entry that has already set it, so breaking never loses the flag.
            bool flag = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] is BaseNPC)
                {
                    flag = true;
                }
                if (list[i] is BaseNPC)
                {
                    if (this.owner.apoh() != null)
                    {
                        // Compares this NPC with the owner's apoh() by their
                        // __nce43ee4403938454977cd110 values. The break means owner.udb() runs at
                        // most once per blast.
                        if ((list[i] as BaseNPC).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110())
                        {
                            this.owner.udb();
                            break;
                        }
                    }
                }
            }
            if (flag)
            {
                this.weaponEffect.__n79c2a5503350b435a0038d95();
            }
            // Unlike the constructor's switch, cluster traps get their own effect here through ps.
            switch (WeaponGeneralLogicV2.aapf[this.weaponIndex])
            {
                case "trap_1":
                case "trap_2":
                case "trap_sheep_1":
                case "trap_sheep_2":
                case "trap_sheep_3":
                case "trap_sheep_4":
                case "trap_sheep_5":
                case "trap_cnm_1":
                case "trap_cnm_2":
                case "trap_3":
                case "trap_4":
                case "trap_5":
                case "trap_danko_1":
                case "trap_stalker_1":
                case "trap_stalker_2":
                case "trap_stalker_3":
                case "trap_stalker_4":
                case "trap_stalker_5":
                case "trap_stalker_6":
                    MonoBasicLevel.levelManager.arns().pl(this.thing.position, false, 1, 1f);
                    break;
                case "trap_tesla_1":
                    MonoBasicLevel.levelManager.arns().po(this.thing.position);
                    break;
                case "trap_cluster_1":
                case "trap_cluster_2":
                    MonoBasicLevel.levelManager.arns().ps(this.thing.position);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
            // Each listed weapon effect key adds one extra blast; any other key is ignored.
            foreach (string key in this.weaponEffect.apne())
            {
                switch (key)
                {
                    case "cluster_bomb":
                        // Grid coordinates are the blast x and z truncated to int. The critical
                        // roll passed here is a fresh call, separate from this.isCritical.
                        MonoBasicLevel.levelManager.arnr().agvv((int)this.thing.position.x, (int)this.thing.position.z, (float)this.weaponEffect.apng(), this.weaponEffect.__necb43e37e6d9a1fe4ea61cb8(), this.weaponEffect.__n218dce40be32f613cff79013(this.critRate), this.owner);
                        break;
                    case "disaster_outbreak":
                        // Clears the critical flag rolled above, so no target of this blast gets
                        // the critical multiplier in getAttackData.
                        this.isCritical = false;
                        // The disaster radius is scaled by aqxh() of attack data built for a blank
                        // collision at the mine's own x and z.
                        MonoBasicLevel.levelManager.arnr().agvv((int)this.thing.position.x, (int)this.thing.position.z, this.disasterRadius * this.__n3b1b07a15d2ef91320f5ba77(new BlankCollision(this.__nbd4fc42a21f1f860a1030e6e().x, this.__nbd4fc42a21f1f860a1030e6e().z, 0f)).aqxh(), this.disasterValue, this.owner, 1);
                        break;
                }
            }
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.audio.Play();
            }
            this.__n68aa2e2ee5dff96e3355e6c7();
		}
        /// <summary>
        /// Arms the mine when the throw ends: applies the throw angle, sets isTriggered and the
        /// timers, and starts a looping beep for stalker or curse_bomb effects. It also shows the
        /// attack bonus particle when the owner's tsi value is positive.
        /// </summary>
        protected override void doFinishAttack()
        {
            TransformExtension.aoqt(this.thing, this.throwAngle);
            // Passes the z position, scaled by LevelConstants.agxh, to aopr.
            TransformExtension.aopr(this.thing, this.thing.position.z * LevelConstants.agxh);
            this.isTriggered = true;
            this.flyTimer = 0.5f;
            // The fuse restarts from full on each call.
            this.fuseTicker = this.fuseTime;
            this.elapsedTime = 0f;
            foreach (string key in this.weaponEffect.apne())
            {
                switch (key)
                {
                    case "stalker":
                    case "curse_bomb":
                        this.stalkerBeepAudio = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/StalkerWalk"))).GetComponent<AudioSource>();
                        this.stalkerBeepAudio.loop = true;
                        if (!AudioGeneralLogicV2.IsSoundMute())
                        {
                            this.stalkerBeepAudio.Play();
                        }
                        break;
                }
            }
            if (this.owner != null)
            {
                if (this.owner.tsi.value > 0f)
                {
                    this.showAttackBonusParticle();
                }
            }
        }
        /// <summary>
        /// Works only when triggered and not dead. It counts down the 0.5 s arming delay and then
        /// checks for contact on each call. Separately, it counts down the fuse when fuseTime is
        /// positive. Stalker movement runs after both.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            base.__n4e399d0536e9eb556ea05e7c();
            if (this.isTriggered)
            {
                if (!this.isDead)
                {
                    if (this.flyTimer > 0f)
                    {
                        this.flyTimer -= Time.deltaTime;
                    }
                    if (this.improveFlasher != null)
                    {
                        this.improveFlasher.mo();
                        this.improveFlasher2.mo();
                    }
                    // Before the arming delay ends, only the fuse can detonate the mine.
                    if (this.flyTimer <= 0f)
                    {
                        if (this.effect())
                        {
                            this.explode();
                        }
                    }
                    // A fuseTime of zero or less disables the fuse, leaving contact as the only
                    // trigger.
                    if (this.fuseTime > 0f)
                    {
                        if (this.fuseTicker > 0f)
                        {
                            this.fuseTicker -= Time.deltaTime;
                        }
                        if (this.fuseTicker <= 0f)
                        {
                            this.explode();
                        }
                    }
                    // Counted only while triggered and alive, so the time bonus measures time
                    // since the throw ended.
                    this.elapsedTime += Time.deltaTime;
                }
            }
            this.updateStalker();
        }
        /// <summary>
        /// Moves the mine once per "stalker" key while it is triggered and alive. A curse_bomb gets
        /// the beep from doFinishAttack but no movement here.
        /// </summary>
        private void updateStalker()
        {
            foreach (string key in this.weaponEffect.apne())
            {
                if (key == "stalker")
                {
                    if (this.isTriggered && !this.isDead)
                    {
                        this.stalkerMove();
                    }
                }
            }
        }
        /// <summary>
        /// Homes toward a target at 50 units per second and looks for a new target at most every
        /// 0.1 s while it has none. Without a target it drifts along x in the direction its scale
        /// faces.
        /// </summary>
        private void stalkerMove()
        {
            // Stops decrementing once negative, so the next missing-target check searches right
            // away.
            if (this.targetRecheckTicker >= 0f)
            {
                this.targetRecheckTicker = this.targetRecheckTicker - Time.deltaTime;
            }
            if (this.trackedTarget == null || !this.trackedTarget.__ne7cf46a078fed4fafd0b5e3a())
            {
                if (this.targetRecheckTicker < 0f)
                {
                    this.trackedTarget = this.findTarget();
                }
            }
            if (this.trackedTarget != null && this.trackedTarget.__ne7cf46a078fed4fafd0b5e3a())
            {
                Vector3 vector = this.__nbd4fc42a21f1f860a1030e6e();
                Vector3 vector2 = this.trackedTarget.__nbd4fc42a21f1f860a1030e6e();
                Vector3 vector3 = vector2 - vector;
                Vector3 normalized = vector3.normalized;
                // The direction is normalized, so speed does not depend on distance; a 0.02 s tick
                // moves the mine 1 unit toward the target.
                this.thing.position = normalized * 50f * Time.deltaTime + vector;
                // The sign passed to aoqi follows the x direction of travel, with localScale.y as
                // the magnitude.
                if (normalized.x < 0f)
                {
                    TransformExtension.aoqi(this.thing, -this.thing.localScale.y);
                }
                else
                {
                    TransformExtension.aoqi(this.thing, this.thing.localScale.y);
                }
            }
            else
            {
                // The sign of localScale.x picks the drift direction: negative drifts left, zero
                // or positive drifts right.
                float num = (float)((this.thing.localScale.x < 0f) ? -1 : 1);
                this.thing.position = num * Vector3.right * 50f * Time.deltaTime + this.thing.position;
            }
        }
        /// <summary>
        /// Resets the recheck timer, then searches with FindInCone from this mine, using arguments
        /// 180, 0 and 800 and the side from EntityData.nvk. The result may be null.
        /// </summary>
        private ICollision findTarget()
        {
            this.targetRecheckTicker = 0.1f;
            return CollisionManager.FindInCone((ICollision)this, 180f, 0f, 800f, EntityData.nvk(this.owner.IsAlly()));
        }
        /// <summary>
        /// Contact test: when kjs, called with argument 3, finds a collision, the mine's x is moved
        /// one unit to its own side of that collision. It then returns true, so the caller
        /// explodes.
        /// </summary>
        private bool effect()
        {
            ICollision block = CollisionManager.kjs(this, EntityData.nvk(this.owner.IsAlly()), 3);
            if (block != null)
            {
                Vector3 vector = this.thing.position;
                // A mine at x 40 with a block at 50 is set to 49; a mine at 60 is set to 51.
                if (vector.x < block.__nbd4fc42a21f1f860a1030e6e().x)
                {
                    TransformExtension.aopq(this.thing, block.__nbd4fc42a21f1f860a1030e6e().x - 1f);
                }
                else
                {
                    TransformExtension.aopq(this.thing, block.__nbd4fc42a21f1f860a1030e6e().x + 1f);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Plays the skill's blast visual, the camera shake and the sound without querying targets
        /// or spawning extra blasts. It then ends the projectile the same way explode does.
        /// </summary>
        public override void showHitTrace()
        {
            switch (WeaponGeneralLogicV2.aapf[this.weaponIndex])
            {
                case "trap_1":
                case "trap_2":
                case "trap_sheep_1":
                case "trap_sheep_2":
                case "trap_sheep_3":
                case "trap_sheep_4":
                case "trap_sheep_5":
                case "trap_cnm_1":
                case "trap_cnm_2":
                case "trap_cluster_1":
                case "trap_cluster_2":
                case "trap_3":
                case "trap_4":
                case "trap_5":
                case "trap_danko_1":
                case "trap_stalker_1":
                case "trap_stalker_2":
                case "trap_stalker_3":
                case "trap_stalker_4":
                case "trap_stalker_5":
                case "trap_stalker_6":
                    MonoBasicLevel.levelManager.arns().pl(this.thing.position, false, 1, 1f);
                    break;
                case "trap_tesla_1":
                    MonoBasicLevel.levelManager.arns().po(this.thing.position);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.audio.Play();
            }
            this.__n68aa2e2ee5dff96e3355e6c7();
        }

        public override bool __n8cbe9b40a9caad8751f0d148()
        {
            return this.isTriggered;
        }
        public override int __n452ba1ddef80246c48be7690()
        {
            return 100;
        }
        /// <summary>
        /// Blast radius truncated to int; a radius of 99.7 reports 99.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int)this.damageRadius;
        }
        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return 50;
        }
        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }
        /// <summary>
        /// Damage for one target starts with a linear falloff from baseDamage at the blast center
        /// to minDamage at damageRadius. Critical, weapon effect, elapsed-time and owner-distance
        /// multipliers follow, and stun time uses the same falloff.
        /// </summary>
        public override AttackData getAttackData(ICollision targetBlock)
        {
            Vector3 vector = targetBlock.__nbd4fc42a21f1f860a1030e6e();
            float num3 = vector.x - this.thing.position.x;
            float num5 = vector.z - this.thing.position.z;
            float num7 = Mathf.Sqrt(num3 * num3 + num5 * num5);
            // A radius of 100 and a target 40 away in the x-z plane give 0.6; anything at or
            // beyond the radius clamps to 0.
            float num9 = 1f - num7 / this.damageRadius;
            num9 = ((num9 < 0f) ? 0f : num9);
            // With baseDamage 100 and minDamage 20, a falloff of 0.6 gives 20 + 80 * 0.6 = 68.
            float num11 = (this.baseDamage - this.minDamage) * num9 + this.minDamage;
            AttackData.AttackLevel attackLevel;
            if (this.isCritical)
            {
                // The critical multiplier is 2 plus the owner's tly value, never below 1; a tly of
                // 0.5 turns 68 into 170.
                num11 *= Mathf.Max(1f, 2f + this.owner.tly.value);
                attackLevel = AttackData.AttackLevel.MEDIUM;
            }
            else
            {
                attackLevel = AttackData.AttackLevel.SLIGHT;
            }
            num11 *= this.weaponEffect.__n0b427acd4088d248408e38b3();
            if (this.owner != null && this.owner.tsi.value > 0f)
            {
                // The bonus grows by tsi for each whole second since triggering, capped at tsj. A
                // tsi of 0.1 at 2.7 s gives a factor of 1.2, unless tsj is below 0.2.
                num11 *= 1f + Mathf.Min(this.owner.tsi.value * (float)((int)this.elapsedTime), this.owner.tsj.value);
            }
            if (this.weaponEffect.tgz() > 0f)
            {
                if (this.weaponEffect.tgy() > 0f)
                {
                    Vector3 vector2 = this.owner.__nbd4fc42a21f1f860a1030e6e();
                    float num13 = vector2.x - this.thing.position.x;
                    float num15 = vector2.z - this.thing.position.z;
                    float num17 = Mathf.Sqrt(num13 * num13 + num15 * num15);
                    // Counts whole steps of tgy between owner and mine: 250 units with tgy 100 is
                    // 2 steps, and a tgz of 0.1 then multiplies by 1.2.
                    int num19 = (int)(num17 / this.weaponEffect.tgy());
                    num11 *= 1f + (float)num19 * this.weaponEffect.tgz();
                }
            }
            // Stun runs from minStunTime at the edge to maxStunTime at the center. The angle uses
            // the recorded blast x but the mine's current z.
            AttackData attackData = new AttackData(this.__n52b8ce9529783f5de541b487(), 
                num11, 
                vector.x - this.thing.position.x < 0f, 
                true, 
                this.minStunTime + (this.maxStunTime - this.minStunTime) * num9, 
                Mathf.Atan2(vector.z - this.thing.position.z, vector.x - this.explodePositionX), 
                DataLogicV2.abif(this.weaponIndex), 
                DataLogicV2.aqxq(this.weaponIndex), 
                DataLogicV2.aqxr(this.weaponIndex), 
                AttackData.AttackRange.PROJECTILE_MID, 
                AttackData.AttackMode.NORMAL, 
                attackLevel);
            return DataLogicV2.abif(attackData);
        }
        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return this.owner;
        }
        /// <summary>
        /// Removal hook that goes through the abandon path, so removed mines play the abandon sound
        /// instead of exploding.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            this.__n7c6348f7ea8a4e831aafe688();
        }
        /// <summary>
        /// Stops and destroys the looping stalker beep before base cleanup. Unity's object truth
        /// test also skips a beep object that was already destroyed.
        /// </summary>
        public override void destroy()
        {
            if (this.stalkerBeepAudio)
            {
                this.stalkerBeepAudio.Stop();
                UnityEngine.Object.Destroy(this.stalkerBeepAudio.gameObject);
                this.stalkerBeepAudio = null;
            }
            base.destroy();
        }
        /// <summary>
        /// Parents the attack bonus particle to the mine, 10 units back in local z, and passes it
        /// to agoq with 3100.
        /// </summary>
        private void showAttackBonusParticle()
        {
            this.attackBonusParticle = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/AttackUp2Particle")) as GameObject);
            this.attackBonusParticle.transform.parent = this.thing;
            this.attackBonusParticle.transform.localPosition = new Vector3(0f, 0f, -10f);
            MonoBasicLevel.levelManager.arnj().agoq(this.attackBonusParticle, 3100);
        }
	}
}
