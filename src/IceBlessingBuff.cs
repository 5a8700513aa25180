/*
 * Each frame, copies this buff's ice blessing value into the player's value and moves one shuriken
 * particle around the player on a flattened orbit. The particle is created on the first update
 * that finds its slot empty. End zeroes the player's value and removes the particle. Destroy
 * removes the particle and clears the slot.
 */
using UnityEngine;

namespace QuavaVan
{
    public class IceBlessingBuff : BasePlayerBuff
    {
        protected SafeFloat _iceBlessingValue;

        protected BaseShurikenParticle[] _shrkPcls;

        protected int _num;

        public IceBlessingBuff(BasicPlayer player, float iceBlessingValue) : base(9999999.0f, player, 27)
        {
            _iceBlessingValue = new SafeFloat(0f);
            _iceBlessingValue.value = iceBlessingValue;
            _num = 1;
            // There is one slot per particle, and _num is fixed at 1 here.
            _shrkPcls = new BaseShurikenParticle[_num];
        }

        protected override void OnUpdate()
        {
            player.plyrIceBlessVal.value = _iceBlessingValue.value;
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
                    // The particle spawns 70 units above the player, and the orbit code
                    // repositions it in the same frame.
                    playerTopPos.y += 70f;
                    shrkPcl = MonoBasicLevel.levelManager.GetShurikenManager().CreateShrk(12, playerTopPos);
                    _shrkPcls[i] = shrkPcl;
                }
                shrkPcl = _shrkPcls[i];
                // A null result from creation skips this frame, and the empty slot makes the next
                // frame retry.
                if (shrkPcl == null)
                {
                    continue;
                }
                // Unlike the fire blessing, the orbit has no phase offset and starts from a
                // right-pointing vector. For example, at Time.time 2, rad is 1, so the yaw is 0
                // and the roll is 120 degrees.
                float rad = Time.time * 0.5f;
                Vector3 offset = Quaternion.Euler(0f, 360f * rad % 360f, 120f * rad % 360f) * Vector3.right * 120f;
                // The height is cut to 30% of the rotated 120-unit vector, which flattens the
                // orbit.
                offset.y *= 0.3f;
                shrkPcl.GetTransform().position = player.GetPosition() + offset;
                shrkPcl.GetTransform().SetLocalEulerAnglesY(90f);
            }
        }

        public override void End()
        {
            player.plyrIceBlessVal.value = 0f;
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
