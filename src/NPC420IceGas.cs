/*
 * A stationary ice cloud owned by an NPC. Each time its Interval timer runs out, it runs one
 * InteractiveManager.nyy pass on a single layer. CreateAttack builds the AttackData for a given
 * target, SetPosition places the cloud relative to a point, and only its 1e8-second countdown sets
 * IsFinishedFlag.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420IceGas : BaseDynamicObject, IAttackerV2
    {
        private const int EntityFlags = 536885760;
        private bool IsFinishedFlag;
        private float RemainingTime;
        private BaseNPC Owner;
        private readonly float Interval;
        private readonly float FrozenTime;
        private readonly float AttackRatio;
        private readonly float AttackPercentage;
        private float Timer;

        public NPC420IceGas(GameObject effectPrefab, int centerX, int centerZ, int poolSize, BaseNPC baseNpc, float interval, float iceGasFrozenTime, float iceGasAttackRatio, float iceGasAttackPercentage) : base(effectPrefab, EntityFlags, (float)centerX, (float)centerZ, poolSize, false, false)
        {
            Interval = interval;
            FrozenTime = iceGasFrozenTime;
            AttackRatio = iceGasAttackRatio;
            AttackPercentage = iceGasAttackPercentage;
            // Timer starts at 0, so the first update already triggers a pass. After that a pass
            // runs once per Interval, or once per frame when Interval is shorter than a frame.
            Timer = 0f;
            IsFinishedFlag = false;
            // 1e8 seconds is about 3.2 years, so this countdown does not end the gas within any
            // realistic running time.
            RemainingTime = 1e+08f;
            Owner = baseNpc;
            knf.renderer.materials[0].renderQueue = 3100;
        }

        protected override void OnSpawn()
        {
        }

        protected override void OnUpdate()
        {
            this.Timer -= Time.deltaTime;
            if (this.Timer < 0f)
            {
                Timer = Interval;
                // The list returned by nyy is not used here.
                InteractiveManager.nyy(this, new int[] { 1073741824 }, new int[] { 1 });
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

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
        }

        public void SetPosition(Vector3 position)
        {
            try
            {
                // The gas sits 100 above the given point and 1 lower in z. Any exception is logged
                // through SuperDebug with code 10 and is not rethrown.
                this.knf.position = new Vector3(position.x, position.y + 100f, position.z - 1f);
            }
            catch (System.Exception ex)
            {
                SuperDebug.LogError(10, System.String.Format("{0}.{1} Error: {2}\n{3}", "NPC420IceGas", "SetPosition", ex.Message, ex.StackTrace));
            }
        }

        public override int GetSecondaryElement()
        {
            // FrozenTime is truncated, so 2.7 reports 2.
            return (int)this.FrozenTime;
        }

        public override float GetDamageRatio()
        {
            return 1f;
        }

        public AttackData CreateAttack(ICollision a)
        {
            Vector3 position = a.__nbd4fc42a21f1f860a1030e6e();
            // Facing is the negation of the target's own __n1f18d650d205d71d934c3646 flag. The
            // angle runs from the gas's __nbd4fc42a21f1f860a1030e6e position to the target's, in
            // radians.
            return DataLogicV2.abif(new AttackData(GetOwner(), AttackRatio, !a.__n1f18d650d205d71d934c3646(), true, AttackPercentage, Mathf.Atan2(position.z - this.__nbd4fc42a21f1f860a1030e6e().z, position.x - this.__nbd4fc42a21f1f860a1030e6e().x), AttackData.AttackFeature.ATK_FEATURE_NONE, AttackData.AttackType.ATK_TYPE_BRUTAL, AttackData.AttackSource.ATK_SOURCE_SKILL, AttackData.AttackRange.ATK_RANGE_SMALL, AttackData.AttackMode.ATK_MODE_OUTSIDEOFARMOR, AttackData.AttackLevel.ATK_LEVEL_2));
        }

        public override IEntity GetOwner()
        {
            return Owner;
        }
    }
}
