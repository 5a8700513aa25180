/*
 * Moves a knife thrown by an NPC_440 along x at a constant speed until any collision in its target
 * layers flags it dead. The constructor places it 100 units ahead of the caster and 130 units up,
 * and appends layer 48 to the caller's extra layer list for the collision query. Mortal-strike and
 * poison values are read from the caster when asked. Blocking is refused, and NonBlock also ends
 * the knife.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    // class Knife @ NPC_440
    public class NPC440Knife : BaseDynamicObject, IAttackerV2, IBlockee, IDeadlyPoisoner, IMortalStriker
    {
        private const int AOI_LAYER = 536888576;
        public const float INITIAL_SPEED = 1200f;

        private bool m_IsDead;
        private NPC_440 m_Caster;
        public readonly float m_indivLength;
        public float m_speed;
        private float m_Power;
        private readonly float m_atkResist;
        private readonly float m_stiffTime;
        private int[] m_targetLayer;

        public NPC440Knife(
            GameObject go,
            int col,
            int row,
            int layer,
            BaseNPC caster,
            float indivLength,
            float HPDamageRate,
            float atkResist,
            float atkPower,
            int[] otherLayers)
            : base(go, AOI_LAYER, col, row, layer, false, false)
        {
            this.m_indivLength = indivLength;
            this.m_atkResist = atkResist;
            this.m_stiffTime = HPDamageRate;
            this.m_IsDead = false;
            // The caster must be an NPC_440, because the cast result is dereferenced on the next
            // line.
            this.m_Caster = caster as NPC_440;
            // Speed in units per second is indivLength, signed by the caster's facing at creation;
            // it never changes afterwards.
            this.m_speed = (m_Caster.IsFaceLeft() ? -1 : 1) * m_indivLength;
            this.m_Power = atkPower;

            int origLength = otherLayers.Length;
            // The extra layers are copied into a new array one longer, with 48 placed last, so the
            // caller's array is not modified.
            this.m_targetLayer = new int[origLength + 1];
            otherLayers.CopyTo(this.m_targetLayer, 0);
            this.m_targetLayer[origLength] = 48;

            this.transform.position = caster.GetPosition() + new Vector3((m_Caster.IsFaceLeft() ? -1 : 1) * 100, 130, -1);
            if (this.m_speed > 0)
            {
                // Rightward knives get an X scale of minus the Z scale, mirroring the model.
                base.transform.SetLocalScaleX(-base.transform.localScale.z);
            }
        }

        float IMortalStriker.GetMortalStrikeChance()
        {
            // These values come from the caster at query time, so changes on the caster apply to
            // knives already in flight.
            return m_Caster.GetSingleStrengthDrainRatio();
        }

        float IMortalStriker.GetMortalStrikeRatio()
        {
            return m_Caster.GetMortalStrikeAccumRatio();
        }

        float IDeadlyPoisoner.GetPoisonDecayRate()
        {
            return m_Caster.GetPoisonDecayRate();
        }

        float IDeadlyPoisoner.GetPoisonStackRatio()
        {
            return m_Caster.GetPoisonStackRatio();
        }

        protected override void _Tick0()
        {
        }

        protected override void _Tick1()
        {
            this.transform.IncreaseLocalPositionX(this.m_speed * Time.deltaTime);
            // Target layers depend on whether the caster's parent is a player, as for the shotgun
            // pellet.
            int[] TAR_LAYER = !this.m_Caster.IsParentPlayer() ?
                EntityData.PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_LAYER :
                EntityData.PLAYER_PET_MONSTER_NEUTRAL_QTE_YGGDRASIL_FETTER_NPC_LAYER;
            List<ICollision> aoioCols = InteractiveManager.GetCollisions(
                this,
                TAR_LAYER,
                this.m_targetLayer
            );
            if (aoioCols.Count > 0)
            {
                this.HitSomething();
            }
        }

        public void HitSomething()
        {
            this.m_IsDead = true;
        }

        public override bool IsDead()
        {
            return this.m_IsDead;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override float GetRadius()
        {
            return 0.8f;
        }

        public override IEntity GetEntityCaster()
        {
            return this.m_Caster;
        }

        public override int GetDamage()
        {
            // Returns atkResist truncated to int.
            return (int)this.m_atkResist;
        }

        public AttackData GetAttackData(ICollision target)
        {
            // The second argument is the HPDamageRate passed to the constructor and the fifth is
            // atkPower. Atan2(0, dx) gives 0 for a target at or right of the knife and pi for one
            // to its left.
            return DataLogicV2.getNewAttackData(new AttackData(
                GetEntityCaster(),
                this.m_stiffTime,
                IsFaceLeft(),
                true,
                this.m_Power,
                Mathf.Atan2(0, target.GetPosition().x - transform.position.x),
                AttackData.AttackFeature.AF_NONE,
                AttackData.AttackType.AT_QTE,
                AttackData.AttackSource.AS_CHARACTOR,
                AttackData.AttackRange.AR_MIDDLE,
                AttackData.AttackMode.AM_DEADLY,
                AttackData.AttackLevel.AL_NORMAL
            ));
        }

        public bool __n1041c8358b05357711c5ed04() => NotAllowBlock();

        public bool NotAllowBlock()
        {
            return true;
        }

        public float __n52ea4c3bb569c1f05997042a() => GetBlockBreakLevel();

        public float GetBlockBreakLevel()
        {
            return 0.2f;
        }

        public void __n8193d835eb3a0be71e44c520() => NonBlock();

        /// <summary>
        /// A hit that was not blocked ends the knife, just like a collision.
        /// </summary>
        public void NonBlock()
        {
            this.HitSomething();
        }
    }
}
