/*
 * Keeps particle effect 15 on jyz while the buff lasts. Each frame, OnUpdate creates the effect if
 * needed, moves it to jyz's position and calls aopu with 80. It calls __n68aa2e2ee5dff96e3355e6c7
 * once jyz.__ne7cf46a078fed4fafd0b5e3a() returns false.
 */
using UnityEngine;

namespace QuavaVan
{
    public class LiveMusicBuff : BasePlayerBuff
    {
        private BaseShurikenParticle mBuffEffect;

        public LiveMusicBuff(BasicPlayer player) : base(9999999f, player, 29)
        {
        }

        protected override void OnUpdate()
        {
            // The effect is created on the first update rather than in Begin, and it is created
            // again if End or Destroy has cleared the field.
            if (mBuffEffect == null)
            {
                mBuffEffect = MonoBasicLevel.levelManager.arnt()
                    .zk(15, jyz.__nbd4fc42a21f1f860a1030e6e(), null);
            }

            mBuffEffect.__n2b4c342f5433ebe591a1da77().position = jyz.__nbd4fc42a21f1f860a1030e6e();
            TransformExtension.aopu(mBuffEffect.__n2b4c342f5433ebe591a1da77(), 80f);
            if (!jyz.__ne7cf46a078fed4fafd0b5e3a())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }
        }

        public override void End()
        {
            // End and Destroy both release the effect and null the field, so if both run, the
            // effect is released only once.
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
