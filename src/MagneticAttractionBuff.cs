/*
 * Adds a small effect that circles jyz and, every five seconds, pulls nearby enemies.
 * AttractEnemies collects collisions through InteractiveManager.Attack, moves each qualifying
 * BaseNPC to a fixed distance and sends it a hit through nyw. The IImmobilizer members report
 * mDamage and make a roll against mInvokeOdds. End stops the timer and destroys the effect object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MagneticAttractionBuff : BasePlayerBuff, IImmobilizer
    {
        private const float DistanceInterval = 5f;

        private const int ReducePointRatio = 500;

        private const int DistanceInNormal = 150;

        private GameObject mObjPrefab;

        protected SafeFloat mDamage;

        protected SafeFloat mInvokeOdds;

        private float mInvokeTimer;

        public MagneticAttractionBuff(BasicPlayer player, float odds, float dmg) : base(9999999f, player, 55)
        {
            mDamage = new SafeFloat(dmg);
            mInvokeOdds = new SafeFloat(odds);
            // The timer starts at 5, so the first pull happens five seconds in. End sets it to 0,
            // which stops both the pulls and the orbit updates.
            mInvokeTimer = 5f;
        }

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
            if (mObjPrefab == null)
            {
                // The effect object is instantiated from the asset bundle on the first update, and
                // again if End or Destroy has cleared it. zk is then called on its transform with
                // 3100.
                mObjPrefab = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/blackholesmall")) as GameObject);
                ShurikenParticleManager.zk(mObjPrefab.transform, 3100);
            }

            // The object is first placed at jyz; UpdateEffectPosition overwrites that position
            // while the timer is running.
            mObjPrefab.transform.position = jyz.__nbd4fc42a21f1f860a1030e6e();
            if (mInvokeTimer > 0f)
            {
                mInvokeTimer -= Time.deltaTime;
                if (mInvokeTimer <= 0f)
                {
                    mInvokeTimer = 5f;
                    AttractEnemies();
                }

                UpdateEffectPosition();
            }

            if (!jyz.__ne7cf46a078fed4fafd0b5e3a())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }
        }

        public void UpdateEffectPosition()
        {
            if (mObjPrefab != null)
            {
                // The object makes one orbit every five seconds on a 120-unit circle. At Time.time
                // 1.25, num is 0.25 and the angle is 90 degrees.
                float num = Time.time * 0.2f;
                var position = jyz.__nbd4fc42a21f1f860a1030e6e() +
                               Quaternion.Euler(new Vector3(0f, (360f * num) % 360f, 0f)) * Vector3.right * 120f;
                mObjPrefab.transform.position = position;
                TransformExtension.aopr(mObjPrefab.transform, jyz.__nbd4fc42a21f1f860a1030e6e().y + 70f);
            }
        }

        public override void End()
        {
            mInvokeTimer = 0f;
            if (mObjPrefab != null)
            {
                Object.Destroy(mObjPrefab);
                mObjPrefab = null;
            }
        }

        public override void Destroy()
        {
            Object.Destroy(mObjPrefab);
            mObjPrefab = null;
        }

        public override int GetBuffID()
        {
            // Returns the literal 500, which equals ReducePointRatio.
            return 500;
        }

        private void AttractEnemies()
        {
            // Gathers collisions for the listed codes with this buff as attacker; only BaseNPC
            // results are handled below.
            List<ICollision> list =
                InteractiveManager.Attack(this, EntityData.nvm(jyz.IsAlly()), 1, 3, 4, 5, 6, 7, 13);
            foreach (var current in list)
            {
                if (current is BaseNPC)
                {
                    var baseNPC = current as BaseNPC;
                    if (baseNPC.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        if (!baseNPC.apjd())
                        {
                            if (!baseNPC.__nd06c8c4e25bc1b0d9a54de5e())
                            {
                                if (!baseNPC.__n79cf34b187cf095e3735e2f8())
                                {
                                    // The NPC is moved to a point 150 units from this buff's
                                    // __nbd4fc42a21f1f860a1030e6e() position, in the direction of
                                    // the NPC. An NPC 400 units along +x ends up 150 units along
                                    // +x, whatever its starting distance.
                                    baseNPC.__na54938d7f4161098f0c3961f((current.__nbd4fc42a21f1f860a1030e6e() -
                                                                         __nbd4fc42a21f1f860a1030e6e()).normalized *
                                                                        150f + __nbd4fc42a21f1f860a1030e6e());
                                }

                                // This hit is sent even when __n79cf34b187cf095e3735e2f8 skipped
                                // the move above. Code 64 is added only while jyz.tsq.value is
                                // above zero.
                                List<int> list2 = new List<int>
							                    {
								                    4
							                    };
                                list2.AddRange((jyz.tsq.value <= 0f) ? new int[0] : new int[]
							                    {
								                    64
							                    });
                                ICollision fid = InteractiveManager.nyw(this, baseNPC, list2.ToArray());
                            }
                        }
                    }
                }
            }
        }

        public float __nf54b6bd467e5893e66a69e5e()
        {
            return mDamage.value;
        }

        public float __n3e6b344042971bc7334681df()
        {
            return 0f;
        }

        public bool __nd68f7bf845d67f3870c38017(float a)
        {
            // The threshold is the odds minus a, capped at PvPGeneralLogic.aaee when arpf() is
            // true. With odds 0.4 and a 0.1, a Random.value of 0.25 passes and 0.35 fails.
            float num = mInvokeOdds.value - a;
            float value = Random.value;
            if (MonoBasicLevel.levelManager.arpf())
            {
                num = Mathf.Min(num, PvPGeneralLogic.aaee);
            }

            return value <= num;
        }

        public IEntity __n52b8ce9529783f5de541b487()
        {
            return jyz;
        }
    }
}
