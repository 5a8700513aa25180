/*
 * Runs a pet's fire attacks as short-lived objects kept in two lists on Pet_22. A PetBurningBall
 * rises, hangs, then homes onto its target and hits it once. A PetBurningChain link hits its
 * target when built and, 0.1 s into its half-second life, may spawn the next link toward a random
 * unhit enemy nearby. The pet steps and prunes both lists in one override and releases and empties
 * them in another. Before each hit the projectile writes stm on the pet, and the pet's attack-data
 * method reads stm to choose ball or chain damage, so the write comes right before
 * InteractiveManager.apis.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The fire pet: it throws a burning ball at the enemy it keeps an eye on (Fire), sends a chain
    /// of fire from its hand that jumps on from enemy to enemy (HandFire), and blows a wind on its
    /// owner that helps the owner dodge (AddWindBuff). The balls and chains it sends run each frame
    /// with it.
    /// </summary>
    public class Pet_22 : BasePet
    {
        // No data table of this pet is known: the tuning below is placeholder values.
        private const float CHAIN_DAMAGE_RATIO = 1f; // placeholder value
        private const float CHAIN_RADIUS = 100f; // placeholder value
        private const float CHAIN_STAGGER = 1f; // placeholder value
        private const float CHAIN_EDGE_RATIO = 0.5f; // placeholder value
        private const int CHAIN_JUMPS = 3; // placeholder value
        private const float BALL_DAMAGE_RATIO = 1f; // placeholder value
        private const float WIND_DODGE_RATIO = 0.2f; // placeholder value
        private const float WIND_DURATION = 5f; // placeholder value
        /// <summary>The hand and the ball start this high above the pet, as the chain raises its targets.</summary>
        private const float HAND_HEIGHT = 100f;
        /// <summary>The particle of the burning ball, whose burst the chain's blast shows.</summary>
        private const int BURST_PARTICLE = 101;

        /// <summary>The hit being dealt: 102 a chain's, 201 a ball's.</summary>
        public int stm;
        /// <summary>The chain's blast: its damage, radius, stagger and the share dealt at its edge.</summary>
        public SafeFloat suf = new SafeFloat(0f);
        public SafeFloat suh = new SafeFloat(0f);
        public SafeFloat sui = new SafeFloat(0f);
        public SafeFloat suj = new SafeFloat(0f);
        /// <summary>The burning ball's damage.</summary>
        protected SafeFloat ballDamage = new SafeFloat(0f);
        protected readonly List<PetBurningChain> chains = new List<PetBurningChain>();
        protected readonly List<PetBurningBall> balls = new List<PetBurningBall>();

        public Pet_22(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
        {
            // Both damages are ryl's value at construction times a ratio, so later changes to ryl
            // don't reach them. InitState comes last, after every field is set.
            SetDefaultMoveTuning();
            suf.value = ryl.value * CHAIN_DAMAGE_RATIO;
            suh.value = CHAIN_RADIUS;
            sui.value = CHAIN_STAGGER;
            suj.value = CHAIN_EDGE_RATIO;
            ballDamage.value = ryl.value * BALL_DAMAGE_RATIO;
            rzc = new Action(rzr);
            rxj.GetComponent<MonoBasePetScripts>().InitState(this);
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            // The runtime type name is passed, so a subclass reads states under its own name.
            ReadAnimatorStates(GetType().Name);
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            // A chain may start the next one while it runs, so only those there at the start run now.
            int count = chains.Count;
            for (int i = 0; i < count; i++)
            {
                chains[i].ssw();
            }
            // Balls never add balls, so this loop can use the live count.
            for (int i = 0; i < balls.Count; i++)
            {
                balls[i].stg();
            }
            // Anything that finished during this pass is pruned now and releases its particle
            // first. Links spawned during the pass are unfinished and stay for the next one.
            chains.RemoveAll(delegate(PetBurningChain chain) { if (chain.apmv()) { chain.ssv(); return true; } return false; });
            balls.RemoveAll(delegate(PetBurningBall ball) { if (ball.apmx()) { ball.sti(); return true; } return false; });
        }

        public override void __n7a4f21b2c6b9c69afb76b227()
        {
            base.__n7a4f21b2c6b9c69afb76b227();
            foreach (PetBurningChain chain in chains)
            {
                chain.ssv();
            }
            foreach (PetBurningBall ball in balls)
            {
                ball.sti();
            }
            chains.Clear();
            balls.Clear();
        }

        /// <summary>A ball's hit (stm 201) deals the ball's damage, a chain's (102) the chain's.</summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            bool isCritical = __n218dce40be32f613cff79013(0f);
            // stm starts at 0, and any value but 201 gives chain damage. The crit is rolled once
            // and feeds both the damage scaling and rzj. The direction flag is true when the
            // target's x is smaller than the pet's.
            float damage = stm == 201 ? ballDamage.value : suf.value;
            return DataLogicV2.abif(new AttackData(this, __n37bb3b15f28a17babc239305(damage, isCritical), target.__nbd4fc42a21f1f860a1030e6e().x < __nbd4fc42a21f1f860a1030e6e().x, true, sui.value, 0f, AttackData.AttackFeature.EMPTY, AttackData.AttackType.Damage, AttackData.AttackSource.Skill, AttackData.AttackRange.SMALL, AttackData.AttackMode.SINGLE, rzj(isCritical)));
        }

        /// <summary>The chain's blast at a point shows a burst of fire there.</summary>
        public void suu(Vector3 position)
        {
            // Passed as the Action<Vector3> callback to agvv in PetBurningChain.HitTarget.
            MonoBasicLevel.levelManager.arnt().zk(BURST_PARTICLE, position, new int?(1));
        }

        /// <summary>A chain of fire from a point to a target, with the ids it has hit and the jumps it has left.</summary>
        public void suu(Vector3 start, Vector3 target, ICollision targetCollision, List<int> alreadyHit, int jumps, Pet_22 pet)
        {
            // The link's constructor may already deal its hit before the link is added here.
            chains.Add(new PetBurningChain(start, target, targetCollision, alreadyHit, jumps, pet));
        }

        /// <summary>Throws a burning ball at the enemy the pet keeps an eye on; with none it flies ahead and goes out.</summary>
        public void OnAtk_Fire()
        {
            // Without a target, the aim is level with the pet and offset along x by
            // __n17564af7f02d007fde572f14(), negated when __n1f18d650d205d71d934c3646() is true.
            // With 300 and true, the aim is the pet's x minus 300.
            Vector3 start = __nbd4fc42a21f1f860a1030e6e();
            start.y += HAND_HEIGHT;
            ICollision target = __n0d8956e2d0bb1d75564b4539() ? rxk : null;
            Vector3 targetPos = target != null ? target.__nbd4fc42a21f1f860a1030e6e() : __nbd4fc42a21f1f860a1030e6e() + new Vector3(__n1f18d650d205d71d934c3646() ? -__n17564af7f02d007fde572f14() : __n17564af7f02d007fde572f14(), 0f, 0f);
            balls.Add(new PetBurningBall(start, targetPos, target, this));
        }

        /// <summary>Sends a chain of fire from the pet's hand to the enemy it keeps an eye on.</summary>
        public void OnAtk_HandFire()
        {
            // One fresh hit list is shared by every later link. CHAIN_JUMPS 3 leaves 2 jumps in
            // the first link, then 1, then 0, so at most three links strike.
            if (!__n0d8956e2d0bb1d75564b4539())
            {
                return;
            }
            Vector3 hand = __nbd4fc42a21f1f860a1030e6e();
            hand.y += HAND_HEIGHT;
            suu(hand, rxk.__nbd4fc42a21f1f860a1030e6e(), rxk, new List<int>(), CHAIN_JUMPS, this);
        }

        /// <summary>Blows a wind on the owner that raises its dodge for a while.</summary>
        public void OnSkl_AddWindBuff()
        {
            if (rxh != null)
            {
                rxh.ueh(WIND_DODGE_RATIO, WIND_DURATION);
            }
        }
    }

    /// <summary>
    /// One link lives chainLength (0.5 s). Its particle travels from startPos to the raised target
    /// during the first 0.1 s.
    /// </summary>
    public class PetBurningChain
    {
        private const float chainLength = 0.5f;

        private BaseShurikenParticle shurikenParticle;
        private Vector3 startPos;
        private bool finished;
        private Pet_22 owner;
        private float timer;
        private bool hasJumped;
        private int remainingJumps;
        /// <summary>
        /// The same list object passes from link to link, so all links of one chain add to and
        /// check one set of ids.
        /// </summary>
        private List<int> hitIds;
        private Vector3 targetPos;

        public PetBurningChain(Vector3 start, Vector3 target, ICollision targetCollision, List<int> alreadyHit, int jumps, Pet_22 pet)
        {
            this.finished = false;
            this.startPos = start;
            this.targetPos = target;
            this.targetPos.y += 100;
            this.owner = pet;
            this.timer = PetBurningChain.chainLength;
            // This link uses up one jump itself, so jumps of 1 means no further link.
            this.remainingJumps = jumps - 1;
            this.hitIds = alreadyHit;
            // The hit happens during construction, and only for a non-null target whose
            // __ne7cf46a078fed4fafd0b5e3a() is true; any other target gets only the particle.
            if (targetCollision != null)
            {
                if (targetCollision.__ne7cf46a078fed4fafd0b5e3a())
                {
                    this.HitTarget(targetCollision);
                }
            }
            this.shurikenParticle = MonoBasicLevel.levelManager.arnt().zk(100, this.startPos);
        }

        public void ssv()
        {
            if (this.shurikenParticle != null)
            {
                this.shurikenParticle.__n01ba4719c80b6fe911b091a7();
                this.shurikenParticle = null;
            }
        }

        public void ssw()
        {
            if (this.finished)
            {
                return;
            }
            this.timer -= Time.deltaTime;
            // This runs once, on the first update after 0.1 s, and only while jumps remain.
            // FindNextTarget adds the next link to the pet itself, and the particle is not moved
            // on that update.
            if (this.timer < PetBurningChain.chainLength - 0.1f && !this.hasJumped && this.remainingJumps > 0)
            {
                this.hasJumped = true;
                ICollision next = this.FindNextTarget();
            }
            else if (this.shurikenParticle != null)
            {
                // With timer 0.45 the fraction is 1 - 0.05/0.1 = 0.5, and at 0.4 it is 1. Below
                // 0.4 it exceeds 1, but Vector3.Lerp clamps it, so the particle rests at the
                // target until the timer reaches 0.
                this.shurikenParticle.__n2b4c342f5433ebe591a1da77().position = Vector3.Lerp(this.startPos, this.targetPos, 1f - (this.timer - (PetBurningChain.chainLength - 0.1f)) / 0.1f);
            }
            if (this.timer <= 0f)
            {
                this.ssx();
            }
        }

        public void ssx()
        {
            this.finished = true;
        }

        public bool apmv()
        {
            return this.finished;
        }

        private void HitTarget(ICollision target)
        {
            if (target is IAttackeeV2)
            {
                // The id is recorded before damage, so the next link's search skips this target.
                this.hitIds.Add((target as IAttackeeV2).__nce43ee4403938454977cd110());
            }
            Vector3 hitPos = target.__nbd4fc42a21f1f860a1030e6e();
            List<int> hitParams = new List<int>();
            hitParams.Add(1);
            this.owner.stm = 102;
            InteractiveManager.apis(this.owner, target, hitParams.ToArray());
            // Only a BaseNPC whose __ndffc5883aeb580c84ea339b2() is true also gets an area blast
            // at the hit point, shaped by suh and suj and dealing suf with sui stagger. Here the
            // direction flag comes from the pet's __n1f18d650d205d71d934c3646(), not from relative
            // x.
            if (target is BaseNPC)
            {
                if ((target as BaseNPC).__ndffc5883aeb580c84ea339b2())
                {
                    bool isCritical = this.owner.__n218dce40be32f613cff79013(0f);
                    AttackData attackData = new AttackData(this.owner, this.owner.__n37bb3b15f28a17babc239305(this.owner.suf.value, isCritical), this.owner.__n1f18d650d205d71d934c3646(), true, this.owner.sui.value, 0f, AttackData.AttackFeature.EMPTY, AttackData.AttackType.Damage, AttackData.AttackSource.Skill, AttackData.AttackRange.SMALL, AttackData.AttackMode.SINGLE, this.owner.rzj(isCritical));
                    BasePetAttack attack = MonoBasicLevel.levelManager.arnr().agvv(hitPos, this.owner, new AttackShape_Range(this.owner.suh.value, this.owner.suj.value, this.owner.suj.value), hitParams, attackData, 0.1f, 0f, 0.15f, 0f, new Action<Vector3>(this.owner.suu), (Action<BaseExplosion>)null);
                }
            }
        }

        private ICollision FindNextTarget()
        {
            ICollision found = null;
            List<ICollision> nearby = CollisionManager.kjs(this.targetPos.x, this.targetPos.z, EntityData.nvl((this.owner.__n52b8ce9529783f5de541b487() as BasicPlayer).IsAlly()), 400f);
            List<ICollision> shuffled = new List<ICollision>();
            foreach (ICollision candidate in nearby)
            {
                // Random.Range's int upper bound is exclusive, so Count + 1 lets an item go at the
                // end too. The shuffled order makes the pick a random unhit candidate rather than
                // the first one the query returned.
                shuffled.Insert(UnityEngine.Random.Range(0, shuffled.Count + 1), candidate);
            }
            // The first IAttackeeV2 candidate not in hitIds wins. The next link starts at this
            // link's raised target point and gets remainingJumps, which its constructor reduces by
            // one. With no match nothing spawns and null is returned.
            foreach (ICollision candidate in shuffled)
            {
                if (candidate is IAttackeeV2)
                {
                    IAttackeeV2 attackee = candidate as IAttackeeV2;
                    if (!this.hitIds.Contains(attackee.__nce43ee4403938454977cd110()))
                    {
                        found = candidate;
                    }
                }
                if (found != null)
                {
                    this.owner.suu(this.targetPos, found.__nbd4fc42a21f1f860a1030e6e(), found, this.hitIds, this.remainingJumps, this.owner);
                    break;
                }
            }
            return found;
        }
    }

    /// <summary>
    /// A ball lives speedRate, 2 s. It rises 500 units/s for 0.2 s (about 100 units), hangs still
    /// until 1 s has passed, then homes at 1600 units/s.
    /// </summary>
    public class PetBurningBall
    {
        private const float speedRate = 2f;

        private BaseShurikenParticle shurikenParticle;
        private float timer;
        private Vector3 position;
        private Vector3 targetPos;
        private bool finished;
        private Pet_22 owner;
        private ICollision target;

        public PetBurningBall(Vector3 start, Vector3 targetPosition, ICollision targetCollision, Pet_22 pet)
        {
            this.position = start;
            this.target = targetCollision;
            this.targetPos = targetPosition;
            this.owner = pet;
            this.timer = speedRate;
            this.shurikenParticle = MonoBasicLevel.levelManager.arnt().zk(101, this.position);
        }

        public void stg()
        {
            if (finished)
            {
                return;
            }
            timer -= Time.deltaTime;
            if (speedRate - timer < 0.2f)
            {
                this.position.y += 500f * Time.deltaTime;
            }
            else if (timer < 1f)
            {
                // A living target is chased at its current position plus 100. Otherwise the last
                // aim stays, which for a ball thrown without a target is the unraised point ahead
                // of the pet.
                if (this.target != null)
                {
                    if (this.target.__ne7cf46a078fed4fafd0b5e3a())
                    {
                        this.targetPos = this.target.__nbd4fc42a21f1f860a1030e6e();
                        this.targetPos.y += 100f;
                    }
                }
                float distance = Vector3.Distance(this.position, this.targetPos);
                float step = 1600f * Time.deltaTime;
                // Arriving within one step stops overshoot: at 60 frames per second a step is
                // about 26.7 units.
                if (distance < 15f || distance < step)
                {
                    this.sth();
                    this.HitTarget(this.target);
                }
                else
                {
                    this.position = Vector3.MoveTowards(this.position, this.targetPos, step);
                }
            }
            if (this.shurikenParticle != null)
            {
                this.shurikenParticle.__n2b4c342f5433ebe591a1da77().position = this.position;
            }
            // At 2 s without arriving, the ball ends with no hit.
            if (this.timer <= 0f)
            {
                this.sth();
            }
        }

        public void sth()
        {
            this.finished = true;
        }

        public bool apmx()
        {
            return this.finished;
        }

        public void sti()
        {
            if (this.shurikenParticle != null)
            {
                this.shurikenParticle.__n01ba4719c80b6fe911b091a7();
                this.shurikenParticle = null;
            }
        }

        private void HitTarget(ICollision hitTarget)
        {
            // A ball thrown without a target reaches this with null and deals nothing. Otherwise
            // stm is set to 201 just before apis, so the pet deals ball damage.
            if (hitTarget == null || !hitTarget.__ne7cf46a078fed4fafd0b5e3a())
            {
                return;
            }
            List<int> hitParams = new List<int>();
            hitParams.Add(1);
            this.owner.stm = 201;
            InteractiveManager.apis(this.owner, hitTarget, hitParams.ToArray());
        }
    }
}
