/*
 * For the buff's time, writes mSpeed into jyz.tsu every frame and shows effect 70 attached to
 * jyz's hips. End writes 0 back to tsu and returns the effect through arnt().zk.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MortalStrikeBuff : BasePlayerBuff
    {
        protected BaseShurikenParticle mActionEffect;

        private SafeFloat mSpeed;

        public MortalStrikeBuff(BasicPlayer player, float spd, float time) : base(time, player, 68)
        {
            mSpeed = new SafeFloat(spd);
        }

        public override void Begin()
        {
            mActionEffect =
                MonoBasicLevel.levelManager.arnt().zk(70, new Vector3(0f, 0f, 0f), null);
            if (mActionEffect != null)
            {
                // Parenting to the hips makes the effect follow that bone, and the local offset
                // places it relative to the bone.
                mActionEffect.__n2b4c342f5433ebe591a1da77().parent = jyz.GetPLHips();
                mActionEffect.__n2b4c342f5433ebe591a1da77().localPosition = new Vector3(30f, 140f, -5f);
            }
        }

        protected override void OnUpdate()
        {
            if (jyz.apos())
            {
                __n68aa2e2ee5dff96e3355e6c7();
                return;
            }

            // The value is rewritten every frame, so any other write to tsu during the buff is
            // overwritten until End sets 0.
            jyz.tsu.value = mSpeed.value;
            if (mActionEffect != null)
            {
                // aoqb is passed -5 when __n1f18d650d205d71d934c3646() is true and 5 otherwise.
                TransformExtension.aoqb(mActionEffect.__n2b4c342f5433ebe591a1da77(),
                    !jyz.__n1f18d650d205d71d934c3646() ? 5 : -5);
            }
        }

        public override void End()
        {
            jyz.tsu.value = 0f;
            if (mActionEffect != null)
            {
                MonoBasicLevel.levelManager.arnt().zk(70, mActionEffect);
            }
        }
    }
}
