/*
 * Implements a tombstone whose lifecycle follows its Animator's base-layer states Born, Stay,
 * Destroy and Explode, copied into m_stageState each tick as 0, 1, 3 and 2. In Stay the health bar
 * is shown and hits count through IncreaseHitCount. Exhausting the XPer counter calls
 * HitSomething(true), which triggers the Destroy animation; running out of stageTime calls
 * HitSomething(false), which triggers Explode. Both reset stageTime to 3 seconds. When that runs
 * out in the matching state, Explode notifies the level's tombstone owner or spawns a monster, and
 * both paths end in RealDead, which flags the object dead, breaks the barrier placed at
 * construction and releases the health bar and sounds.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class NPC430Tombstone : BaseDynamicObject, IAttackeeV2
    {
        private const int AOI_LAYER = 536888832;
        private const int RANGE_PER_PIECE = 30;
        public const int TOMBSTONE_SHOT = 100;
        public const int TOMBSTONE_NONE = 0;
        /// <summary>
        /// The tick stores 1 for the Stay animator state, which is the value GetHpHitplusCg
        /// compares against this constant.
        /// </summary>
        public const int TOMBSTONE_BORN = 1;
        public const int TOMBSTONE_EXPLODE = 2;
        public const int TOMBSTONE_DESTROY = 3;


        private bool m_IsDead;
        private BaseNPC m_Caster;
        protected readonly float m_originalHp;
        protected XPer m_Per;
        private HPBar m_HealthBar;
        protected float m_hitTime;
        protected Flasher m_BornFlasher;
        protected Flasher m_DeadFlasher;
        private int m_stageState = 0;
        private BaseBarrier m_NPC430StoneBarrier;
        /// <summary>
        /// Seconds left in the current timed stage: the Stay duration from the constructor, then 3
        /// seconds after HitSomething.
        /// </summary>
        protected float m_stageTime;

        protected AudioSource m_bornSound;
        protected AudioSource m_healthChangeSound;
        protected AudioSource m_destroySound;
        protected Animator m_animator;
        protected float m_hitInterval = 0.2f;

        public NPC430Tombstone(
            GameObject go, 
            int col, 
            int row, 
            int layer, 
            BaseNPC caster, 
            float originalHp,
            float stageTime)
            : base(go, AOI_LAYER, col, row, layer, false, false)
        {
            this.m_originalHp = originalHp;
            this.m_IsDead = false;
            this.m_Caster = caster;

            this.transform.position = new Vector3(col, row * LevelConstants.Z_Y_RATIO + RANGE_PER_PIECE, row);
            // A barrier is generated at the same cell, and only RealDead breaks it.
            this.m_NPC430StoneBarrier = MonoBasicLevel.levelManager.GetBarrierPool().GenerateBarrier(col, row);

            this.m_Per = new XPer(this.m_originalHp, false,
                MonoBasicLevel.levelManager.GetEntityGroupManager().AddPercentage);

            //血条开启
            this.m_HealthBar = new HPBar(this.transform, new Vector3(0, 150, 0));
            this.m_HealthBar.GetUI().parent = this.transform.Find("Root");
            // The bar starts hidden at scale zero; the tick shows it only in the Stay stage.
            this.m_HealthBar.GetUI().localScale = Vector3.zero;

            //状态量
            this.m_stageState = TOMBSTONE_NONE;

            this.m_stageTime = stageTime;
            this.m_animator = this.transform.GetComponent<Animator>();

            //闪光状态设置
            this.m_DeadFlasher = new Flasher(
                this.transform.Find("Skin").GetComponentInChildren<Renderer>(),
                StaticObjectData.ORIGINAL_COLOR, 0.04f, 0.04f, 0.04f, 1, null, 0f,
                true);
            // Two flashers share the Skin renderer with different base colours: HitSomething(true)
            // sets this one to 12 flashes, and each counted hit sets the other to 1.
            this.m_BornFlasher = new Flasher(
                this.transform.Find("Skin").GetComponentInChildren<Renderer>(),
                NPCData.NPC430_BORN_ORIGINAL_COLOR, 0.04f, 0.04f, 0.04f, 2, null, 0f,
                true);

            ShurikenParticleManager.SetInactiveRenderer(transform, 3100);

            this.m_bornSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Player/Weapons/FreezeExplode")
                as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_bornSound.loop = false;
            this.m_healthChangeSound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/NPC/NPC430/NPC430StoneBorn") 
                as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_healthChangeSound.loop = false;
            // The health-change source is started right away on creation, unlike the other two
            // sounds.
            this.m_healthChangeSound.Play();
            this.m_destroySound = (UnityEngine.Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset("Audio/Sound/Pets/Pet_CrowTornado2") as GameObject) as GameObject).GetComponent<AudioSource>();
            this.m_destroySound.loop = false;
        }

        protected override void _Tick0()
        {
            this.m_BornFlasher.Update();
            this.m_DeadFlasher.Update();
        }

        /// <summary>
        /// onEnd is true when the hit counter was exhausted and false when the Stay timer ran out.
        /// </summary>
        public void HitSomething(bool onEnd)
        {
            if (onEnd)
            {
                if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                {
                    this.m_bornSound.Play();
                }
                this.m_animator.SetTrigger("Destroy");
                // Resetting stageTime to 3 gives the next stage its duration. It also keeps the
                // Stay branch from calling HitSomething again on later ticks while the animator
                // transitions.
                this.m_stageTime = 3f;
                this.m_BornFlasher.SetNumberOfFlashes(12);
            }
            else
            {
                this.m_animator.SetTrigger("Explode");
                this.m_stageTime = 3f;
                if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                {
                    this.m_destroySound.Play();
                }
            }

            // Hidden at once; the tick keeps it hidden outside Stay.
            this.m_HealthBar.GetUI().localScale = Vector3.zero;
        }

        protected override void _Tick1()
        {
            // Update Playing State
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                // On pause, all three sources are paused rather than stopped. On resume below,
                // each is restarted only if its position is past zero and sound effects are on.
                if (this.m_bornSound.isPlaying)
                {
                    this.m_bornSound.Pause();
                }

                if (this.m_healthChangeSound.isPlaying)
                {
                    this.m_healthChangeSound.Pause();
                }

                if (this.m_destroySound.isPlaying)
                {
                    this.m_destroySound.Pause();
                }
            }
            else
            {
                if (this.m_bornSound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_bornSound.isPlaying)
                        {
                            this.m_bornSound.Play();
                        }
                    }
                }

                if (this.m_healthChangeSound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_healthChangeSound.isPlaying)
                        {
                            this.m_healthChangeSound.Play();
                        }
                    }
                }

                if (this.m_destroySound.time != 0f)
                {
                    if (AudioGeneralLogicV2.IsSoundEffectOff() == false)
                    {
                        if (!this.m_destroySound.isPlaying)
                        {
                            this.m_destroySound.Play();
                        }
                    }
                }
            }

            // Only the four state names checked here change the stage; any other base-layer state
            // leaves m_stageState as it was.
            AnimatorStateInfo info = this.m_animator.GetCurrentAnimatorStateInfo(0);
            if (info.nameHash == Animator.StringToHash("BaseLayer.Born"))
            {
                this.m_stageState = 0;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Stay"))
            {
                this.m_stageState = 1;
                // The hit cooldown counts down only during Stay, the only stage where hits count.
                this.m_hitTime -= Time.deltaTime;
                // When the Stay time from the constructor reaches zero, the tombstone explodes;
                // for example, stageTime 10 gives ten seconds of Stay.
                this.m_stageTime -= Time.deltaTime;
                if (this.m_stageTime <= 0)
                {
                    this.HitSomething(false);
                }
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Destroy"))
            {
                this.m_stageTime -= Time.deltaTime;
                // The state check comes before the assignment, so an earlier tick must already
                // have been in Destroy before RealDead can run.
                if (this.m_stageTime <= 0 && this.m_stageState == 3)
                {
                    this.RealDead();
                }
                this.m_stageState = 3;
            }
            else if (info.nameHash == Animator.StringToHash("BaseLayer.Explode"))
            {
                this.m_stageTime -= Time.deltaTime;
                // As with Destroy, at least one earlier tick must already have been in Explode.
                if(this.m_stageTime <= 0 && this.m_stageState == 2){
                    // With no registered owner, a monster is spawned at the tombstone's x and z,
                    // truncated to int.
                    if (MonoBasicLevel.levelManager.GetTombstoneOwner() != null)
                    {
                        MonoBasicLevel.levelManager.GetTombstoneOwner().ExplodeCallback();
                    }
                    else
                    {
                        MonoBasicLevel.levelManager.GetMonsterDCManager().DC_Create_Monster(
                        805318400,
                        (int)GetPosition().x,
                        (int)GetPosition().z);
                    }
                    this.RealDead();
                }
                this.m_stageState = 2;
            }
            // Visibility is reapplied every tick, overriding what HitSomething and the constructor
            // set.
            if (this.m_stageState == 1)
            {
                this.m_HealthBar.GetUI().localScale = Vector3.one;
            }
            else
            {
                this.m_HealthBar.GetUI().localScale = Vector3.zero;
            }

        }

        public void RealDead()
        {
            this.m_IsDead = true;
            // The barrier placed at construction is broken here, so the cell stays blocked until
            // the Destroy or Explode stage ends.
            this.m_NPC430StoneBarrier.Break();
            this.m_HealthBar.Destroy();
            UnityEngine.Object.Destroy(this.m_bornSound.gameObject, this.m_bornSound.clip.length);
            UnityEngine.Object.Destroy(this.m_healthChangeSound.gameObject, this.m_bornSound.clip.length);
            UnityEngine.Object.Destroy(this.m_destroySound.gameObject, this.m_bornSound.clip.length);
        }

        public override bool IsDead()
        {
            return this.m_IsDead;
        }

        public override void Destroy()
        {
            base.Destroy();
            UnityEngine.Object.Destroy(this.m_bornSound.gameObject, this.m_bornSound.clip.length);
        }

        public override float GetRadius()
        {
            return 1f;
        }

        public override IEntity GetEntityCaster()
        {
            return this.m_Caster;
        }

        public float GetNPC430StoneRemainPer()
        {
            return this.m_Per.GetNormalizedPercentage();
        }

        public override int GetHpHitplusCg()
        {
            // Returns 100 only while m_stageState is 1, the Stay stage, and 0 otherwise; the minus
            // variant always returns 100.
            if (this.m_stageState != TOMBSTONE_BORN)
            {
                return 0;
            }
            return (int)TOMBSTONE_SHOT;
        }

        public override int GetHpHitminusCg()
        {
            return (int)TOMBSTONE_SHOT;
        }

        public override bool EnableUpdateDynamicObject()
        {
            // Dynamic updates are requested only in the Stay and Explode stages.
            return (this.m_stageState == 1 || this.m_stageState == 2) && this.transform != null;
        }

        /// <summary>
        /// Forwards to IncreaseHitCount, so both entry points share the Stay check and the
        /// cooldown.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision col, AttackData atkData) => IncreaseHitCount(col, atkData);

        public bool IncreaseHitCount(ICollision col, AttackData atkData)
        {
            // Hits outside Stay, after exhaustion, or within 0.2 seconds of the last counted hit
            // are ignored but still report true.
            if (this.m_stageState != 1 || this.m_Per.IsDead() || this.m_hitTime > 0)
            {
                return true;
            }

            float value = 1f;
            AttackData.AttackLevel vfxLevel = AttackData.AttackLevel.AL_NORMAL;
            this.m_Per.IncreasePercentage(value);
            GameObject go = MonoBasicLevel.levelManager.GetUIDamageNumberActor().ShowDamageText(vfxLevel, (int)value, base.transform.position, false);
            this.m_DeadFlasher.SetNumberOfFlashes(1);
            // Checked right after adding, so the hit that exhausts the counter starts the Destroy
            // sequence in the same call.
            if (this.m_Per.IsDead())
            {
                this.HitSomething(true);
            }
            this.m_HealthBar.SetPercent(this.m_Per.GetPercentage());
            this.m_hitTime = this.m_hitInterval;
            return true;
        }

        public override Vector3 GetPosition()
        {
            return this.transform.position;
        }
    }

}
