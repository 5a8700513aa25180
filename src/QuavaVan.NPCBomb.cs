/*
 * Runs a bomb with a 3 s fuse. While the fuse burns, the animation and two flashers play. When the
 * fuse expires, the bomb hits entities of type 1073741824, spawns an effect, triggers arnh().ajp
 * and plays its explosion sound. Damage falls off linearly with ground distance across the 160
 * range the bomb reports. The sound source is a separate object: it is paused while arpa() is true
 * and destroyed only after its clip length once the bomb is disposed.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCBomb : BaseDynamicObject, IAttackerV2
    {
        public NPCBomb(GameObject obj, int x, int z, int id) : base(obj, EntityType, (float) x, (float) z, id, true, false)
        {
            exploded = false;
            fuseTime = 3f;
            mqi = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPCBombExplode")) as GameObject)
                .GetComponent<AudioSource>();
            mqi.loop = false;
            // A speed of length / 3 makes the clip last exactly 3 s to match the fuse. For
            // example, a 1.5 s clip plays at 0.5 speed.
            kne["NPCBombAni"].speed = kne["NPCBombAni"].length / 3f;
            kne.Play("NPCBombAni");
            // Both flashers use a period of 1E+09, so they effectively run once from opaque white
            // toward transparent white. The ground shader is swapped before the ground flasher is
            // built.
            mqj = new Flasher((knf.Find("NPCBomb_Skin")).renderer as SkinnedMeshRenderer, mql, 0.5f, 1E+09f, 0f, 2,
                mqm, 0f, true);
            (knf.Find("BombGround").GetComponent<MeshRenderer>()).material.shader =
                Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            mqk = new Flasher(knf.Find("BombGround").GetComponent<MeshRenderer>(), mql, 0.5f, 1E+09f, 0f, 2, mqm, 0f,
                true);
            mqj.aozw(1);
            mqk.aozw(1);
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            if (mqj.aozx())
            {
                mqj.Update();
                mqk.Update();
            }
        }

        protected void mqn(BasicPlayer player)
        {
            InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 1 });
        }

        protected void mqn()
        {
            mqn(MonoBasicLevel.levelManager.arnk());
            MonoBasicLevel.levelManager.arns().pq(knf.position);
            MonoBasicLevel.levelManager.arnh().ajp(mqg, mqh);
            if (AudioGeneralLogicV2.IsSoundMute() == false)
            {
                mqi.Play();
            }

            exploded = true;
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            fuseTime -= Time.deltaTime;
            if (fuseTime < 0d)
            {
                mqn();
            }

            // Pauses while arpa() is true. A non-zero playback time means the explosion sound has
            // already started, so it resumes afterwards.
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (mqi.isPlaying)
                {
                    mqi.Pause();
                }
            }
            else if (mqi.time != 0f)
            {
                if (AudioGeneralLogicV2.IsSoundMute() == false)
                {
                    mqi.Play();
                }
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return exploded;
        }

        /// <summary>
        /// Delays destroying the sound object by the clip length so the explosion can finish after
        /// the bomb is gone.
        /// </summary>
        public override void __n064b59039fc2d97b04d82933()
        {
            Object.Destroy(mqi.gameObject, mqi.clip.length);
            base.__n064b59039fc2d97b04d82933();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return 160;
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
            // ratio goes from 1 at the centre to 0 at 160 and is clamped at 0. At distance 40,
            // ratio is 0.75, and damage is qkm + 0.75 * (qkl - qkm) for the current level.
            float ratio = 1f - distance / 160f;
            ratio = ratio >= 0d ? ratio : 0f;
            int level = MonoBasicLevel.levelManager.aroz();
            float damage = EliteSkillData.qkm(level) + ratio * (EliteSkillData.qkl(level) - EliteSkillData.qkm(level));
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), damage,
                target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f, true, 0f, 0f, (AttackData.AttackFeature) 0,
                (AttackData.AttackType) 1, (AttackData.AttackSource) 2, (AttackData.AttackRange) 2,
                (AttackData.AttackMode) 0, (AttackData.AttackLevel) 1));
        }

        /// <summary>
        /// Hits are credited to the entity that arnm().ahex returns for knj.
        /// </summary>
        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return MonoBasicLevel.levelManager.arnm().ahex(knj);
        }

        private const int EntityType = 536873728;
        protected const float mqa = 0.5f;
        protected const float mqb = 1E+09f;
        protected const float mqc = 0f;
        protected const int mqd = 1;
        private bool exploded;
        private float fuseTime;
        protected float mqg = 0.2f;
        protected float mqh = 3f;
        protected AudioSource mqi;
        protected Flasher mqj;
        protected Flasher mqk;
        protected static readonly Color mql = new Color(1f, 1f, 1f, 1f);
        protected static readonly Color mqm = new Color(1f, 1f, 1f, 0f);
    }
}
