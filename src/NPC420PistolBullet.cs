/*
 * A light bullet fired to one side of an NPC. The owner's __n1f18d650d205d71d934c3646 flag sets
 * its direction and spawn side. OnUpdate moves it and ends it on the first non-empty
 * InteractiveManager.nyy result, or after MaxDistance / Speed seconds.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420PistolBullet : BaseDynamicObject, IAttackerV2
    {
        private const int EntityFlags = 536886272;
        public const float MaxDistance = 1200f;
        private bool IsFinishedFlag;
        private float RemainingTime;
        private BaseNPC Owner;
        private float FireTimer;
        protected float FireInterval;
        public readonly float Speed;
        public float Velocity;
        private readonly float SecondaryElement;
        private readonly float AttackRatio;

        public NPC420PistolBullet(GameObject effectPrefab, int centerX, int centerZ, int poolSize, BaseNPC baseNpc, float speed, float attackRatio, float attackPercentage) : base(effectPrefab, EntityFlags, (float)centerX, (float)centerZ, poolSize, false, false)
        {
            FireInterval = 0.01f;
            Speed = speed;
            SecondaryElement = attackRatio;
            AttackRatio = attackPercentage;
            FireTimer = 0f;
            IsFinishedFlag = false;
            // A speed of 600 gives 1200 / 600 = 2 s of flight before the countdown ends it.
            RemainingTime = MaxDistance / Speed;
            Owner = baseNpc;
            Velocity = (!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * Speed;
            // The bullet spawns 100 in x to the flying side, 130 up, and 1 lower in z than the
            // owner.
            this.knf.position = baseNpc.__nbd4fc42a21f1f860a1030e6e() + new Vector3((float)((!Owner.__n1f18d650d205d71d934c3646() ? 1 : -1) * 100), (float)100 + 30f, -1f);
            // Only bullets moving toward positive x get their z scale negated through aoqi.
            if (Velocity > 0f)
            {
                TransformExtension.aoqi(this.knf, -knf.localScale.z);
            }
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            TransformExtension.aopt(this.knf, Velocity * Time.deltaTime);
            this.FireTimer -= Time.deltaTime;
            // FireTimer starts at 0, so the first frame checks. Because 0.01 s is shorter than a
            // usual frame, later frames check too.
            if (this.FireTimer < 0f)
            {
                FireTimer = FireInterval;
                System.Collections.Generic.List<ICollision> collisions = InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 1 });
                // The contacts are not inspected here; any one of them ends the bullet. The
                // lifetime countdown below still runs on that frame.
                if (collisions.Count > 0)
                {
                    Expire();
                }
            }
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

        public AttackData CreateAttack(ICollision a)
        {
            // Zero goes in both the fifth slot and the angle slot, and facing is the negation of
            // the target's own flag.
            return DataLogicV2.abif(new AttackData(GetOwner(), this.AttackRatio, !a.__n1f18d650d205d71d934c3646(), true, 0f, 0f, AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_BRUTAL, AttackData.AttackSource.ATK_SOURCE_SKILL, AttackData.AttackRange.ATK_RANGE_MIDDLE, AttackData.AttackMode.ATK_MODE_OUTSIDEOFARMOR, AttackData.AttackLevel.ATK_LEVEL_2));
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }
    }
}
