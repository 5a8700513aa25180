/*
 * A straight shot fired from beside its owner NPC. The constructor fixes its direction, spawn
 * point and lifetime from the owner and the speed. OnUpdate moves it, checks for contacts through
 * InteractiveManager.nyy, and ends it on the first non-empty result or when the lifetime runs out.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Heavy bullet that flies straight from its owner. On the first check that finds anything, it
    /// lowers each player's healing (uej) and breaks off what the player is doing, and expires.
    /// </summary>
    public class NPC420BigShotBullet : BaseDynamicObject, IDirectRatioAttacker
    {
        private const int EntityFlags = 536886016;
        public const float MaxDistance = 1200f;
        private bool IsFinishedFlag;
        private float RemainingTime;
        private BaseNPC Owner;
        private float FireTimer;
        protected float FireInterval;
        public readonly float Speed;
        public float Velocity;
        private readonly float SecondaryElement;
        protected readonly float Range;
        private readonly float AttackRatio;
        private readonly float AttackPercentage;

        public NPC420BigShotBullet(GameObject effectPrefab, int centerX, int centerZ, int poolSize, BaseNPC baseNpc, float speed, float normalAttackPercentage, float normalAttackStunTime, float attackRatio, float attackPercentage) : base(effectPrefab, EntityFlags, (float)centerX, (float)centerZ, poolSize, false, false)
        {
            FireInterval = 0.01f;
            Speed = speed;
            SecondaryElement = normalAttackPercentage;
            Range = normalAttackStunTime;
            FireTimer = 0f;
            IsFinishedFlag = false;
            // The lifetime is the time needed to cover MaxDistance, so a speed of 800 gives 1.5 s.
            RemainingTime = MaxDistance / Speed;
            Owner = baseNpc;
            // The owner's __n1f18d650d205d71d934c3646 flag sets both the sign of Velocity and the
            // side of the 100-unit x offset at spawn. A false flag gives a positive velocity and a
            // positive offset, so the bullet starts on the side it flies toward.
            Velocity = (!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * Speed;
            this.knf.position = baseNpc.__nbd4fc42a21f1f860a1030e6e() + new Vector3((float)((!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * 100), (float)100 + 5f, -1f);
            // Only shots moving toward positive x get their z scale negated through aoqi.
            if (Velocity > 0f)
            {
                TransformExtension.aoqi(this.knf, -knf.localScale.z);
            }
            AttackRatio = attackRatio;
            AttackPercentage = attackPercentage;
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            TransformExtension.aopt(this.knf, Velocity * Time.deltaTime);
            this.FireTimer -= Time.deltaTime;
            // FireTimer starts at 0, so the first frame checks at once. With a 0.01 s interval,
            // any frame longer than that (about 0.0167 s at 60 fps) checks again.
            if (this.FireTimer < 0f)
            {
                FireTimer = FireInterval;
                System.Collections.Generic.List < ICollision > colls = InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 45 });
                if (colls.Count > 0)
                {
                    // Only BasicPlayer results get uej and __n465a2bc90d4b81f7bbea3071 called, but
                    // any result, player or not, makes the bullet expire.
                    foreach (ICollision el in colls)
                    {
                        if (el is BasicPlayer)
                        {
                            var player = el as BasicPlayer;
                            player.uej(AttackRatio, AttackPercentage);
                            player.__n465a2bc90d4b81f7bbea3071();
                        }
                    }
                    Expire();
                }
            }
            // The lifetime keeps counting down after Expire, and both paths only set
            // IsFinishedFlag.
            this.RemainingTime -= Time.deltaTime;
            if (this.RemainingTime < 0f)
            {
                IsFinishedFlag = true;
            }
        }

        public override bool IsFinished()
        {
            return IsFinishedFlag;
        }

        public void Expire()
        {
            IsFinishedFlag = true;
        }

        public override void OnRelease()
        {
            base.OnRelease();
        }

        public override int GetSecondaryElement()
        {
            return (int)this.SecondaryElement;
        }

        public override float GetDamageRatio()
        {
            return 1f;
        }

        public bool __na37473f76d4814e67eb34285(ICollision a) => IsTargetFacing(a);
        public float __n43f49fdc2a29a7892a8ecf82() => GetRange();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetDirectRatio();

        public bool IsTargetFacing(ICollision a)
        {
            // Returns true when the target lies at a smaller x than the bullet, and false when it
            // is level or greater.
            var temp = a.__nbd4fc42a21f1f860a1030e6e();
            var fuck1 = temp.x - this.knf.position.x;
            var fuck2 = fuck1 < 0 ? true : false;
            return fuck2;
        }

        public float GetRange()
        {
            return this.Range;
        }

        public float GetDirectRatio()
        {
            return 0f;
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }
    }
}
