/*
 * Each frame, copies this buff's fire blessing value into the player's value and moves one
 * shuriken particle around the player on a flattened orbit. The particle is created on the first
 * update that finds its slot empty. End zeroes the player's value and removes the particle.
 * Destroy removes the particle and clears the slot.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FireBlessingBuff : BasePlayerBuff
    {
        protected SafeFloat _fireBlessingValue;

        protected BaseShurikenParticle[] _shrkPcls;

        protected int _num;

        public FireBlessingBuff(BasicPlayer player, float fireBlessingValue) : base(9999999.0f, player, 28)
        {
            _fireBlessingValue = new SafeFloat(0f);
            _fireBlessingValue.value = fireBlessingValue;
            _num = 1;
            // There is one slot per particle, and _num is fixed at 1 here.
            _shrkPcls = new BaseShurikenParticle[_num];
        }

        protected override void OnUpdate()
        {
            player.plyrFireBlessVal.value = _fireBlessingValue.value;
            CreateParticle();
            if (player.IsAlive() == false)
            {
                Remove();
            }
        }

        public void CreateParticle()
        {
            for (int i = 0; i < _num; i++)
            {
                BaseShurikenParticle shrkPcl;
                if (_shrkPcls[i] == null)
                {
                    Vector3 playerTopPos = player.GetPosition();
                    // The spawn point is 70 units above the player, but the orbit code below
                    // repositions the particle in the same frame.
                    playerTopPos.y += 70f;
                    shrkPcl = MonoBasicLevel.levelManager.GetShurikenManager().CreateShrk(13, playerTopPos);
                    _shrkPcls[i] = shrkPcl;
                }
                shrkPcl = _shrkPcls[i];
                // If creation gave null, this frame skips the particle, and the still-empty slot
                // makes the next frame try again.
                if (shrkPcl == null)
                {
                    continue;
                }
                // rad grows by 0.5 per second, offset by 0.25. For example, at Time.time 1.5, rad
                // is 1.0, so the yaw is 0 and the roll is 120 degrees.
                float rad = Time.time * 0.5f + 0.25f;
                Vector3 offset = Quaternion.Euler(0f, 360f * rad % 360f, 120f * rad % 360f) * Vector3.left * 120f;
                // A 120-unit vector pointing left is rotated, then its height is cut to 30%, so
                // the orbit is wide and flat.
                offset.y *= 0.3f;
                shrkPcl.GetTransform().position = player.GetPosition() + offset;
                shrkPcl.GetTransform().SetLocalEulerAnglesY(90f);
            }
        }

        public override void End()
        {
            player.plyrFireBlessVal.value = 0f;
            for (int i = 0; i < _num; i++)
            {
                if (_shrkPcls[i] != null)
                {
                    _shrkPcls[i].Remove();
                }
            }
        }

        public override void Destroy()
        {
            for (int i = 0; i < _num; i++)
            {
                if (_shrkPcls[i] != null)
                {
                    _shrkPcls[i].Remove();
                    _shrkPcls[i] = null;
                }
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
