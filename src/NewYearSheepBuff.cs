using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Decorative effect that follows the owner and ends with the owner.
    /// </summary>
    public class NewYearSheepBuff : BasePlayerBuff
    {
        private BaseShurikenParticle mBuffEffect;

        public NewYearSheepBuff(BasicPlayer player) : base(9999999f, player, 42)
        {
        }

        protected override void __n4a64a107f0cb32536e5bce6c()
        {
            if (mBuffEffect == null)
            {
                // The effect is created lazily on the first update and again after it has been
                // released.
                mBuffEffect = MonoBasicLevel.levelManager.arnt()
                    .zk(30, jyz.__nbd4fc42a21f1f860a1030e6e(), null);
            }

            mBuffEffect.__n2b4c342f5433ebe591a1da77().position = jyz.__nbd4fc42a21f1f860a1030e6e();
            // Held at height 220; a null spawn from zk would throw above this.
            TransformExtension.aopu(mBuffEffect.__n2b4c342f5433ebe591a1da77(), 220f);
            if (!jyz.__ne7cf46a078fed4fafd0b5e3a())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }
        }

        /// <summary>
        /// Both cleanup methods release the effect and null it, so calling either twice is
        /// harmless.
        /// </summary>
        public override void __n084fed08b978af4d7d196a74()
        {
            if (mBuffEffect != null)
            {
                mBuffEffect.__n01ba4719c80b6fe911b091a7();
                mBuffEffect = null;
            }
        }

        public override void __n58f7b0780592032e4d8602a3()
        {
            if (mBuffEffect != null)
            {
                mBuffEffect.__n01ba4719c80b6fe911b091a7();
                mBuffEffect = null;
            }
        }

        public override void __ne52d9c508c502347344d8c07()
        {
        }

        public override void __nbeead77994cf573341ec17b5()
        {
        }

        public IEntity GetOwner()
        {
            return jyz;
        }
    }
}
