/*
 * A projectile moving along x that stops at the first enemy it touches, or when it has covered its
 * range. It then applies one collision and, depending on the parent state's skill rarity entries,
 * may add an area explosion. Each _Update adds the distance moved to _elapsed and moves the ball.
 * When _OnHitTest succeeds, it runs one collision, calls the parent-state and apoh hooks, runs
 * _HitEffect and marks itself for destroy. Freeze chance, freeze duration and freeze attack data
 * come from the parent state and the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;

namespace QuavaVan
{
    /// <summary>
    /// 风火之境 / 冰火之境
    /// </summary>
    public class IceBallBullet : BaseDynamicObject, IAttackerV2, IFreezer, IIceBreaker
    {
        private const int BLOCK_LAYERS = 536879616;

        private bool _hasHit;

        private float _init_speed;
        private float _elapsed;
        private float _range;
        private float _attackPower;

        private BasicPlayer _player;
        /// <summary>
        /// Holds skill_id, not slot_level. It selects the attack feature, type and source in
        /// GetAttackData.
        /// </summary>
        private int skillLevel;
        private BasePlayerState _parentState;
        /// <summary>
        /// Set just before the explosion's area pass. From then on, GetAttackData multiplies the
        /// attack by the parent state's explosion factor.
        /// </summary>
        private bool isExplosionSkill;

        public IceBallBullet(
            GameObject projObject, 
            int x, int z, 
            int Level, 
            float speed, 
            float attackPower, 
            float range,
            float dslt,  
            float dobt, 
            BasicPlayer player, 
            int slot_level, 
            int skill_id,  
            BasePlayerState state)
            : base(projObject,
                   BLOCK_LAYERS,
                   x, 
                   z,
                   Level,
                   true, false)
        {
            _init_speed = speed;
            _attackPower = attackPower;

            _hasHit = false;
            _elapsed = 0;

            _range = range;

            _player = player;
            _parentState = state;
            skillLevel = skill_id;
            if(_init_speed > 0)
            {
				TransformExtension.AbsXSetX(charTransform, -charTransform.localScale.z);
            }
        }

        protected override void _UpdateVFX()
        {

        }

        protected override void _Update()
        {
            // _elapsed counts distance travelled in either direction, so it always grows toward range.
            _elapsed += Mathf.Abs(_init_speed) * Time.deltaTime;

            //位置偏移 x轴
            TransformExtension.AbsPositionXAdd(charTransform, _init_speed * Time.deltaTime);

            // True either on touching an enemy, which snaps the ball to the target's center, or on
            // reaching the range. In the range case, the collision and _HitEffect still run at the
            // end position.
            if (_OnHitTest())
            {
                // One target, or null, is collided with using kinds 1, 5 and 40. If it is null,
                // both BaseNPC checks below fail and only _HitEffect runs.
                ICollision checkResult =
                        InteractiveManager.GetCollisionWith(this, 
                        EntityData.GetAllEnemyList(_player.IsAlly()),
                        new int[] { 1, 
                        5, 
                        40 });

                if(checkResult is BaseNPC)
                {
                    _parentState.__n79c2a5503350b435a0038d95();
                }

                if (checkResult is BaseNPC)
                {//判定是否是升空buff
                    if (_player.apoh() != null && (checkResult as BaseNPC).GetInstanceID() == _player.apoh().GetInstanceID())
                    {//打到了升空BuffNPC,上空中推挤
                        _player.udb();
                    }
                }

                _HitEffect();

                // Marking on the same frame as the hit means the ball never applies a second hit.
                MarkForDestroy();
            }
        }
        public void _HitEffect()
        {
            if(_parentState == null)
            {
                return;
            }
            // Only "ratio_range_explosion" entries act. Each one rolls separately, so repeated
            // entries can each set off an explosion.
            foreach(string item in _parentState.GetSkillRaarityControlMap())
            {
                switch(item)
                {
                    case "ratio_range_explosion":
                        // Random.value lies in [0,1]. A chance of 0.3 succeeds about 30% of the
                        // time.
                        if (UnityEngine.Random.value < _parentState.__n203ad326f3bcd6e301274d19())
                        {
                            this.isExplosionSkill = true;
                            List<ICollision> checkResult =
                                InteractiveManager.DoAreaCollisions(this, EntityData.GetAllEnemyList(this._player != null? this._player.IsAlly():false),
                                new int[] { 1 });
                            Vector3 preSelfPos = charTransform.position;
                            // The explosion effect is raised 20 units above the ball.
                            preSelfPos.y = preSelfPos.y + 20;
                            BaseShurikenParticle preVFX2 = MonoBasicLevel.levelManager.GetEffectManager().CreateEffect(14, preSelfPos, 1);
                            foreach (Component particleItem in preVFX2.cachedTransform.GetComponentsInChildren(typeof(ParticleSystem), true))
                            {
                                ParticleSystem particle = particleItem as ParticleSystem;
                                if(particle != null)
                                {
                                    if(particle.renderer != null)
                                    {
                                        if(particle.renderer.material != null)
                                        {
                                            // Tints emission to RGB (76, 139, 176) out of 255. The
                                            // nested checks skip children that have no renderer or
                                            // material.
                                            particle.renderer.material.SetColor("_Emission", new Color(76f / 255f, 139f / 255f, 176f / 255f, 1f));
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private bool _OnHitTest()
        {
            ICollision result = CollisionManager.CheckTarget(this, EntityData.GetAllEnemyList(_player.IsAlly()), CollisionType.Hit);
            if (result != null)
            {
                charTransform.position = result.GetCenterPos();
                return true;
            }
            else if (_elapsed >= _range)
                return true;
            return false;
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

        public override void ReactShuriken()
        {
            MarkForDestroy();
        }

        public override int GetColliRange()
        {
            // _range truncated to an int. GetColliInterval returns the same value.
            return (int)_range;
        }

        public override int GetColliInterval()
        {
            return (int)_range;
        }

        public override float GetVerticalCenterOffset()
        {
            return 1f;
        }

        public AttackData GetAttackData(ICollision hitTarget)
        {
            float attackPower = this._attackPower;
            if (this.isExplosionSkill)
            {
                attackPower *= _parentState.__n95c55e3cd9596c0154c2ec4f();
            }
            // Example: an attack power of 1.2, an explosion factor of 2 and a base attack of 100
            // give 240. The direction flag is true when the model's x scale is negative.
            return DataLogicV2.CorrectBulletAttackData(new AttackData(GetAttacker(), 
                attackPower * _parentState.GetBaseATK(), charTransform.localScale.x < 0, true,
            0, 0, DataLogicV2.GetAttackFeature(skillLevel),
                DataLogicV2.GetAttackType(skillLevel), DataLogicV2.GetAttackSource(skillLevel),
                AttackData.AttackRange.Melee, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }

        public override IEntity GetAttacker()
        {
            return _player;
        }

        public override int GetSkillLevel()
        {
            return skillLevel;
        }

        public float GetDobt()
        {
            return _parentState.__n39ba007e4f3123afdea23f20();
        }

        public float GetDslt()
        {
            return _parentState.__n60734cbaf376719209137b4a();
        }

        // IFreezer's members: the freeze duration and the freeze chance.
        public float __n39ba007e4f3123afdea23f20() => GetDobt();
        public float __n60734cbaf376719209137b4a() => GetDslt();

        // IIceBreaker's members: the freeze attack data and the freeze check.
        public AttackData __n56b0b5c83946730ecf5ab1ec(ICollision hitTarget) => GetFreezeLogicData(hitTarget);
        public bool __n67df21b268fabeed13b2f2e4(ICollision hitTarget) => CheckCanFreeze(hitTarget);

        public AttackData GetFreezeLogicData(ICollision hitTarget)
        {
            // Freeze damage uses the player's realWeaponAtk, not the ball's attack power.
            return DataLogicV2.CorrectBulletAttackData
                (new AttackData(GetAttacker(), this._player.realWeaponAtk.value, charTransform.localScale.x < 0, false,
                0, 0, AttackData.AttackFeature.Common,
                AttackData.AttackType.Freeze, AttackData.AttackSource.IceBallProjectile,
                AttackData.AttackRange.Melee, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }

        public bool CheckCanFreeze(ICollision hitTarget)
        {
            // The roll compares against iceCritHit; for example, 0.25 passes about one time in
            // four. The target must also be an NPC whose CanBeFreeze returns true. With a null
            // player the rate is 0, and Random.value < 0 never holds.
            if (UnityEngine.Random.value < GetIceCritHitRate())
            {
                return hitTarget is BaseNPC && (hitTarget as BaseNPC).CanBeFreeze();
            }
            return false;
        }

        public float GetIceCritHitRate()
        {
            return _player != null ? _player.iceCritHit.value : 0f;
        }
    }
}
