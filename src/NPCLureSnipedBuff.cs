/*
 * Delays a sniper shot on a marked NPC. Begin starts a 1.3 second countdown, shows a sight marker,
 * plays a countdown sound and prepares a fire sound without playing it. Each OnUpdate lowers the
 * countdown and keeps the sight above the NPC. Once the countdown drops below zero, the tick
 * applies a damage attack from the caster, adds an assist attack when two NPC checks pass, spawns
 * a hit particle and plays the fire sound. The caster is looked up once in the constructor from
 * casterID, and End destroys the marker and both sounds.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCLureSnipedBuff : BaseNPCBuff
    {
        /// <summary>
        /// Used both as the buff duration passed to the base constructor and as the starting
        /// countdown, so the shot timer and the buff lifetime start equal.
        /// </summary>
        protected const float k_SnipeDelay = 1.3f;
        protected float m_SnipeDamage;
        protected float m_AssistRatio;
        protected BasicPlayer m_BasicPlayer;
        protected float m_Countdown;
        protected Transform m_SightTransform;
        private AudioSource m_SniperCountdownSoundSource;
        private AudioSource m_SniperSoundSource;

        public NPCLureSnipedBuff(BaseNPC npc, float argValue1, float argValue2, int casterID) : base(k_SnipeDelay, npc, 51)
        {
            this.m_SnipeDamage = argValue1;
            this.m_AssistRatio = argValue2;
            // The lookup happens once at construction, and every attack built later is credited to
            // this player.
            this.m_BasicPlayer = MonoBasicLevel.levelManager.arnl().ahgm(casterID);
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            this.m_Countdown = k_SnipeDelay;
            GameObject buffEffectPrefab = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/SightBead")) as GameObject;
            buffEffectPrefab.renderer.materials[0].renderQueue = 3100;
            this.m_SightTransform = buffEffectPrefab.transform;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.m_SniperCountdownSoundSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/LureSniped")) as GameObject).GetComponent<AudioSource>();
                this.m_SniperCountdownSoundSource.loop = false;
                this.m_SniperCountdownSoundSource.Play();
                // The fire sound is created here but left silent; OnUpdate plays it at the moment
                // of the shot.
                this.m_SniperSoundSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/SniperFire")) as GameObject).GetComponent<AudioSource>();
                this.m_SniperSoundSource.loop = false;
            }
        }

        protected override void OnUpdate()
        {
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
            this.m_Countdown -= Time.deltaTime;
            // For example, at 60 frames per second the countdown of 1.3 drops below zero at around
            // the 79th tick.
            if (this.m_Countdown < 0f)
            {
                AttackData attackData = DataLogicV2.abif(new AttackData(this.m_BasicPlayer, this.m_SnipeDamage, !this.jql.__n1f18d650d205d71d934c3646(), true, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.Weapon, AttackData.AttackRange.Middle, AttackData.AttackMode.Single, AttackData.AttackLevel.Small));
                bool flag = this.jql.__nccbc7e295b64b8522d1a9776(this.m_BasicPlayer, attackData);
                if (this.jql.__n817a8eb3e78d86de4f46ae08() && this.jql.__n9b72cde5046c103643401df8())
                {
                    // Assist damage scales the value from jql.__nd243d708714f4b44c7bcd4db by
                    // m_AssistRatio before DataLogicV2.abif adjusts it; for example, 200 times 0.5
                    // gives 100.
                    AttackData attackData2 = DataLogicV2.abif(new AttackData(this.m_BasicPlayer, this.jql.__nd243d708714f4b44c7bcd4db() * this.m_AssistRatio, !this.jql.__n1f18d650d205d71d934c3646(), false, 0f, 0f, AttackData.AttackFeature.AttackAssist, AttackData.AttackType.Assist, AttackData.AttackSource.Weapon, AttackData.AttackRange.Middle, AttackData.AttackMode.Single, AttackData.AttackLevel.Large));
                    this.jql.__nd7fc808ff16cc2c88d1d4116();
                    bool flag2 = this.jql.__nccbc7e295b64b8522d1a9776(this.m_BasicPlayer, attackData2);
                }
                BaseShurikenParticle shurikenParticle = MonoBasicLevel.levelManager.arnt().zk(27, this.jql.__nbd4fc42a21f1f860a1030e6e() + new Vector3(0, 70, 0), new int?(1));
                if (this.m_SniperSoundSource != null)
                {
                    this.m_SniperSoundSource.Play();
                }
            }
            if (this.m_SightTransform)
            {
                this.m_SightTransform.position = this.jql.apiw().position + new Vector3(0f, 70f, -5f);
            }
        }

        public override void End()
        {
            if (this.m_SightTransform != null)
            {
                UnityEngine.Object.Destroy(this.m_SightTransform.gameObject);
            }
            if (this.m_SniperCountdownSoundSource != null)
            {
                UnityEngine.Object.Destroy(this.m_SniperCountdownSoundSource.gameObject);
            }
            if (this.m_SniperSoundSource != null)
            {
                // Destruction waits for the sound's current playback position plus one second, so
                // a shot sound started on the last tick is not removed at once.
                UnityEngine.Object.Destroy(this.m_SniperSoundSource.gameObject, this.m_SniperSoundSource.time + 1f);
            }
        }

        #endregion
    }
}
