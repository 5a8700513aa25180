/*
 * Runs a spring that hits targets about every 0.2 s and then lingers for 1.5 s without hitting
 * before it marks itself finished. Its particles and looping sound follow the level's pause state.
 * Every attack carries a knockback force and an angle aimed from the spring toward the target.
 * Which target set it hits depends on the owner's __n025988bb70dbf30b6dc64ff8 flag.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCSpoutingSpring : BaseDynamicObject, IAttackerV2, IRemovee, IRemover
    {
        public NPCSpoutingSpring(GameObject obj, Vector3 position, float damage, float hitRange, bool ranged, float hitForce, float duration, BaseNPC springOwner, int id) :
            base(obj, 536882688, position.x, position.z, id, true, false)
        {
            finished = false;
            this.damage = damage;
            force = hitForce;
            range = hitRange;
            isRanged = ranged;
            // The extra 1.5 s is a tail with no hits. With a duration of 2, mro starts at 3.5, and
            // hits happen only while mro is above 1.5, which gives about 10 ticks.
            mro = duration + 1.5f;
            owner = springOwner;
            mrn = mrp;
            // Sets render queue 3100 on the spring's particles and starts them.
            ShurikenParticleManager.zk(knf, 3100);
            ShurikenParticleManager.zl(knf);
            kno("Audio/Sound/NPCEffect/SpringSound", true, 2);
        }

        protected override void __nca6c6588fa01171b20074034()
        {
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                ShurikenParticleManager.zm(knf);
                MonoBasicLevel.levelManager.arny().SinglePause("Audio/Sound/NPCEffect/SpringSound");
            }
            else
            {
                // Particles are restarted only if the pause branch left them paused.
                if (knf.particleSystem.isPaused)
                {
                    ShurikenParticleManager.zl(knf);
                }

                MonoBasicLevel.levelManager.arny().agva("Audio/Sound/NPCEffect/SpringSound", false, false);
            }

            if (mro >= 0d)
            {
                mro -= Time.deltaTime;
            }

            // Finishing returns right away, so no hit can happen on the final frame.
            if (mro <= 0d)
            {
                finished = true;
                return;
            }

            if (mrn >= 0d)
            {
                if (mro > 1.5d)
                {
                    mrn -= Time.deltaTime;
                    if (mrn < 0d)
                    {
                        mrx();
                        mrn = mrp;
                    }
                }
            }
        }

        protected void mrx()
        {
            // owner is dereferenced without a null check, so the spring needs a non-null owner.
            if (owner.__n025988bb70dbf30b6dc64ff8())
            {
                InteractiveManager.nyy(this, EntityData.nuz, new int[] { 1 });
            }
            else
            {
                InteractiveManager.nyy(this, EntityData.nvh, new int[] { 1 });
            }
        }

        public void mry()
        {
            finished = true;
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return finished;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        /// <summary>
        /// Ending it this way has the same result as mry: the spring is marked finished at once.
        /// </summary>
        public override void __n42809720add7c9285d851b6b()
        {
            mry();
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            kno("Audio/Sound/NPCEffect/SpringSound", true, 2);
            base.__n064b59039fc2d97b04d82933();
        }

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
            return 1f;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            Vector3 targetPosition = target.__nbd4fc42a21f1f860a1030e6e();
            IEntity attacker = __n52b8ce9529783f5de541b487();
            float attackDamage = damage;
            bool targetOnLeft = target.__nbd4fc42a21f1f860a1030e6e().x - knf.position.x < 0f;
            bool interrupt = true;
            float attackForce = force;
            // The angle is in radians, measured in the x-z plane from the spring to the target.
            float angle = Mathf.Atan2(targetPosition.z - knf.position.z, targetPosition.x - knf.position.x);
            int feature = 0;
            int type = 1;
            int source = 0;
            int attackRange;
            // Ranged springs report attack range 2, and melee springs report 0.
            if (isRanged)
            {
                attackRange = 2;
            }
            else
            {
                attackRange = 0;
            }

            return DataLogicV2.abif(new AttackData(attacker, attackDamage, targetOnLeft, interrupt, attackForce, angle, (AttackData.AttackFeature) feature,
                (AttackData.AttackType) type, (AttackData.AttackSource) source, (AttackData.AttackRange) attackRange,
                (AttackData.AttackMode) 0, (AttackData.AttackLevel) 1));
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return owner;
        }

        /// <summary>
        /// Zeroing mro makes the next update mark the spring finished.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            if (mro > 0f)
            {
                mro = 0f;
            }
        }

        private const int EntityType = 536882688;
        /// <summary>
        /// Static interval between hit ticks; it is shared by every spring.
        /// </summary>
        protected static float mrp = 0.2f;
        private bool finished;
        protected float mrn;
        protected float mro;
        protected float mrq = 0.2f;
        protected float mrr = 3f;
        private float damage;
        private float force;
        private float range;
        private BaseNPC owner;
        private bool isRanged;
    }
}
