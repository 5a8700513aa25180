/*
 * Shows a pumpkin shuriken particle on the player while the buff lasts. The particle is created on
 * the first update that finds it missing and is removed on End or Destroy. The buff removes itself
 * once the player is no longer alive.
 */
using UnityEngine;

namespace QuavaVan
{
    public class HalloweenPumpkinBuff : BasePlayerBuff
    {
        private BaseShurikenParticle _halloweenPumpkinParticle;

        public HalloweenPumpkinBuff(BasicPlayer player) : base(9999999.0f, player, 35)
        {
        }

        protected override void OnUpdate()
        {
            // Because the particle is created lazily, an update after End or Destroy has nulled it
            // would create a new one.
            if (_halloweenPumpkinParticle == null)
            {
                _halloweenPumpkinParticle = MonoBasicLevel.levelManager.GetShurikenManager().CreateShrk(25, player.GetPosition());
            }
            _halloweenPumpkinParticle.GetTransform().position = player.GetPosition();
            _halloweenPumpkinParticle.GetTransform().SetLocalEulerAnglesY(150f);
            // The x angle is 80 when the player is on the sprite left, and -80 otherwise.
            _halloweenPumpkinParticle.GetTransform().SetLocalEulerAnglesX((float)((!player.IsOnSpriteLeft()) ? -80 : 80));
            if (player.IsAlive() == false)
            {
                Remove();
            }
        }

        public override void End()
        {
            if (_halloweenPumpkinParticle != null)
            {
                _halloweenPumpkinParticle.Remove();
                _halloweenPumpkinParticle = null;
            }
        }

        public override void Destroy()
        {
            if (_halloweenPumpkinParticle != null)
            {
                _halloweenPumpkinParticle.Remove();
                _halloweenPumpkinParticle = null;
            }
        }

        public override void OnPause()
        {
        }

        public override void OnReIn()
        {
        }

        public IEntity GetAttacker()
        {
            return player;
        }
    }
}
