/*
 * A timed area that shows a particle column and loops a sound that pauses and resumes with the
 * level. It lasts its duration plus one extra second. During the duration, a pet-owned area
 * queries nearby targets every 0.5 s and plays a zap sound when any are found.
 * __n3b1b07a15d2ef91320f5ba77 supplies a flat hit with a short stun, the cleanup override releases
 * the particle and both sound objects, and the IRemovee hook ends the area early.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class ThunderArea : BaseDynamicObject, IAttackerV2, IRemovee
	{
        private const int kQuavaVanId894 = 536884480;
        private const float RESHOW_TIME = 0.5f;
        private const int DAMAGE_DIVIDER = 50;
        private const float DAMAGE_RADIUS = 15f;
        private bool isFinished;
        /// <summary>
        /// Starts at the duration, then is reused to time the one-second final phase.
        /// </summary>
        private float effectTicker;
        private float damage;
        /// <summary>
        /// Starts at 0, so the first target check runs on the first tick.
        /// </summary>
        private float fallingTicker;
        private float damageRange;
        protected IEntity owner;
        private BaseShurikenParticle particle;
        protected AudioSource effectSound;
        protected AudioSource particleSound;
        protected float particleSoundVolume;
        /// <summary>
        /// Set when the duration expires; it stops target checks and marks the final phase.
        /// </summary>
        private bool isTimeToEffect;
        protected float FALLING_INTERVAL = 0.5f;
        protected float EFFECT_INTERVAL = 1f;
        public ThunderArea(GameObject projectile, 
                             int index, 
                             int skillIndex, 
                             int level, 
                             float damage, 
                             float duration, 
                             float range, 
                             IEntity owner) : 
            base(projectile, 
                536884480, 
                (float)index, 
                (float)skillIndex, 
                level, 
                true, 
                false)
		{
            this.damage = damage;
            this.fallingTicker = 0f;
            this.isFinished = false;
            this.effectTicker = duration;
            this.damageRange = range;
            this.owner = owner;
            Vector3 pos = this.thing.position;
            // The particle spawns 70 units above the area's position.
            pos.y += 70f;
            this.particle = MonoBasicLevel.levelManager.arnt().zk(35, pos);
            this.particleSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/BlackHole"))).GetComponent<AudioSource>();
            this.particleSound.loop = true;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.particleSound.Play();
            }
            this.particleSoundVolume = this.particleSound.volume;
            this.effectSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/ElectShoot"))).GetComponent<AudioSource>();
            this.effectSound.loop = false;
        }
        protected override void __nca6c6588fa01171b20074034()
        {
        }
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // While arpa() is true the loop is paused. Afterwards it resumes only if its playback
            // time is nonzero, so a loop that never started because sound was muted at creation
            // stays silent.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (this.particleSound.isPlaying)
                {
                    this.particleSound.Pause();
                }
            }
            else if (this.particleSound.time != 0f)
            {
                if (!AudioGeneralLogicV2.IsSoundMute())
                {
                    if (!this.particleSound.isPlaying)
                    {
                        this.particleSound.Play();
                    }
                }
            }
            // Target checks come every 0.5 s; a tick whose owner is not a pet still resets the
            // interval.
            this.fallingTicker -= Time.deltaTime;
            if (this.fallingTicker < 0f && !this.isTimeToEffect)
            {
                this.fallingTicker = this.FALLING_INTERVAL;
                if (this.owner is BasePet)
                {
                    // Only a pet owner triggers the check, using the side from EntityData.nvl of
                    // the pet's player owner and target type 1. Finding targets only plays the zap
                    // sound; no damage is dealt here.
                    List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvl(((this.owner as BasePet).__n52b8ce9529783f5de541b487() as BasicPlayer).IsAlly()), new int[]
					{
						1
					});
                    if (list != null)
                    {
                        if (list.Count > 0)
                        {
                            if (this.effectSound != null)
                            {
                                if (!AudioGeneralLogicV2.IsSoundMute())
                                {
                                    this.effectSound.Play();
                                }
                            }
                        }
                    }
                }
            }
            // Duration 3 sets isTimeToEffect at about 3 s, resets this ticker to 1 s, and finishes
            // the area at about 4 s.
            this.effectTicker -= Time.deltaTime;
            if (this.effectTicker < 0f && !this.isTimeToEffect)
            {
                this.effectTicker = this.EFFECT_INTERVAL;
                this.isTimeToEffect = true;
            }
            else if (this.effectTicker < 0f && this.isTimeToEffect)
            {
                this.isFinished = true;
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return this.isFinished;
        }
        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }
        /// <summary>
        /// Releases the particle and both audio objects, each null-checked, before the base
        /// cleanup.
        /// </summary>
        public override void __n064b59039fc2d97b04d82933()
        {
            if (this.particle != null)
            {
                this.particle.__ndbc1b4c900ffe48d575b5da5();
            }
            if (this.particleSound != null)
            {
                this.particleSound.Stop();
                UnityEngine.Object.Destroy(this.particleSound.gameObject);
            }
            if (this.effectSound != null)
            {
                this.effectSound.Stop();
                UnityEngine.Object.Destroy(this.effectSound.gameObject);
            }
            base.__n064b59039fc2d97b04d82933();
        }
        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return (int)this.damageRange;
        }
        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int)this.damageRange;
        }
        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 3.030303f;
        }
        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return this.owner;
        }
        /// <summary>
        /// Builds a flat hit with no falloff, its direction taken from the target's inverted
        /// __n1f18d650d205d71d934c3646 flag. Stun is zero when arpf() is true and 0.1 s otherwise,
        /// and the result passes through DataLogicV2.abif.
        /// </summary>
        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision targetBlock)
        {
            IEntity iEntity = this.__n52b8ce9529783f5de541b487();
            float damage = this.damage;
            bool left = !targetBlock.__n1f18d650d205d71d934c3646();
            bool predefineDir = true;
            float stunTime;
            if (MonoBasicLevel.levelManager.arpf())
            {
                stunTime = 0f;
            }
            else
            {
                stunTime = 0.1f;
            }
            AttackData attackData = new AttackData(iEntity, 
                damage, 
                left, 
                predefineDir, 
                stunTime, 
                0f, 
                AttackData.AttackFeature.HIT, 
                AttackData.AttackType.SKILL_DAMAGE, 
                AttackData.AttackSource.KNIGHT_THUNDER, 
                AttackData.AttackRange.PROJECTILE_MID, 
                AttackData.AttackMode.NORMAL, 
                AttackData.AttackLevel.SLIGHT);
            return DataLogicV2.abif(attackData);
        }
        public override int __nce43ee4403938454977cd110()
        {
            return this.TYPE_ID;
        }
        /// <summary>
        /// Ends the area early; isFinished is the value __nab897fbdedfa502b2d839b6a reports.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            this.isFinished = true;
        }
	}
}
