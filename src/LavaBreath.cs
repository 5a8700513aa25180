/*
 * A flame area cast by an NPC that runs an area hit every 0.5 s while its particles follow the
 * world pause. Which side each pass hits depends on the caster's IsRestrainingA3 at that moment.
 * SetPosition moves it in x and z only. HighFlame and LowFlame switch the emission rates of its
 * three particle systems. It has no timer of its own and becomes recyclable only after
 * MarkForDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;
namespace QuavaVan
{
    /**
     * 天位 - 地裂冲
     */
    public class LavaBreath : BaseDynamicObject, IRemover, IAttackerV2
    {
        private const int BLOCK_LAYERS = 536882944;

        private bool _hasHit;

        private float _radius;
        private float _attackPower;
        private float _deltaTime;
        private BaseNPC _caster;
        public LavaBreath(
            GameObject projObject,
            BaseNPC caster,
            Vector3 position,
            int Level,
            float attackPower,
            float radius) :
            base(projObject,
                 BLOCK_LAYERS,
                 position.x, position.z,
                 Level,
                 true, false)
        {
            _caster = caster;
            _attackPower = attackPower;
            _radius = radius;
            // Starting at 0 lets the first area pass run on the first frame.
            _deltaTime = 0;
            _hasHit = false;

            // The main particle material and both fire children render at queue 3100.
            charTransform.renderer.materials[0].renderQueue = 3100;
            charTransform.Find("Fire_1").renderer.materials[0].renderQueue = 3100;
            charTransform.Find("Fire_2").renderer.materials[0].renderQueue = 3100;
            ShurikenParticleManager.Play(charTransform);
        }

        protected override void _UpdateVFX()
        {

        }

        protected override void _Update()
        {
            if(charTransform == null)
            {
                return;
            }
            if(MonoBasicLevel.levelManager.IsWorldPause())
            {
                ShurikenParticleManager.Pause(charTransform);
            }
            else
            {
                ShurikenParticleManager.Play(charTransform);
            }

            _deltaTime -= Time.deltaTime;
            if (_deltaTime < 0)
            {
                // Reset before the caster check, so a null caster skips passes but keeps the 0.5 s
                // cadence.
                _deltaTime = 0.5f;
                if (_caster != null)
                {
                    // While IsRestrainingA3 is true the breath hits the enemy-tagged side instead
                    // of the players; both checks apply the hit kind (1).
                    if (_caster.IsRestrainingA3())
                    {
                        InteractiveManager.DoAreaCollisions(this, EntityData.enemyTag,
                                new int[] { 1 });
                    }
                    else
                    {
                        List<ICollision> checkResult =
                                InteractiveManager.DoAreaCollisions(this, EntityData.playerTag,
                                new int[] { 1 });
                    }
                }
            }
        }

        public void MarkForDestroy()
        {
            _hasHit = true;
        }
        public override bool IsCanBeRecycle()
        {
            return _hasHit;
        }

        public override void Update()
        {
            base.Update();
        }

        public void SetPosition(Vector3 endPose)
        {
            if (charTransform == null)
                return;
            // Only x and z change. The current y is kept.
            TransformExtension.AbsPositionXSet(charTransform, endPose.x);
            TransformExtension.AbsPositionZSet(charTransform, endPose.z);
        }

        public void HighFlame()
        {
            if (charTransform == null)
                return;
            // High flame sets rates of 100, 50 and 100, while LowFlame uses 10, 10 and 100. Fire_2
            // stays at 100 in both.
            charTransform.particleSystem.emissionRate = 100;
            charTransform.Find("Fire_1").particleSystem.emissionRate = 50;
            charTransform.Find("Fire_2").particleSystem.emissionRate = 100;
        }

        public void LowFlame()
        {
            if (charTransform == null)
                return;
            charTransform.particleSystem.emissionRate = 10;
            charTransform.Find("Fire_1").particleSystem.emissionRate = 10;
            charTransform.Find("Fire_2").particleSystem.emissionRate = 100;
        }

        public override int GetColliInterval()
        {
            // _radius truncated to an int.
            return (int)_radius;
        }

        public override float GetVerticalCenterOffset()
        {
            return 1f;
        }

        public AttackData GetAttackData(ICollision hitTarget)
        {
            // Damage is _attackPower without scaling. The direction flag is the opposite of the
            // target's own facing.
            return DataLogicV2.CorrectBulletAttackData(
                new AttackData(_caster, _attackPower, !hitTarget.GetFacingDirection(), false,
                0, 0, AttackData.AttackFeature.None,
                AttackData.AttackType.None, AttackData.AttackSource.LavaBangOver,
                AttackData.AttackRange.Body, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }

        public override IEntity GetAttacker()
        {
            return _caster;
        }
    }
}
