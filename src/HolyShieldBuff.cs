/*
 * Adds one to the player's holy-shield status in Begin and takes one away in End. Meanwhile a
 * shield particle follows the player at a fixed offset. In the last half second the particle's
 * alpha fades in a straight line, and at zero remaining time the particle is destroyed before End
 * runs.
 */
using UnityEngine;

namespace QuavaVan
{
    public class HolyShieldBuff : BasePlayerBuff
    {
        private const float SHIELD_VISIBLE_RATIO_MINIMUM = 0.5f;

        protected BaseShurikenParticle effectInstance;

        public HolyShieldBuff(BasicPlayer player, float continueTime) : base(continueTime, player, 75)
        {
        }

        /// <summary>
        /// The offset is shared by all instances and is used both at creation and on every move.
        /// </summary>
        private static Vector3 shieldeffectOffset = new Vector3(93f, 107f, -2f);

        public override void Begin()
        {
            if (player == null)
            {
                // With no player, nothing is added, so End's matching -1 is also skipped by its
                // own null check.
                return;
            }
            player.AddHolyShieldObiStatus(1);
            effectInstance = MonoBasicLevel.levelManager.GetShurikenManager().CreateShrk(80, player.GetPosition() + shieldeffectOffset);
        }

        protected override void OnUpdate()
        {
            // Once the particle has been destroyed at zero time, there is nothing left to move or
            // fade.
            if (effectInstance == null || player == null)
            {
                return;
            }
            effectInstance.GetTransform().position = player.GetPosition() + shieldeffectOffset;
            float leftDuration = GetRemainingTime();
            if (leftDuration <= 0f)
            {
                ShurikenParticleManager.DestroyShrk(effectInstance.GetTransform());
                effectInstance = null;
            }
            else if (leftDuration < 0.5f)
            {
                // Alpha is the remaining time over 0.5. For example, 0.2 s left gives 0.4, and 0.5
                // s gives full alpha.
                ShurikenParticleManager.SetAlpha(effectInstance.GetTransform(), Mathf.Clamp01(leftDuration / 0.5f));
            }
        }

        public override void End()
        {
            // This is skipped if OnUpdate already destroyed the particle and set it to null.
            if (effectInstance != null)
            {
                MonoBasicLevel.levelManager.GetShurikenManager().DestroyShrk(80, effectInstance);
                effectInstance = null;
            }
            if (player != null)
            {
                player.AddHolyShieldObiStatus(-1);
            }
        }
    }
}
