/*
 * Defines the phantom boss on top of BaseBoss. Every hit goes through the DoDamage override into
 * the virtual OnReceiveDamage. That method applies the base damage and then copies the resulting
 * hit points into the SafeFloat m_Hp. Properties rename several base fields so subclasses use one
 * set of names. Most later members are hooks and values that do nothing here until a subclass
 * overrides or assigns them. Build it with the full constructor. The parameterless one only
 * creates m_ActorState.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The phantom boss. Its hits go through OnReceiveDamage, which subclasses (NPC_480) extend;
    /// its hit points are a SafeFloat kept in step with the base's. The members after the
    /// constructor are the values and hooks its subclass sets and overrides.
    /// </summary>
    public class NPC_470 : BaseBoss
    {
        /// <summary>Animator states, also used as face ids.</summary>
        public enum AnimationParamID
        {
            /// <summary>
            /// These numbers go both to the animator and to the face lookup, so renumbering one
            /// changes what both receive.
            /// </summary>
            Idle = 0,
            OnHit = 1,
            Attack1 = 2,
            Attack2 = 3,
            Attack3 = 4,
            Skill3 = 5,
            Skill4 = 6,
            Skill5 = 7,
            Skill6 = 8,
        }

        public enum VisualEffect
        {
            MONOSTER_SHIELD_BREAK_B = 0,
        }

        public static class CProperty
        {
            public enum PropertyType
            {
                FlashTime = 0,
            }
        }

        /// <summary>Whether the boss is dead, as its subclass asks.</summary>
        public class ActorState
        {
            /// <summary>
            /// Only the owner is stored. Each IsDead call asks the boss at that moment, so the
            /// answer is never stale.
            /// </summary>
            private readonly NPC_470 owner;

            public ActorState(NPC_470 owner)
            {
                this.owner = owner;
            }

            public bool IsDead() => owner.IsDead();
        }

        public ActorState m_ActorState;
        /// <summary>
        /// Each property reads and writes a base field directly (oax, m_entity, oar, odx, oec).
        /// Assigning m_Face or m_CachedTransform therefore replaces what the base itself uses.
        /// </summary>
        public List<AudioSource> m_AudioList { get => oax; set => oax = value; }
        public GameObject m_CachedObj { get => m_entity; set => m_entity = value; }
        public Transform m_CachedTransform { get => oar; set => oar = value; }
        public CharacterFaceManager m_Face { get => odx; set => odx = value; }
        public BuffManager m_BuffManager { get => oec; set => oec = value; }
        public PigeonCoopToolkit.Effects.Trails.Trail m_HandLightTrail;
        /// <summary>
        /// After each hit, OnReceiveDamage overwrites m_Hp with GetHp. A value written into m_Hp
        /// between hits does not change the boss's real hit points.
        /// </summary>
        public SafeFloat m_Hp;

        public NPC_470()
        {
            // m_ActorState is created in every construction, because the full constructor chains
            // here first.
            m_ActorState = new ActorState(this);
        }

        public NPC_470(GameObject config, int actorType, int runtimeID, bool isIndependent, int level, List<int> attackConfigIDList, List<int> cloakConfigIDList, List<int> damageConfigIDList, List<int> deadReasonConfigIDList, List<int> deadExitConfigIDList, bool usingPhyCol, bool isEnemy, int controlID)
            : this()
        {
            // The scene ID is read before setup and passed through as the last argument to
            // InitPropertyList.
            int sceneID = MonoBasicLevel.levelManager.GetSceneID();
            m_MaxHardSkin = 5;
            // m_Hp is seeded from obb before the setup call.
            m_Hp = new SafeFloat(obb);
            InitPropertyList(config, 805319680, actorType, runtimeID, level, attackConfigIDList, cloakConfigIDList, damageConfigIDList, deadReasonConfigIDList, deadExitConfigIDList, usingPhyCol, isEnemy, controlID, sceneID);
            // The four Init hooks are virtual and called from the constructor. A subclass override
            // runs before that subclass's own constructor body, so it must not rely on fields that
            // body sets. They run after InitPropertyList, so they can use what it sets.
            InitEffect();
            InitFace();
            InitAudio();
            InitShader(isIndependent);
        }

        /// <summary>The boss setup under the name the subclass calls.</summary>
        protected void InitPropertyList(GameObject config, int type, int actorType, int runtimeID, int level, List<int> attackConfigIDList, List<int> cloakConfigIDList, List<int> damageConfigIDList, List<int> deadReasonConfigIDList, List<int> deadExitConfigIDList, bool usingPhyCol, bool isEnemy, int controlID, int sceneID)
            => Initialize(config, type, actorType, runtimeID, level, attackConfigIDList, cloakConfigIDList, damageConfigIDList, deadReasonConfigIDList, deadExitConfigIDList, usingPhyCol, isEnemy, controlID, sceneID);

        /// <summary>Hits reach OnReceiveDamage; the hit points follow.</summary>
        protected override void DoDamage(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker)
            => OnReceiveDamage(fromLeft, damage, feature, type, level, range, mode, attacker);

        protected virtual void OnReceiveDamage(bool hardSkinVanish, float dealDamage, AttackData.AttackFeature attackFeature, AttackData.AttackType attackType, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode attackMode, IEntity attacker)
        {
            // This must be base.DoDamage. Calling DoDamage would re-enter the override above and
            // recurse without end.
            base.DoDamage(hardSkinVanish, dealDamage, attackFeature, attackType, attackLevel, attackRange, attackMode, attacker);
            // The check covers an instance built with the parameterless constructor, which never
            // creates m_Hp.
            if (m_Hp != null)
                m_Hp.value = GetHp();
        }

        /// <summary>
        /// Every hook from here on returns 0 or false, or does nothing. A subclass such as NPC_480
        /// overrides the ones it needs.
        /// </summary>
        public virtual int GetActorAttackCfgID() { return 0; }
        public virtual float GetConditionPercent() { return 0; }
        public virtual float GetConditionValue() { return 0; }
        public virtual int GetHardSkinCount() { return 0; }
        public virtual float GetPhantomDeadExtraDamageRate() { return 0; }
        public virtual int GetRageCount() { return 0; }
        protected virtual void InitAudio() { }
        protected virtual void InitEffect() { }
        protected virtual void InitFace() { }
        protected virtual void InitShader(bool isIndependent) { }
        public virtual bool IsAtState() { return false; }
        /// <summary>
        /// These fields start at their type defaults (0, or null for the arrays and SafeFloats).
        /// The exception is m_MaxHardSkin, which the full constructor sets to 5.
        /// </summary>
        public int m_BaseStrengthBaisc;
        public float m_BaseStrengthGrowth;
        public int m_BaseStrengthLevel;
        public float m_BaseStrengthUpgrade;
        public float[] m_ColorOffset;
        public int m_CurrState;
        public float m_DetectRadius;
        public float m_HitRatePerAnim;
        public float m_InvisibleTime;
        public int m_MaxHardSkin;
        public float m_PearDps;
        /// <summary>
        /// The phantom SafeFloats stay null until a subclass assigns them, so reading their value
        /// before then would throw.
        /// </summary>
        public SafeFloat m_PhantomDamage;
        public float m_PhantomDeadExtraDamageRateHp;
        public float m_PhantomDeadExtraDamageRateStagger;
        public float m_PhantomDeadExtraDamageRateTime;
        public SafeFloat m_PhantomDeadHp;
        public SafeFloat m_PhantomDeadTime;
        public SafeFloat m_PhantomDps;
        public float m_PhantomHardEx;
        public float m_RandomLTR;
        public float m_StaggerLen;
        public float m_StaggerMaxTick;
        public float m_TimeAtState;
        public float m_TotalInvisibleTime;
        public float m_TotalVisibleTime;
        public float m_UpTimeBorder;
        public float m_VisibleTime;
        /// <summary>
        /// These empty virtual handlers let callers invoke them on any NPC_470. They have an effect
        /// only where a subclass fills them in.
        /// </summary>
        public virtual void NotifyTargetDead() { }
        public virtual void OnDeadBegin() { }
        public virtual void OnEndInteraction(bool diedOnHand, bool isStoryFinsh) { }
        public virtual void OnResetState() { }
        protected virtual void OnUpdateAnimationEvent() { }
        protected virtual void OnUpdateParticle() { }
        public virtual void OnWeakBegin() { }
        public virtual void ResetAnimatorState(int p0, bool p1) { }
        public virtual void SetAnimatorState(string paramName, int paramValue) { }
        protected virtual void SetAnimatorStateForAnimationEvent(int stateForAnimationEvent) { }
        public virtual void SetPhantomParticleTimeExternal(int delta) { }
        protected virtual void UpdateAIState() { }
        protected virtual void UpdateParticleSetTimeAtkPerTick() { }
    }
}
