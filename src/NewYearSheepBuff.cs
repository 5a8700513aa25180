/*
 * Attaches particle effect 30 to jyz for an effectively unlimited time. Each update creates the
 * effect if needed, moves it to jyz and calls aopu with 220. The buff calls
 * __n68aa2e2ee5dff96e3355e6c7 once jyz.__ne7cf46a078fed4fafd0b5e3a() is false.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NewYearSheepBuff : BasePlayerBuff
    {
        private BaseShurikenParticle mBuffEffect;

        public NewYearSheepBuff(BasicPlayer player) : base(9999999f, player, 42)
        {
        }

        protected override void OnUpdate()
        {
            // The effect is made in OnUpdate rather than Begin, and it is made again after End or
            // Destroy has cleared the field.
            if (mBuffEffect == null)
            {
                mBuffEffect = MonoBasicLevel.levelManager.arnt()
                    .zk(30, jyz.__nbd4fc42a21f1f860a1030e6e(), null);
            }

            mBuffEffect.__n2b4c342f5433ebe591a1da77().position = jyz.__nbd4fc42a21f1f860a1030e6e();
            TransformExtension.aopu(mBuffEffect.__n2b4c342f5433ebe591a1da77(), 220f);
            if (!jyz.__ne7cf46a078fed4fafd0b5e3a())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }
        }

        public override void End()
        {
            // End and Destroy share the same release-and-null step, so calling both is harmless.
            if (mBuffEffect != null)
            {
                mBuffEffect.__n01ba4719c80b6fe911b091a7();
                mBuffEffect = null;
            }
        }

        public override void Destroy()
        {
            if (mBuffEffect != null)
            {
                mBuffEffect.__n01ba4719c80b6fe911b091a7();
                mBuffEffect = null;
            }
        }

        public override void OnPause()
        {
        }

        public override void OnReIn()
        {
        }

        public IEntity GetOwner()
        {
            return jyz;
        }
    }
}
