/*
 * Burns a ground area that hits its targets every 0.5 s until its lifetime runs out. In the final
 * mrf seconds, the looping sound fades out, particle emission stops and the ground flasher starts.
 * Which entity types are hit depends on the owner's __n025988bb70dbf30b6dc64ff8 flag. The spawned
 * particle object and sound object are destroyed when the area is disposed.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCFireArea : BaseDynamicObject, IAttackerV2, IRemovee
    {
        public NPCFireArea(GameObject obj, int x, int z, int id, float damage, float duration, float areaRange, BaseNPC owner) : base(obj, 536876032,
            (float) x, (float) z, id, true, false)
        {
            this.damage = damage;
            hitTimer = 0f;
            finished = false;
            lifetime = duration;
            range = areaRange;
            mqy = owner;
            mqz = Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/ArrowFireParticle")) as
                GameObject;
            mqz.transform.position = knf.position;
            // Render queue 3100 sets the draw order of the fire particles relative to other
            // transparent geometry.
            mqz.transform.Find("FireFireParticle").renderer.materials[0].renderQueue = 3100;
            groundFlasher = new Flasher(mqz.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>(), mre, mrf, mrg,
                mrh, 2, default(Color?), 0f, true);
            (mqz.transform.Find("FireGround").GetComponentInChildren<MeshRenderer>()).material.shader =
                Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            mrb = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ThrowBLoop")) as
                GameObject).GetComponent<AudioSource>();
            mrb.loop = true;
            if (AudioGeneralLogicV2.IsSoundMute() == false)
            {
                mrb.Play();
            }

            // The starting volume is kept as the base for the fade-out.
            mrc = mrb.volume;
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                if (mrb.isPlaying)
                {
                    mrb.Pause();
                }
            }
            else if (mrb.time != 0f)
            {
                if (AudioGeneralLogicV2.IsSoundMute() == false)
                {
                    if (mrb.isPlaying == false)
                    {
                        mrb.Play();
                    }
                }
            }

            // Volume scales linearly over the last mrf seconds. With mrf 1 and 0.5 s left, it
            // plays at half of mrc.
            if (lifetime < mrf)
            {
                if (mrb.isPlaying)
                {
                    mrb.volume = lifetime / mrf * mrc;
                }
            }

            // hitTimer starts at 0, so the first update already deals a hit. After that, hits come
            // every mrd seconds.
            hitTimer -= Time.deltaTime;
            if (hitTimer < 0f)
            {
                hitTimer = mrd;
                int[] targetTypes;
                // A null owner falls back to the nvg target set.
                if (mqy != null && mqy.__n025988bb70dbf30b6dc64ff8())
                {
                    targetTypes = EntityData.nva;
                }
                else
                {
                    targetTypes = EntityData.nvg;
                }

                InteractiveManager.nyy(this, targetTypes, new int[] { 1 });
            }

            lifetime -= Time.deltaTime;
            // Finishes once lifetime drops below 0. In the last mrf seconds before that, emission
            // is switched off so the remaining particles can die out.
            if (lifetime < 0d)
            {
                finished = true;
            }
            else if (lifetime < mrf)
            {
                mqz.transform.Find("FireFireParticle").particleEmitter.emit = false;
            }
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return finished;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            // The flasher is started only once, when the fade window is reached, but it is updated
            // every call.
            if (lifetime < mrf)
            {
                if (groundFlasher.aozx() == false)
                {
                    groundFlasher.aozw(mri);
                }
            }

            groundFlasher.Update();
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            if (mqz != null)
            {
                Object.Destroy(mqz);
            }

            if (mrb != null)
            {
                mrb.Stop();
                Object.Destroy(mrb.gameObject);
            }

            base.__n064b59039fc2d97b04d82933();
        }

        /// <summary>
        /// Both reach values truncate the float range to an int.
        /// </summary>
        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return (int) range;
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            return (int) range;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 3.030303f;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            // Deals the fixed damage given at construction. It uses feature 1, type 4 and range 0,
            // and the direction comes from the target's own __n1f18d650d205d71d934c3646 flag.
            return DataLogicV2.abif(new AttackData(__n52b8ce9529783f5de541b487(), damage, target.__n1f18d650d205d71d934c3646() == false, false, 0f, 0f, (AttackData.AttackFeature)1, (AttackData.AttackType)4, (AttackData.AttackSource)0, (AttackData.AttackRange)0, (AttackData.AttackMode)0, (AttackData.AttackLevel)1));
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return mqy;
        }

        public float mrj()
        {
            return lifetime;
        }

        public void mrj(float value)
        {
            lifetime = value;
        }

        /// <summary>
        /// Shortens the remaining life to mrf so the area goes straight into its fade-out. A
        /// lifetime already at or below mrf is left unchanged.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            if (lifetime > mrf)
            {
                lifetime = mrf;
            }
        }

        private const int EntityType = 536876032;
        private const string ParticlePath = "Effect/PureParticle/ArrowFireParticle";
        private bool finished;
        private float lifetime;
        private float damage;
        private float hitTimer;
        private float range;
        protected BaseNPC mqy;
        protected GameObject mqz;
        protected float mrc;
        protected float mrd = 0.5f;
        protected Color mre = new Color(1f, 1f, 1f, 0.05f);
        private Flasher groundFlasher;
        protected AudioSource mrb;
        protected float mrf = 1f;
        protected float mrg = 0.1f;
        protected float mrh;
        protected int mri = 1;
    }
}
