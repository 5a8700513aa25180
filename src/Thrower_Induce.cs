/*
 * Runs one thrown device from throw to removal. doFinishAttack switches it into its 3D phase and
 * starts a looping sound. From then on the per-frame override counts a delay down and watches a
 * break charge, and either one calls explodeThrower. Hits taken through calculateDamage fill that
 * charge. The explosion queries collisions and builds per-target damage in getAttackData, scaled
 * by distance. _statusLayer is shared state: explodeCollisionDetector, calculateDamage and
 * statusTransition_Stick_3 set it, and the range method reads it. explodeThrower, Vanish,
 * removeWithThrowSound and the abandon override each stop the loop source if it exists before
 * ending with onAtkEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class Thrower_Induce : BaseThrower, IAttackerList, IAttackeeV2, IAttackerV2, IAttractiver, IRemovee
    {
        /// <summary>
        /// The base constructor receives this same value as a literal.
        /// </summary>
        private const int MASK_COLLISION_THROWER = 537919744;
        private const float POS_Y_BIAS_3D = -0.5f;
        private const string SMOKE_PARTICLE_PREFAB_PATH = "Effect/PureParticle/SmokeParticle";
        protected const float BP_FLASH_THRESHOLD = 4f;
        /// <summary>
        /// The base constructor receives this same 0.8 as a literal.
        /// </summary>
        protected const float THROW_TIME = 0.8f;
        protected const float BODY_FLASH_STRENGTH_1 = 0.04f;
        protected const float BODY_FLASH_STRENGTH_2 = 0.04f;
        protected const float BODY_FLASH_STRENGTH_3 = 0.04f;
        /// <summary>
        /// STATUS_IDLE and STATUS_STICK share the value 1, so the range switch treats them as one
        /// case.
        /// </summary>
        protected const int STATUS_IDLE = 1;
        public const int STATUS_STICK = 1;
        public const int STATUS_THROWN = 2;
        public const int STATUS_EXPLODE = 3;

        /// <summary>
        /// Scaled by 2 after construction, which gives (2, 0.156, 0.33, 2). The flash can therefore
        /// push red and alpha above 1.
        /// </summary>
        protected static readonly Color _bodyFlashColor = new Color(1f, 0.078f, 0.165f, 1f) * 2f;

        protected float _explodeEffectStrength;
        protected float _explodeEffectTime;

        private bool _brain_is3D;
        private float _brain_delayExplode;
        private float _brain_chargeTimer;
        private XPer _brain_breakChargeCurrent;
        private float _brain_attractRange;
        private GameObject _brain_chargingEffect;

        protected AudioSource _audioThrowLoopSource;
        protected Flasher _body_flasher;

        protected int _statusLayer;

        public Thrower_Induce(
                GameObject prefab,
                int id,
                Vector3 ownerPos,
                bool isLeftBackhand,
                Vector2 throwDirection,
                Vector2 powerRange0,
                Vector2 rotateSpeedRange0,
                int forward,
                int attackLayer,
                BasicPlayer owner,
                int breakChargeMax,
                float decayStopDelay,
                float breakChargingDecayDelay,
                int throwerId,
                float attractPlayerRange,
                int weaponType,
                BasePlayerState fromState)
                : base(prefab, 537919744, id, ownerPos, isLeftBackhand, throwDirection, powerRange0, rotateSpeedRange0,
                        forward, attackLayer, owner, false, -1f, 0.8f, "Audio/Sound/Player/Weapons/ThrowAExplode",
                        weaponType, fromState, false)
        {
            this._explodeEffectStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(weaponType);
            // The shake lasts 1.5 times the weapon's skill shake time. For example, a 0.4 s
            // setting gives 0.6 s.
            this._explodeEffectTime = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(weaponType);
            this._brain_is3D = false;
            this._brain_breakChargeCurrent = new XPer(breakChargeMax, true, null);
            // The constructor's decayStopDelay seeds this timer, and doFinishAttack copies it into
            // the explode countdown.
            this._brain_chargeTimer = decayStopDelay;
            this._breakChargingDecayDelay = breakChargingDecayDelay;
            this._brain_attractRange = attractPlayerRange;
            this._brain_chargingEffect = null;
            this._body_flasher = new Flasher(
                    this.thing.GetComponentInChildren<Renderer>(),
                    Thrower_Induce._bodyFlashColor,
                    BODY_FLASH_STRENGTH_1,
                    BODY_FLASH_STRENGTH_2,
                    BODY_FLASH_STRENGTH_3,
                    1,
                    null,
                    0f,
                    true);
        }

        /// <summary>
        /// Any live throw loop is stopped and its GameObject destroyed first, so it does not
        /// outlive the device.
        /// </summary>
        public override void __n7c6348f7ea8a4e831aafe688()
        {
            if (this._audioThrowLoopSource != null)
            {
                this._audioThrowLoopSource.Stop();
                UnityEngine.Object.Destroy(this._audioThrowLoopSource.gameObject);
            }
            // The old effect source is replaced with the abandon sound before removal. The drop
            // effect plays even when muted, while the abandon clip respects the mute
            // setting.
            UnityEngine.Object.Destroy(this.audio.gameObject);
            this.audio =
                    (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().Load("Audio/Sound/Player/Weapons/ThrowAbandon")) as GameObject).
                    GetComponent<AudioSource>();
            this.audio.loop = false;
            // Called at the device position before the abandon clip plays and onAtkEnd runs.
            MonoBasicLevel.levelManager.getEffectManager().pn(this.thing.position);
            if (!AudioGeneralLogicV2.isAllMute())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }

        public void explodeThrower()
        {
            if (this.isDead)
                return;

            // The loop is stopped before the explosion sounds so the two do not overlap.
            // isDead guards against a second explosion from the timer and the charge firing on
            // the same object.
            if (this._audioThrowLoopSource != null)
            {
                this._audioThrowLoopSource.Stop();
                UnityEngine.Object.Destroy(this._audioThrowLoopSource.gameObject);
            }

            // A positive ExplodeRadius means a real blast: collision query, effect, camera shake
            // and a fresh RPGExplode source. Otherwise the device only calls the per-weapon effect
            // overload and replays its current audio source.
            if (this.ExplodeRadius > 0f)
            {
                this.explodeCollisionDetector();
                MonoBasicLevel.levelManager.getEffectManager().pl(this.thing.position, false, 1, 1f);
                MonoBasicLevel.levelManager.GetCameraShaker().ajp(
                        this._explodeEffectStrength,
                        this._explodeEffectTime);
                // The current source's GameObject is destroyed before this.audio is reassigned, so
                // only the new explosion clip is kept.
                UnityEngine.Object.Destroy(this.audio.gameObject);
                this.audio =
                        (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().Load("Audio/Sound/Player/Weapons/RPGExplode")) as GameObject).
                        GetComponent<AudioSource>();
                this.audio.loop = false;
                if (!AudioGeneralLogicV2.isAllMute())
                {
                    this.audio.Play();
                }
            }
            else
            {
                MonoBasicLevel.levelManager.getEffectManager().pl(
                        this.thing.position,
                        WeaponGeneralLogicV2.aapf[this.weaponIndex]);
                if (!AudioGeneralLogicV2.isAllMute())
                {
                    this.audio.Play();
                }
            }
            // Both branches reach onAtkEnd, so every explosion ends the attack.
            this.onAtkEnd();
        }

        protected void explodeCollisionDetector()
        {
            // The status is set first so the effect range reports ExplodeRadius while the collision
            // query runs.
            this._statusLayer = STATUS_EXPLODE;
            List<ICollision> list = InteractiveManager.GetCollisions(
                    this,
                    EntityData.nvk(this.owner.IsAlly()),
                    new int[]
                    {
                        1
                    });
            // flag records whether any BaseNPC was in the list. The weapon effect call after the
            // loop depends on it.
            bool flag = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] is BaseNPC)
                {
                    flag = true;
                }
                if (list[i] is BaseNPC)
                {
                    // The NPC's id is compared with the one returned by owner.apoh(). On a match
                    // owner.udb() runs once and the scan stops. An NPC found before or at that
                    // point has already set flag.
                    if (this.owner.apoh() != null &&
                            (list[i] as BaseNPC).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110())
                    {
                        this.owner.udb();
                        break;
                    }
                }
            }
            if (flag)
            {
                this.weaponEffect.__n79c2a5503350b435a0038d95();
            }
        }

        protected override void doFinishAttack()
        {
            // Applies the fixed -0.5 Y bias and sets the item Y from the world z times
            // LevelConstants.WorldYPosMultiplier.
            TransformExtension.SetPosYBias(this.thing, POS_Y_BIAS_3D);
            TransformExtension.SetItemYPos(this.thing, this.thing.position.z * LevelConstants.WorldYPosMultiplier);
            // Setting _brain_is3D enables the timer, charge and audio logic in the per-frame
            // override and makes the method at 324 return true.
            this._brain_is3D = true;
            // The countdown starts from the constructor's decayStopDelay. A value of 0 or less
            // never triggers the timer path, so only a full charge can explode the device.
            this._brain_delayExplode = this._brain_chargeTimer;
            bool flag = this.animations.Play("Throw_1_Ani");
            // The loop source is created here and kept in a field so that every removal path can
            // stop and destroy it.
            this._audioThrowLoopSource =
                    (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().Load("Audio/Sound/Player/Weapons/ThrowALoop")) as GameObject).GetComponent<AudioSource>();
            this._audioThrowLoopSource.loop = true;
            if (!AudioGeneralLogicV2.isAllMute())
            {
                this._audioThrowLoopSource.Play();
            }
        }

        public override void destroy()
        {
            // The flasher is updated once more before the base teardown.
            this._body_flasher.update();
            base.destroy();
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            base.__n4e399d0536e9eb556ea05e7c();
            if (this._brain_is3D)
            {
                // During a stage clear the loop is paused, not stopped. This keeps its playback
                // time non-zero.
                if (MonoBasicLevel.levelManager.isStageClear())
                {
                    if (this._audioThrowLoopSource.isPlaying)
                    {
                        this._audioThrowLoopSource.Pause();
                    }
                }
                else if (this._audioThrowLoopSource.time != 0f && !AudioGeneralLogicV2.isAllMute())
                {
                    if (!this._audioThrowLoopSource.isPlaying)
                    {
                        this._audioThrowLoopSource.Play();
                    }
                }
                // Example: a countdown of 2 s at 0.016 s per frame goes below 0 after about 125
                // frames, and the device then explodes once and returns. Hitting exactly 0 keeps
                // it out of this branch and does not explode.
                if (this._brain_delayExplode > 0.0)
                {
                    this._brain_delayExplode -= Time.deltaTime;
                    if (this._brain_delayExplode < 0.0)
                    {
                        this.explodeThrower();
                        return;
                    }
                }
                // A full break charge explodes the device immediately, even if the countdown is
                // still running.
                if (this._brain_breakChargeCurrent.isValueMax())
                {
                    this.explodeThrower();
                    return;
                }
                // The smoke is made once, while the charge value is under 0.5. The null check
                // stops duplicates. DestroyObject removes it, because it is a separate root
                // object.
                if (this._brain_breakChargeCurrent.getValue() < 0.5)
                {
                    if (this._brain_chargingEffect == null)
                    {
                        this._brain_chargingEffect =
                                UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().Load("Effect/PureParticle/SmokeParticle")) as GameObject;
                        this._brain_chargingEffect.transform.position = this.thing.position;
                        TransformExtension.SetRotationZ(this._brain_chargingEffect.transform, 70f);
                        TransformExtension.SetScaleX(this._brain_chargingEffect.transform, 5f);
                        // Render queue 3100 puts the smoke after the default transparent queue of
                        // 3000.
                        this._brain_chargingEffect.renderer.materials[0].renderQueue = 3100;
                    }
                }
            }
        }

        public void statusTransition_Stick_3()
        {
            // Sets status 1 so the range method reports the attract range. The collision query
            // then asks for type 6.
            this._statusLayer = STATUS_IDLE;
            List<ICollision> list = InteractiveManager.GetCollisions(
                    this,
                    EntityData.nvk(this.owner.IsAlly()),
                    new int[]
                    {
                        6
                    });
        }

        // The interface members under the names the interactions call, handing on to the ones
        // written here.
        public void __ne492ba2583428d98c712a540(IAttackerV2 attacker) { this.onAttackerEnter(attacker); }
        public void __n13e645db6ab5483ac7a1529f(IAttackerV2 attacker) { this.onAttackerExit(attacker); }
        public bool __nccbc7e295b64b8522d1a9776(ICollision attackee, AttackData attackData) { return this.calculateDamage(attackee, attackData); }

        public void onAttackerEnter(IAttackerV2 attacker)
        {
        }

        public void onAttackerExit(IAttackerV2 attacker)
        {
        }

        /// <summary>
        /// These three overrides return the fixed code 4 no matter what state the device is in.
        /// </summary>
        public override int addAttackerToOwner()
        {
            return 4;
        }

        public override int attackOwnerIfExists()
        {
            return 4;
        }

        public override int getBreakType()
        {
            return 4;
        }

        public override void DestroyObject()
        {
            // The smoke object lives outside the device's hierarchy, so it has to be destroyed
            // here before the base teardown.
            if (this._brain_chargingEffect != null)
            {
                UnityEngine.Object.Destroy(this._brain_chargingEffect);
            }
            base.DestroyObject();
        }

        /// <summary>
        /// Uses the same sequence as the smaller branch of explodeThrower. It stops the loop, calls
        /// the per-weapon effect, replays the current source unless muted, and ends the attack.
        /// </summary>
        public override void Vanish()
        {
            if (this._audioThrowLoopSource != null)
            {
                this._audioThrowLoopSource.Stop();
                UnityEngine.Object.Destroy(this._audioThrowLoopSource.gameObject);
            }
            MonoBasicLevel.levelManager.getEffectManager().pl(this.thing.position, WeaponGeneralLogicV2.aapf[this.weaponIndex]);
            if (!AudioGeneralLogicV2.isAllMute())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }

        public override void onAtkEnd()
        {
            base.onAtkEnd();
        }

        public override bool __n8cbe9b40a9caad8751f0d148()
        {
            return this._brain_is3D;
        }

        public override bool attachableToPlayer()
        {
            // Unity's overloaded == makes a destroyed transform compare equal to null. Attachment
            // is therefore refused once the device is removed or its transform is gone.
            return !base.isRemoved() && !(this.thing == null);
        }

        public Transform getTransform()
        {
            return this.thing;
        }

        /// <summary>
        /// Status 1 or 2 reports the attract range, and status 3 reports ExplodeRadius. Any other
        /// value gives 0. The cast truncates, so a range of 2.7 becomes 2.
        /// </summary>
        public override int __n2b4c342f5433ebe591a1da77()
        {
            float num = 0f;
            switch (_statusLayer)
            {
                case 1:
                case STATUS_THROWN:
                    num = this._brain_attractRange;
                    break;
                case STATUS_EXPLODE:
                    num = this.ExplodeRadius;
                    break;
            }
            return (int) num;
        }

        public float getBreakChargingDecayDelay()
        {
            return this._breakChargingDecayDelay;
        }

        public override int soakBarrierByThrower()
        {
            return 0;
        }

        public bool calculateDamage(ICollision attackee, AttackData attackData)
        {
            // The multiplier is computed before the full-charge check. A device that is already
            // full returns true without gaining charge, flashing, changing status or forwarding
            // damage.
            float damageMultiplier = DataLogicV2.calcDamageMultiplier(this, attackData);
            if (this._brain_breakChargeCurrent.isValueMax())
            {
                return true;
            }
            bool flag = false;
            for (int i = 0; i < this.targetType.Count; i++)
            {
                // If any entry of targetType is 3, the multiplier becomes 1. For example, a hit
                // worth 2.5 then adds only 1 to the charge.
                if (this.targetType[i] == 3)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                damageMultiplier = 1f;
            }
            this._brain_breakChargeCurrent.increaseValue(damageMultiplier);
            this._body_flasher.flashBasedOnPer(1);
            // Being hit moves the status to THROWN, which keeps the attract range in use until the
            // explosion sets status 3.
            this._statusLayer = STATUS_THROWN;
            InteractiveManager.ReceiveDamage(this, attackee, this.targetType.ToArray());
            return true;
        }

        public float breakChargePer()
        {
            return this._brain_breakChargeCurrent.getPer();
        }

        public override AttackData getAttackData(ICollision other)
        {
            // The distance is measured on the x–z plane only, so height differences do not reduce
            // damage.
            Vector3 otherPos = other.GetBodyPosition();
            float num = otherPos.x - this.thing.position.x;
            float num2 = otherPos.z - this.thing.position.z;
            float num3 = Mathf.Sqrt(num * num + num2 * num2);
            // The falloff is 1 at the centre and 0 at or beyond the radius. Damage and kill value
            // scale by 0.3 + 0.7 × falloff. With radius 6 and distance 3, falloff is 0.5 and the
            // multiplier is 0.65. Beyond the radius the floor of 0.3 applies.
            float num4 = 1f - num3 / this.ExplodeRadius;
            num4 = ((num4 < 0f) ? 0f : num4);
            float damage = this.ThrowerPower * (0.3f + 0.7f * num4);
            damage *= this.weaponEffect.__n0b427acd4088d248408e38b3();
            return DataLogicV2.calcDamageMultiplier(
                    new AttackData(
                            this.getCaster(),
                            damage,
                            other.GetBodyPosition().x - this.thing.position.x < 0f,
                            true,
                            this.ThrowerKillValue * (0.3f + 0.7f * num4),
                            Mathf.Atan2(
                                otherPos.z - this.thing.position.z,
                                otherPos.x - this.thing.position.x),
                            DataLogicV2.getWeaponArmorType(this.weaponIndex),
                            DataLogicV2.getWeaponDamageType(this.weaponIndex),
                            DataLogicV2.getWeaponRank(this.weaponIndex),
                            AttackData.AttackRange.Small,
                            AttackData.AttackMode.Damage,
                            AttackData.AttackLevel.Normal));
        }

        /// <summary>
        /// Runs the same stop, effect, sound and onAtkEnd order as Vanish. Unlike the abandon
        /// override, it keeps the existing audio source instead of swapping in a new clip.
        /// </summary>
        public void removeWithThrowSound()
        {
            if (this._audioThrowLoopSource != null)
            {
                this._audioThrowLoopSource.Stop();
                UnityEngine.Object.Destroy(this._audioThrowLoopSource.gameObject);
            }
            MonoBasicLevel.levelManager.getEffectManager().pl(this.thing.position, WeaponGeneralLogicV2.aapf[this.weaponIndex]);
            if (!AudioGeneralLogicV2.isAllMute())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }
    }
}
