/*
 * Strikes a chain of enemies within a single update: first the given target, then, again and
 * again, the nearest enemy within range of the last one struck that has not been struck yet. With
 * jumps set to 2, up to three strikes land. After that one pass, the object reports itself
 * finished.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Lightning that strikes a target and then jumps on to the nearest enemy within range that it
    /// has not struck yet, up to the given number of jumps. Each strike deals the damage as its
    /// owner's hit. The ids in the exclusion list are never struck.
    /// </summary>
    public class ChainLightning : BaseDynamicObject
    {
        private static readonly int[] EnemyTypes = new int[] { 805306368 };

        private readonly ICollision firstTarget;
        private readonly float damage;
        private readonly float range;
        private int jumpsLeft;
        /// <summary>
        /// Ids of the targets already hit; Strike adds to it and Nearest skips every id in it.
        /// </summary>
        private readonly List<int> struck;
        private readonly IEntity owner;
        /// <summary>
        /// Set after the single pass, so later updates do nothing and the finished check returns
        /// true.
        /// </summary>
        private bool done;

        public ChainLightning(GameObject obj, Vector3 from, Vector3 to, ICollision target, float damage, int range, int jumps, List<int> excluded, IEntity owner, int id) : base(obj, DynamicObjectData.ID_NONE, from.x, from.z, id, false, false)
        {
            objectTransform.position = to;
            firstTarget = target;
            this.damage = damage;
            this.range = range;
            jumpsLeft = jumps;
            struck = excluded ?? new List<int>();
            this.owner = owner;
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (done)
                return;
            ICollision current = firstTarget;
            while (current != null)
            {
                Strike(current);
                // Counts the hops left after this strike, so jumps of 0 strikes only the first
                // target.
                if (jumpsLeft <= 0)
                    break;
                jumpsLeft--;
                // Measured from the target just hit; a null result, when no unstruck enemy is in
                // range, ends the chain.
                current = Nearest(current.__nbd4fc42a21f1f860a1030e6e());
            }
            done = true;
        }

        private void Strike(ICollision target)
        {
            IAttackeeV2 attackee = target as IAttackeeV2;
            if (attackee != null)
            {
                struck.Add(attackee.__nce43ee4403938454977cd110());
                Vector3 pos = target.__nbd4fc42a21f1f860a1030e6e();
                // The direction flag is true when the target lies left of the lightning's current
                // point, which is still the previous strike's spot, or the to point for the first
                // strike.
                attackee.__nccbc7e295b64b8522d1a9776(this, new AttackData(owner, damage, pos.x < objectTransform.position.x, false, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Thunder, AttackData.AttackSource.Other, AttackData.AttackRange.Normal, AttackData.AttackMode.Other, AttackData.AttackLevel.Normal));
            }
            objectTransform.position = target.__nbd4fc42a21f1f860a1030e6e();
        }

        private ICollision Nearest(Vector3 from)
        {
            ICollision nearest = null;
            // Starting at range keeps only candidates within range; with <=, a later candidate at
            // an equal distance wins the tie.
            float best = range;
            foreach (ICollision candidate in CollisionManager.kjs(from.x, from.z, EnemyTypes, range))
            {
                IAttackeeV2 attackee = candidate as IAttackeeV2;
                if (attackee == null || struck.Contains(attackee.__nce43ee4403938454977cd110()))
                    continue;
                float distance = Vector3.Distance(from, candidate.__nbd4fc42a21f1f860a1030e6e());
                if (distance <= best)
                {
                    best = distance;
                    nearest = candidate;
                }
            }
            return nearest;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        public override bool __nab897fbdedfa502b2d839b6a() => done;

        public override IEntity __n52b8ce9529783f5de541b487() => owner;
    }
}
