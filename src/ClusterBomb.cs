using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One bomb of a weapon's cluster bomb: an explosion of the player's that goes off after its
    /// delay and hits with a fixed damage, critical or not as the weapon rolled it when the bombs
    /// were thrown.
    /// </summary>
    public class ClusterBomb : BaseExplosion
    {
        /// <summary>The reach of each bomb's blast (placeholder value: no data or caller gives it).</summary>
        public const float BLAST_RADIUS = 100f;

        /// <summary>How far from the throw point the bombs of one cluster land (placeholder value).</summary>
        public const float SPREAD = 80f;

        /// <summary>The time between two bombs of one cluster going off (placeholder value).</summary>
        public const float INTERVAL = 0.1f;

        /// <summary>How long a bomb stands after its blast, as the other explosions of the player stand.</summary>
        public const float DURATION = 0.3f;

        private readonly bool critical;

        public ClusterBomb(GameObject prefab, int id, Vector3 position, BasicPlayer player, float damage, bool isCritical, float delay, Action<Vector3> onExplode)
            : base(prefab, id, position, player, null, new List<int> { 1 }, damage, 0f, BLAST_RADIUS, 0f, 0f, damage, delay, delay, delay + DURATION, delay, AttackData.AttackType.Explosion, onExplode)
        {
            this.critical = isCritical;
        }

        /// <summary>The blast's hit carries the crit that the weapon rolled for the whole cluster.</summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            this.isCritical = this.critical;
            return base.__n3b1b07a15d2ef91320f5ba77(target);
        }
    }
}
