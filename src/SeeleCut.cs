using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The soul cut a player's blade casts after a swing (its seele_cut ability): one strike of the
    /// player's, at the player, that hits the enemies within its reach with the damage and the crit
    /// the swing gave it.
    /// </summary>
    public class SeeleCut : BaseExplosion
    {
        /// <summary>How long the cut stands after its strike, as the other strikes of the player stand.</summary>
        public const float DURATION = 0.3f;

        private readonly bool critical;

        public SeeleCut(GameObject prefab, int id, BasicPlayer player, float damage, float reach, bool isCritical, Action<Vector3> onStrike)
            : base(prefab, id, player.__nbd4fc42a21f1f860a1030e6e(), player, null, new List<int> { 1 }, damage, 0f, reach, 0f, 0f, damage, 0f, 0f, DURATION, 0f, AttackData.AttackType.ATTACK_TYPE_SLASH, onStrike)
        {
            this.critical = isCritical;
        }

        /// <summary>The strike's hit carries the crit of the swing that cast it.</summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            this.isCritical = this.critical;
            return base.__n3b1b07a15d2ef91320f5ba77(target);
        }
    }
}
