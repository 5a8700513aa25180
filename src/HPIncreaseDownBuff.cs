/*
 * Adds moreOrLessValue to the player's plyrIncDec once and takes it off again on End. isEfficient
 * makes sure the amount is applied at most once and undone only if it was applied. A Treatdebuff
 * particle is created on the first update and kept 180 units above a living player.
 */
using UnityEngine;

namespace QuavaVan
{
    public class HPIncreaseDownBuff : BasePlayerBuff
    {
        private float moreOrLessValue;

        private bool isEfficient;

        protected GameObject _hpIncDecParticle;

        public HPIncreaseDownBuff(BasicPlayer player, float moreOrLessValue, float continueTime) : base(continueTime, player, 62)
        {
            this.moreOrLessValue = moreOrLessValue;
            isEfficient = false;
        }

        protected override void OnUpdate()
        {
            if (_hpIncDecParticle == null)
            {
                _hpIncDecParticle = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/Treatdebuff")) as GameObject;
            }
            // The render queue is reset every frame, not just when the particle is created.
            _hpIncDecParticle.transform.particleSystem.renderer.material.renderQueue = 3100;
            if (player != null && player.IsAlive())
            {
                // Without the flag, the value would stack every frame. With it, -0.2 is added once
                // and removed once in End.
                if (isEfficient == false)
                {
                    player.plyrIncDec.value += moreOrLessValue;
                    isEfficient = true;
                }
                _hpIncDecParticle.transform.position = player.GetPosition() + new Vector3(0f, 180f, -20f);
            }
        }

        public override void End()
        {
            // End only undoes what was applied, so if the buff ends before any update with a
            // living player, plyrIncDec is left unchanged.
            if (player != null && isEfficient == true)
            {
                player.plyrIncDec.value -= moreOrLessValue;
                isEfficient = false;
            }
            if (_hpIncDecParticle != null)
            {
                Object.Destroy(_hpIncDecParticle);
                _hpIncDecParticle = null;
            }
        }

        /// <summary>
        /// Destroy only removes the particle and does not subtract the value from the player.
        /// </summary>
        public override void Destroy()
        {
            if (_hpIncDecParticle != null)
            {
                Object.Destroy(_hpIncDecParticle);
                _hpIncDecParticle = null;
            }
        }
    }
}
