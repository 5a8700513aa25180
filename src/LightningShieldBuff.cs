/*
 * Builds a lightning aura around jyz. Every mShockTimer seconds, OnUpdate calls
 * InteractiveManager.nyy with this buff as the attacker. While the timer runs, it also keeps up to
 * mMaxLightningBall particle balls circling jyz. The interface members give the attack data, range
 * and trigger roll that the interaction code reads back from this object. End stops the timer and
 * releases the balls but leaves the array slots set; Destroy releases the balls and clears the
 * slots.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class LightningShieldBuff : BasePlayerBuff, IAttackerV2, IEntity, IImmobilizer
    {
        private const int ReducePointRatio = 300;

        private const string BallLightning = "Effect/PureParticle/BallLightning";

        private SafeFloat mDamage;
        private SafeFloat mInvokeOdds;

        private SafeFloat mEffectDmgRange;
        private float mShockTimer = 1f;

        private int mMaxLightningBall = 3;
        private float mInvokeTimer;
        /// <summary>
        /// There is one slot per circling ball, sized from mMaxLightningBall (3) in the
        /// constructor, and UpdateLightningBalls refills any slot that is null.
        /// </summary>
        private BaseShurikenParticle[] mLightningBalls;

        public LightningShieldBuff(BasicPlayer player, float dmg, float odds, float range) : base(9999999f, player, 30)
        {
            mDamage = new SafeFloat(dmg);
            mInvokeOdds = new SafeFloat(odds);
            mEffectDmgRange = new SafeFloat(range);
            // Because the timer starts full, the first nyy call comes one second after the buff
            // starts, and a positive timer is what lets the OnUpdate block run at all.
            mInvokeTimer = mShockTimer;
            mLightningBalls = new BaseShurikenParticle[mMaxLightningBall];
        }

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
            // End sets the timer to 0, so after End neither the shocks nor the ball updates run.
            if (mInvokeTimer > 0f)
            {
                mInvokeTimer -= Time.deltaTime;
                if (mInvokeTimer <= 0f)
                {
                    mInvokeTimer = mShockTimer;
                    List<int> list = new List<int>
				    {
					    1,
					    4
				    };
                    // Code 64 is added only while jyz.tsq.value is above zero, so the array is
                    // either {1, 4} or {1, 4, 64}.
                    list.AddRange((jyz.tsq.value <= 0f) ? new int[0] : new int[]
				    {
					    64
				    });
                    List<ICollision> list3 = InteractiveManager.nyy(this, EntityData.nvl(jyz.IsAlly()), list.ToArray(), default(int?));
                }
                UpdateLightningBalls();
            }
            if (!jyz.__ne7cf46a078fed4fafd0b5e3a())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }
        }

        public override void End()
        {
            for (int i = 0; i < mMaxLightningBall; i++)
            {
                if (mLightningBalls[i] != null)
                {
                    mLightningBalls[i].__n01ba4719c80b6fe911b091a7();
                }
            }

            mInvokeTimer = 0f;
        }

        public void UpdateLightningBalls()
        {
            for (int i = 0; i < mMaxLightningBall; i++)
            {
                // A missing ball is spawned from effect id 5, 70 units above jyz's position.
                if (mLightningBalls[i] == null)
                {
                    var vector = jyz.__nbd4fc42a21f1f860a1030e6e();
                    vector.y += 70f;
                    BaseShurikenParticle baseShurikenParticle =
                        MonoBasicLevel.levelManager.arnt().zk(5, vector, null);
                    mLightningBalls[i] = baseShurikenParticle;
                }

                var ballEffect = mLightningBalls[i];
                // If zk returned null, the method stops here, and the later slots stay unplaced
                // until the next frame.
                if (ballEffect == null) return;
                // The phase makes one full turn every two seconds, and each ball sits a third of a
                // turn from the next. At Time.time 1 with i = 1, num is 0.5 + 0.333 = 0.833, which
                // gives 300 degrees on a 100-unit circle around jyz.
                float num = Time.time * 0.5f + (float)i * 1f / (float)mMaxLightningBall;
                var position = jyz.__nbd4fc42a21f1f860a1030e6e() +
                               Quaternion.Euler(new Vector3(0f, (360f * num) % 360f, 0f)) * Vector3.right * 100f;
                ballEffect.__n2b4c342f5433ebe591a1da77().position = position;
                // aopr is given jyz's height plus 70, the same offset used when the ball was
                // spawned.
                TransformExtension.aopr(ballEffect.__n2b4c342f5433ebe591a1da77(),
                    jyz.__nbd4fc42a21f1f860a1030e6e().y + 70f);
            }
        }

        public override void Destroy()
        {
            for (int i = 0; i < mMaxLightningBall; i++)
            {
                if (mLightningBalls[i] != null)
                {
                    mLightningBalls[i].__n01ba4719c80b6fe911b091a7();
                    mLightningBalls[i] = null;
                }
            }
        }

        public IEntity __n52b8ce9529783f5de541b487()
        {
            return jyz;
        }

        public override int GetBuffID()
        {
            return ReducePointRatio;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            // Damage comes from mDamage. The bool argument is true when the collision's x is less
            // than jyz's x. The AttackData is passed through DataLogicV2.abif before being
            // returned.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), mDamage.value,
                a.__nbd4fc42a21f1f860a1030e6e().x - jyz.__nbd4fc42a21f1f860a1030e6e().x < 0f, false, 0f, 0f,
                AttackData.AttackFeature.Player_Electric, AttackData.AttackType.X, AttackData.AttackSource.Battle,
                AttackData.AttackRange.X, AttackData.AttackMode.Normal, AttackData.AttackLevel.Critical));
        }

        public int __nce43ee4403938454977cd110()
        {
            return jyz.__nce43ee4403938454977cd110();
        }

        public float __nf54b6bd467e5893e66a69e5e()
        {
            // The range handed out through this interface is the range given to the constructor.
            return mEffectDmgRange.value;
        }

        public float __n3e6b344042971bc7334681df()
        {
            return 0f;
        }

        public bool __nd68f7bf845d67f3870c38017(float a)
        {
            // With mInvokeOdds 0.3 and a = 0.1, the threshold is 0.2, so a Random.value of 0.15
            // passes and 0.25 fails. When arpf() is true, the threshold is also capped at
            // PvPGeneralLogic.aaee.
            float num = mInvokeOdds.value - a;
            float value = Random.value;
            if (MonoBasicLevel.levelManager.arpf())
            {
                num = Mathf.Min(num, PvPGeneralLogic.aaee);
            }

            return value <= num;
        }
    }
}
