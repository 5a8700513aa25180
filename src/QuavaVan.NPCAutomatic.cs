/*
 * Drives an NPC that stays in the level for a limited time and can be hit, giving up its place
 * early once its hit pool is used up or a matching entity is found nearby. Each frame the update
 * method prunes floating damage texts, keeps a target, calls the subclass step and the proximity
 * check, then counts down two timers. When the shorter timer runs out, the shadow is released and
 * the fade flasher starts. When the longer one runs out, the object is marked finished. Incoming
 * hits feed the XPer pool, flash the renderer and stack damage texts so they do not overlap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPCAutomatic : BaseDynamicObject, IAttackeeV2, IAttackerV2, IAttractivee, IRatioAttackee
    {
        /// <summary>
        /// Passes the static mpg as the entity type. Creates the shadow, takes the level manager's
        /// arnk() result as the initial target, and builds an XPer of 1 whose callback is wired to
        /// arnf().agyd. mpp is a short hit flash, and mpu is a slower flash toward the faint colour
        /// mpt; both work on the first child renderer.
        /// </summary>
        public NPCAutomatic(GameObject obj, int x, int z, int id) : base(obj, mpg, (float) x, (float) z, id, true, false)
        {
            mph = false;
            mpi = MonoBasicLevel.levelManager.arns().pl(knf, 0.6f, false, 1f, 0f, 2f);
            mpj = MonoBasicLevel.levelManager.arnk();
            mpk = 0f;
            mpl = 0f;
            mpm = 1f;
            mpq = new XPer(1f, false, new Action<float,float,float>(MonoBasicLevel.levelManager.arnf().agyd));
            mpp = new Flasher(knd.GetComponentInChildren<Renderer>(), NPCData.cae, 0.04f, 0.04f, 0.04f, 1, default(Color?), 0f, true);
            mpu = new Flasher(knd.GetComponentInChildren<Renderer>(), mpt, 0.3f, 0f, 0f, 2, default(Color?), 0f, true);
            mpr = new List<GameObject>();
            // Must run last, since the virtual hook may rely on the fields set above.
            __naf6e7a8f6997348343d9e0e7();
        }

        /// <summary>
        /// The body is empty, so every field keeps its default value and a subclass using this
        /// constructor has to set up the flashers, the list, the XPer and the timers itself.
        /// </summary>
        protected NPCAutomatic(GameObject obj, int type, int x, int z, int id) : base(obj, type, (float) x, (float) z, id, true, false)
        {
        }

        /// <summary>
        /// mpv is the lifetime and mpw the point where the fade starts. With 3 the result is 3 -
        /// 0.3 + 0.1 = 2.8, so the fade begins 0.2 s before the object is marked finished.
        /// </summary>
        protected virtual void __naf6e7a8f6997348343d9e0e7()
        {
            mpv = 3f;
            mpw = mpv - 0.3f + 0.1f;
        }

        /// <summary>
        /// Subclasses must override this before it is called, because the base version only throws.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // Damage texts may be destroyed elsewhere, so dead entries are dropped here.
            // Decrementing index re-checks the element that shifted into the removed slot.
            for (int index = 0; index < mpr.Count; index++)
            {
                if (mpr[index] == null)
                {
                    mpr.RemoveAt(index);
                    index--;
                }
            }

            __ne8fbc046b37b15f6f6b27470();
            __n6273ce2923ece709dc889c21();
            __nbbd1748549b34a7a5d455ebf();
            // Once the pool is used up and the fade has not started, the timers are forced to
            // about 0.2 s and 0. That makes mpw fire in this same frame, and the object finishes
            // roughly 0.2 s later. After mpu starts, this branch is skipped and the short
            // countdown simply continues.
            if (mpy() && !mpu.aozx())
            {
                mpv = 0.20000002f;
                mpw = 0f;
            }
            else
            {
                mpv = mpv - Time.deltaTime;
                mpw = mpw - Time.deltaTime;
            }

            if (mpv <= 0f)
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }

            if (mpw <= 0f)
            {
                // The shadow is released once and the field is nulled, so later frames do not
                // release it again.
                if (mpi != null)
                {
                    mpi.zf();
                    mpi = null;
                }

                if (!mpu.aozx())
                {
                    mpu.aozw(1);
                }
            }

            if (mpu != null)
            {
                mpu.Update();
            }

            if (mpp != null)
            {
                mpp.Update();
            }
        }

        /// <summary>
        /// Picks the arnk() target again if the current one is missing, inactive, or classified
        /// under 1073741824.
        /// </summary>
        protected virtual void __ne8fbc046b37b15f6f6b27470()
        {
            if (mpj == null || (mpj as ICollision).__ne7cf46a078fed4fafd0b5e3a() == false ||
                EntityClassifier.MatchAssignation((mpj as ICollision).__ndbc1b4c900ffe48d575b5da5(), 1073741824))
            {
                mpj = MonoBasicLevel.levelManager.arnk();
            }
        }

        /// <summary>
        /// The per-frame update calls this on every tick, so any subclass that is used must
        /// override it.
        /// </summary>
        protected virtual void __n6273ce2923ece709dc889c21()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Skipped while fading. A non-null result from nyw, using the nvi types and flag 1, sets
        /// the same short timers as an empty pool.
        /// </summary>
        protected virtual void __nbbd1748549b34a7a5d455ebf()
        {
            if (mpu.aozx())
            {
                return;
            }

            ICollision target = InteractiveManager.nyw(this, EntityData.nvi, new int[] { 1 });
            if (target != null)
            {
                mpv = 0.20000002f;
                mpw = 0f;
            }
        }

        protected void mpy(AudioSource source)
        {
            if (AudioGeneralLogicV2.IsSoundMute() == false)
            {
                source.Play();
            }
        }

        /// <summary>
        /// Active means not finished and the transform still exists.
        /// </summary>
        public override bool __ne7cf46a078fed4fafd0b5e3a()
        {
            return __nab897fbdedfa502b2d839b6a() == false && knf != null;
        }

        public virtual void __n68aa2e2ee5dff96e3355e6c7()
        {
            mph = true;
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return mph;
        }

        /// <summary>
        /// Returns 0 once the pool is used up and 30 before that.
        /// </summary>
        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            if (mpy())
            {
                return 0;
            }

            return 30;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 100;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }

        /// <summary>
        /// Deals mpm damage, which is 1 after construction. The bool is true when the target lies
        /// left of this object on x.
        /// </summary>
        public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), mpm,
                target.__nbd4fc42a21f1f860a1030e6e().x < knf.position.x, true, 0f, 0f, (AttackData.AttackFeature) 0,
                (AttackData.AttackType) 1, (AttackData.AttackSource) 0, (AttackData.AttackRange) 2,
                (AttackData.AttackMode) 0, (AttackData.AttackLevel) 1));
        }

        public bool mpy()
        {
            return mpq.arek();
        }

        /// <summary>
        /// Returns false for null data or an exception. Returns true without applying damage if the
        /// pool is already used up.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision attacker, AttackData attackData)
        {
            try
            {
                if (attackData == null)
                {
                    return false;
                }

                float damage = DataLogicV2.abif(this, attackData);
                AttackData.AttackLevel level = attackData.aqxo();
                AttackData.AttackMode mode = attackData.aqxn();
                if (mpq.arek())
                {
                    return true;
                }

                mpq.acpn(damage);
                mpp.aozw(1);
                // Only mode 1 produces stacked texts tracked in mpr. Other modes show an untracked
                // text.
                if (mode == (AttackData.AttackMode) 1)
                {
                    GameObject damageText = MonoBasicLevel.levelManager.arnj().agoq(level, (int) damage, knf.position, true);
                    if (mpr.Count > 0)
                    {
                        // gap is the height of the newest text above this object, minus 90. If the
                        // newest entry is null, gap falls back to mps, so no shift happens.
                        // Example: with mps 20 and the newest text 100 above, gap is 10, so every
                        // live text moves by 20 - 10 = 10 before the new one is added.
                        float gap = !(mpr[mpr.Count - 1] == null)
                            ? mpr[mpr.Count - 1].transform.position.y - __nbd4fc42a21f1f860a1030e6e().y - 90f
                            : mps;
                        if (gap < mps)
                        {
                            int index;
                            for (index = 0; index < mpr.Count; index++)
                            {
                                // Unity's bool conversion skips destroyed objects.
                                if (mpr[index])
                                {
                                    mpr[index].transform.aopu(mps - gap);
                                }
                            }
                        }
                    }

                    mpr.Add(damageText);
                }
                else
                {
                    MonoBasicLevel.levelManager.arnj().agoq(level, (int) damage, knf.position, false);
                }

                return true;
            }
            catch (Exception exception)
            {
                SuperDebug.LogError(10, "NPCAutomatic.BeHit Error: " + exception.Message + "\n" + exception.StackTrace);
                return false;
            }
        }

        public float __nd243d708714f4b44c7bcd4db()
        {
            return mpq.GetCurrent();
        }

        public override Vector3 __nbd4fc42a21f1f860a1030e6e()
        {
            return knf.position;
        }

        public bool __n9b72cde5046c103643401df8()
        {
            return true;
        }

        public void __nd7fc808ff16cc2c88d1d4116()
        {
        }

        public void __nb54c26f3f5dd6a451639c64c(ICollision target)
        {
            mpj = target as IAttackeeV2;
        }

        protected const float moz = 0.05f;
        public const float mpa = 0.3f;
        public const float mpb = 0f;
        public const float mpc = 0f;
        public const int mpd = 0;
        public const int mpe = 1;
        public const int mpf = 2;
        protected static int mpg;
        public static int kesi_ID { get => mpg; set => mpg = value; }
        /// <summary>
        /// Finished flag, read by __nab897fbdedfa502b2d839b6a.
        /// </summary>
        protected bool mph;
        protected ShadowParticle mpi;
        protected IAttackeeV2 mpj;
        protected float mpk;
        protected float mpl;
        protected float mpm;
        protected float mpn;
        protected int mpo;
        protected Flasher mpp;
        protected XPer mpq;
        /// <summary>
        /// Damage texts in the order they were spawned; the last entry is the newest.
        /// </summary>
        protected List<GameObject> mpr;
        /// <summary>
        /// Minimum spacing used when stacking damage texts.
        /// </summary>
        protected int mps = 20;
        protected Flasher mpu;
        protected float mpv;
        protected float mpw;
        protected float[] mpx;
        public static readonly Color mpt = new Color(1f, 1f, 1f, 0.1f);
    }
}
