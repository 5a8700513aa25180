/*
 * Represents a destructible stone that an NPC places in a lane. It keeps a hit counter in an XPer
 * built from originalHp, shows a small health bar and a lane-specific particle effect, and flashes
 * on each counted hit. Hits arrive through IncreaseHitCount, which adds one per hit with a 0.2
 * second cooldown held in m_hitTime. _Tick1 counts that cooldown down and calls HitSomething(true)
 * once the XPer reports dead. HitSomething spawns an explosion through the level's dynamic
 * creation manager, reports the lane to the destroy callback when asked, and plays the freeze
 * sound, which the tick pauses and resumes with the level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC420Stone : BaseDynamicObject, IAttackeeV2
    {
        private const int AOI_LAYER = 536887296;
        private const int RANGE_PER_PIECE = 30;
        /// <summary>
        /// Fixed value returned by both GetHpHitplusCg and GetHpHitminusCg.
        /// </summary>
        public const int STONE_SHOT = 100;

        private bool m_IsDead;
        private BaseNPC m_Caster;
        private int m_Lane;
        protected readonly float m_originalHp;
        protected XPer m_Per;
        private HPBar m_HealthBar;
        /// <summary>
        /// Hit cooldown in seconds. It starts at the default zero, so the first hit counts.
        /// </summary>
        protected float m_hitTime;
        protected readonly float m_explosionDamage;
        protected readonly float m_HPDrainRate;
        protected readonly float m_HPDamageRate;
        protected readonly float m_hitSelfResist;
        protected readonly float m_hitReaction;
        protected GameObject m_ExplodeParticle;
        protected Flasher m_Flasher;

        /// <summary>
        /// Receives m_Lane when the stone is destroyed with fireFirework set.
        /// </summary>
        private Action<int> m_StoneDestroyCallback; 
        private ShadowParticle m_shadowParticle;
        protected AudioSource m_freezeSound;
        protected float m_stoneHitInterval = 0.2f;

        public NPC420Stone(
            GameObject go,
            int col,
            int row,
            int layer,
            BaseNPC caster,
            int lane,
            Action<int> stoneDestroyCallback,
            float originalHp,
            float explosionDamage,
            float HPDrainRate,
            float HPDamageRate,
            float hitSelfResist,
            float hitReaction)
            : base(go, AOI_LAYER, col, row, layer, false, false)
        {
            this.m_originalHp = originalHp;
            this.m_explosionDamage = explosionDamage;
            this.m_HPDrainRate = HPDrainRate;
            this.m_HPDamageRate = HPDamageRate;
            this.m_hitSelfResist = hitSelfResist;
            this.m_hitReaction = hitReaction;

            this.m_IsDead = false;
            this.m_Caster = caster;
            this.m_Lane = lane;
            this.m_StoneDestroyCallback = stoneDestroyCallback;

            // Raised 30 units above the ground height row * Z_Y_RATIO, while z stays at row.
            this.transform.position = new Vector3(col, row * LevelConstants.Z_Y_RATIO + RANGE_PER_PIECE, row);

            this.m_Per = new XPer(this.m_originalHp, false,
                MonoBasicLevel.levelManager.GetEntityGroupManager().AddPercentage);

            //血条开启
            this.m_HealthBar = new HPBar(this.transform, new Vector3(0, 60, 0));
            // The bar is reparented under the Root child and shrunk to a fifth of its size.
            this.m_HealthBar.GetUI().parent = this.transform.Find("Root");
            this.m_HealthBar.GetUI().localScale = Vector3.one * 0.2f;

            //爆炸粒子状态设置
            this.m_ExplodeParticle = this.GetParticle();

            //Flasher状态设置
            this.m_Flasher = new Flasher(
                this.transform.Find("Skin").GetComponentInChildren<Renderer>(),
                StaticObjectData.ORIGINAL_COLOR, 0.04f, 0.04f, 0.04f, 1, null, 0f,
                true);

            // The shadow particle is released in Destroy.
            this.m_shadowParticle = MonoBasicLevel.levelManager.GetShadowPS().PlayPrefab(this.transform, 1, false, 1f, 0f, 2f);
            this.m_freezeSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Weapons/FreezeExplode") as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_freezeSound.loop = false;
        }

        protected override void _Tick0()
        {
            this.m_Flasher.Update();
        }

        /// <summary>
        /// _Tick1 passes true once the counter is exhausted. The explosion uses layer list {1}, is
        /// placed at the stone's current position and is owned by the caster.
        /// </summary>
        public void HitSomething(bool fireFirework)
        {
            if (this.m_ExplodeParticle != null)
            {
                this.m_ExplodeParticle.particleSystem.Stop();
            }

            this.m_IsDead = true;
            List<int> EXPLODE_LAYER = new List<int> { 1 };
            BaseExplosionForNPC explosionDC = MonoBasicLevel.levelManager.getDynamicCreationManager().DC_Create_ExplosionForNPC(
                transform.position,
                this.m_Caster,
                EXPLODE_LAYER,
                m_HPDrainRate,
                m_HPDamageRate,
                m_explosionDamage,
                this.m_hitSelfResist,
                this.m_hitReaction,
                0.0f, 0.3f, 0f,
                AttackData.AttackType.AT_QTE,
                MonoBasicLevel.levelManager.GetFx().pm);
            // Only a true argument notifies the owner, passing this stone's lane.
            if (fireFirework)
            {
                this.m_StoneDestroyCallback(this.m_Lane);
            }
            if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
            {
                // The sound plays only when sound effects are on; once started, _Tick1 pauses and
                // resumes it with the level.
                this.m_freezeSound.Play();
            }
        }

        protected override void _Tick1()
        {
            // Update Playing State
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                if (this.m_freezeSound.isPlaying)
                {
                    this.m_freezeSound.Pause();
                }
            }
            else
            {
                if (this.m_freezeSound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_freezeSound.isPlaying)
                        {
                            this.m_freezeSound.Play();
                        }
                    }
                }
            }
            // Checked every tick after the sound update, and HitSomething(true) runs whenever the
            // XPer reports dead.
            if (this.m_Per.IsDead())
            {
                this.HitSomething(true);
            }

            // Counts down the cooldown set by IncreaseHitCount. It goes negative between hits,
            // which IncreaseHitCount treats the same as zero.
            this.m_hitTime -= Time.deltaTime;
        }

        public override bool IsDead()
        {
            return this.m_IsDead;
        }

        public override void Destroy()
        {
            // Both particles are destroyed and nulled, so a second Destroy call skips them.
            if (this.m_ExplodeParticle != null)
            {
                UnityEngine.Object.Destroy(this.m_ExplodeParticle);
                this.m_ExplodeParticle = null;
            }
            if (this.m_shadowParticle != null)
            {
                this.m_shadowParticle.Destroy();
                this.m_shadowParticle = null;
            }
            base.Destroy();
            // The sound object lingers for its clip length so the explosion sound can finish.
            UnityEngine.Object.Destroy(this.m_freezeSound.gameObject, this.m_freezeSound.clip.length);
        }

        public override float GetRadius()
        {
            return 1f;
        }

        public override IEntity GetEntityCaster()
        {
            return this.m_Caster;
        }

        public float GetNPC420StoneRemainPer()
        {
            // Normalized remaining share, as computed by XPer.
            return this.m_Per.GetNormalizedPercentage();
        }

        public override int GetHpHitplusCg()
        {
            return (int)STONE_SHOT;
        }

        public override int GetHpHitminusCg()
        {
            return (int)STONE_SHOT;
        }

        private GameObject GetParticle()
        {
            string name = string.Empty;
            // Lanes 12 to 15 each select a different effect prefab path.
            switch (this.m_Lane)
            {
                case 14:
                    name = "Effect/PureParticle/NPC420StoneShotgunEffect";
                    break;
                case 15:
                    name = "Effect/PureParticle/NPC420StoneSniperEffect";
                    break;
                case 12:
                    name = "Effect/PureParticle/NPC420StonePlaceEffect";
                    break;
                case 13:
                    name = "Effect/PureParticle/NPC420StoneThrowEffect";
                    break;
            }

            GameObject particle = UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset(name) as GameObject) as GameObject;
            ShurikenParticleManager.SetRenderQueue(particle.transform, 3100);
            particle.transform.parent = this.transform.Find("Root");
            // Placed under Root at the same 30 unit height used for the stone's own offset, with z
            // shifted by -1.
            particle.transform.localPosition = new Vector3(0, RANGE_PER_PIECE, -1);

            return particle;
        }

        public override bool EnableUpdateDynamicObject()
        {
            // Once the counter is exhausted, the object stops requesting dynamic updates.
            return !m_Per.IsDead() && this.transform != null;
        }

        /// <summary>
        /// Forwards to IncreaseHitCount, so both entry points share the same cooldown and counter.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision col, AttackData atkData) => IncreaseHitCount(col, atkData);

        public bool IncreaseHitCount(ICollision col, AttackData atkData)
        {
            // Hits on an exhausted stone or during the cooldown are ignored but still return true,
            // like a counted hit.
            if (this.m_Per.IsDead() || this.m_hitTime > 0)
            {
                return true;
            }

            // Each counted hit adds exactly 1, whatever the attack data says.
            float value = 1f;
            AttackData.AttackLevel vfxLevel = AttackData.AttackLevel.AL_NORMAL;
            this.m_Per.IncreasePercentage(value);
            GameObject go = MonoBasicLevel.levelManager.GetUIDamageNumberActor().ShowDamageText(vfxLevel, (int)value, base.transform.position, false);
            this.m_Flasher.SetNumberOfFlashes(1);
            this.m_HealthBar.SetPercent(this.m_Per.GetPercentage());
            // Example: a hit at 0.0 s sets 0.2, a second hit at 0.1 s is ignored, and one at 0.25
            // s counts.
            this.m_hitTime = this.m_stoneHitInterval;
            return true;
        }

        public override Vector3 GetPosition()
        {
            return this.transform.position;
        }

        public int GetLane()
        {
            return this.m_Lane;
        }

        public GameObject GetParticle1()
        {
            return this.m_ExplodeParticle;
        }
    }

}
