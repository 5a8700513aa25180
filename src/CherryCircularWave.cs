using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The ring of cherry blossoms a thrower leaves where it lands (its state's
    /// cherry_blossoms_dancing_world): the ring grows from the landing point out to AOERANGE over
    /// its life and hits each enemy it passes once, with the state's damage and push.
    /// </summary>
    public class CherryCircularWave : BaseCircularWave, IAttackerV2
    {
        private static readonly int[] HIT_TYPES = new int[] { 1 };

        private readonly BasicPlayer caster;

        private readonly float damage;

        private readonly float force;

        private readonly float lifeTime;

        private float elapsed;

        private readonly HashSet<ICollision> hitTargets = new HashSet<ICollision>();

        public CherryCircularWave(GameObject asset, int posX, int posZ, int id, BasicPlayer caster, BasePlayerState state) : base(asset, posX, posZ, id, state.tgs())
        {
            this.caster = caster;
            this.damage = state.tgt();
            this.force = state.tgu();
            this.lifeTime = state.tgs();
            this.elapsed = 0f;
            this._distance = 0f;
        }

        protected override void _Update()
        {
            this.elapsed += Time.deltaTime;
            this._distance = AOERANGE * Mathf.Min(1f, this.elapsed / this.lifeTime);
            base._Update();
        }

        /// <summary>The ring's art plays by itself where it was placed; nothing moves it per frame.</summary>
        protected override void _UpdateVFX()
        {
        }

        public override void AOECheck()
        {
            if (this.caster == null)
            {
                return;
            }
            foreach (ICollision target in this.AOECheck(EntityData.nvk(this.caster.IsAlly())))
            {
                if (this.hitTargets.Add(target))
                {
                    InteractiveManager.apis(this, target, HIT_TYPES);
                }
            }
        }

        public override IEntity _GetEntityOwner()
        {
            return this.caster;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int)this._distance;
        }

        /// <summary>A target is pushed away from the ring's centre.</summary>
        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
            Vector3 center = this.transform.position;
            return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), this.damage, targetPosition.x - center.x < 0f, true, this.force, Mathf.Atan2(targetPosition.z - center.z, targetPosition.x - center.x), AttackData.AttackFeature.NativeAbility, AttackData.AttackType.Normal, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
        }
    }
}
