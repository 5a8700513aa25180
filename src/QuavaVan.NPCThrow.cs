/*
 * Throws a projectile that travels from its start to a target point in 1 s along a simple
 * ballistic arc, with a shadow following it. When it lands, it hits entities of type 1073741824,
 * snaps to the ground, spawns an effect, triggers arnh().ajp and plays a sound. Damage falls off
 * with distance over 100. Being blocked sets the finished flag, so the landing effects are
 * skipped.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCThrow : BaseDynamicObject, IAttackerV2, IBlockee
    {
        public NPCThrow(GameObject obj, int x, int z, int targetX, int targetZ, int id) : base(obj, 536873984, (float) x, (float) z, id,
            false, false)
        {
            finished = false;
            mse = targetX;
            msf = targetZ;
            msd = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPCThrowExplode")) as GameObject)
                .GetComponent<AudioSource>();
            msd.loop = false;
            // Height is the ground height for this z (z * agxh) plus 240.
            knf.position = new Vector3(x, z * LevelConstants.agxh + 240f, z);
            msh = MonoBasicLevel.levelManager.arns().pl(knf, 0.6f, false, 1f, 0f, 2f);
            // Dividing by the 1 s flight time gives the per-second velocity on x and z.
            msi = (mse - knf.position.x) / 1f;
            msj = (msf - knf.position.z) / 1f;
            // msk is the vertical speed and msl the height above ground. With gravity at 2500,
            // height after 1 s is about 240 + 1010 - 1250 = 0, so the arc lands when msm runs out.
            msk = 1010f;
            msl = 240f;
            msm = 1f;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            // Calls aoqw with 720 per second, scaled by the frame time.
            knf.aoqw(msn * Time.deltaTime);
        }

        protected void mso(BasicPlayer player)
        {
            InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 1, 48 });
        }

        protected void mso()
        {
            mso(MonoBasicLevel.levelManager.arnk());
            // The guard stops the landing effect, sound and shake from repeating after the
            // projectile is finished. It also skips them if the projectile was blocked first.
            if (__nab897fbdedfa502b2d839b6a() == false)
            {
                knf.aopr(knf.position.z * LevelConstants.agxh);
                MonoBasicLevel.levelManager.arns().pp(knf.position);
                MonoBasicLevel.levelManager.arnh().ajp(msb, msc);
                if (AudioGeneralLogicV2.IsSoundMute() == false)
                {
                    msd.Play();
                }

                finished = true;
            }
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            msm -= Time.deltaTime;
            if (msm < 0d)
            {
                mso();
            }
            else
            {
                // This uses explicit Euler steps: the height is updated with the old speed first,
                // and then gravity is applied.
                knf.aopt(msi * Time.deltaTime);
                knf.aopv(msj * Time.deltaTime);
                msl += msk * Time.deltaTime;
                msk += -2500f * Time.deltaTime;
                knf.aopr(knf.position.z * LevelConstants.agxh + msl);
            }

            if (MonoBasicLevel.levelManager.arpa())
            {
                if (msd.isPlaying)
                {
                    msd.Pause();
                }
            }
            else if (msd.time != 0f)
            {
                if (AudioGeneralLogicV2.IsSoundMute() == false)
                {
                    msd.Play();
                }
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return finished;
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            // Delays destroying the sound object by the clip length so the landing sound can
            // finish.
            Object.Destroy(msd.gameObject, msd.clip.length);
            if (msh != null)
            {
                msh.zf();
                msh = null;
            }

            base.__n064b59039fc2d97b04d82933();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 100;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1f;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
            float dx = targetPosition.x - knf.position.x;
            float dz = targetPosition.z - knf.position.z;
            float distance = Mathf.Sqrt(dx * dx + dz * dz);
            // ratio goes from 1 at the impact point to 0 at 100 and is clamped at 0. Damage blends
            // from qko up to qkn for the level returned by aroz().
            float ratio = 1f - distance / 100f;
            ratio = ratio >= 0d ? ratio : 0f;
            int level = MonoBasicLevel.levelManager.aroz();
            float damage = EliteSkillData.qko(level) + ratio * (EliteSkillData.qkn(level) - EliteSkillData.qko(level));
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), damage,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f, true, 0f, 0f, (AttackData.AttackFeature) 0,
                (AttackData.AttackType) 1, (AttackData.AttackSource) 2, (AttackData.AttackRange) 2,
                (AttackData.AttackMode) 0, (AttackData.AttackLevel) 1));
        }

        public bool __n1041c8358b05357711c5ed04()
        {
            return true;
        }

        public float __n52ea4c3bb569c1f05997042a()
        {
            return 0.2f;
        }

        /// <summary>
        /// Being blocked only sets the finished flag, so mso's guard skips the landing effects.
        /// </summary>
        public void __n8193d835eb3a0be71e44c520()
        {
            finished = true;
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return MonoBasicLevel.levelManager.arnm().ahex(knj);
        }

        private const int EntityType = 536873984;
        protected float msb = 0.2f;
        protected float msc = 3f;
        private bool finished;
        protected AudioSource msd;
        protected int msn = 720;
        protected float mse;
        protected float msf;
        protected ShadowParticle msh;
        protected float msi;
        protected float msj;
        protected float msk;
        protected float msl;
        protected float msm;
    }
}
