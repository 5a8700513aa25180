using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The ramming (clash) attack of a flying NPC. BeStrikeable runs each frame while the clash is
    /// assigned: the clash lasts clashTime scaled by the duration factor, and its push force is the
    /// basic force.
    /// </summary>
    public class ClashAttacker
    {
        private readonly BaseNPC owner;
        private readonly float basicForce;
        private readonly float duration;
        private float elapsed;

        public ClashAttacker(BaseNPC owner, float basicForce, float durationFactor, float clashTime)
        {
            this.owner = owner;
            this.basicForce = basicForce;
            this.duration = clashTime * durationFactor;
        }

        /// <summary>Advances the clash by one frame; true while it can still strike.</summary>
        public bool BeStrikeable()
        {
            if (owner == null || owner.IsDead())
                return false;
            elapsed += Time.deltaTime;
            return elapsed <= duration;
        }

        public float GetForce() => basicForce;
    }
}
