/*
 * A projectile that moves along the x axis at a fixed speed for RANGE units and passes through
 * opposing targets. It deals at most one interaction to each instance ID it touches. The
 * constructor derives the flight time from the speed and flips the model when the speed is
 * positive. It also attaches a pooled effect and mirrors that effect's two textures to match the
 * facing. Each frame _Update moves the ball, counts down the flight time and runs the collision
 * pass, while _UpdateVFX keeps the effect on the ball and fades it during the last 0.2 seconds.
 * Deinit returns the effect to its pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan.Config;

namespace QuavaVan
{
    /// <summary>
    /// 基因球
    /// </summary>
    public class GeneBall : BaseDynamicObject, IAttackerV2, ISheeper
    {
        protected const int BLOCK_LAYERS = 536888064;
        protected const float RANGE = 500.0f;
        protected const int FID = 100;

        private const float DURATION = 0.2f;

        /// <summary>
        /// Recycle flag reported by IsCanBeRecycle. It is set only when the flight time runs out,
        /// or through MarkForDestroy or ReactShuriken. Hitting a target never sets it, so the ball
        /// keeps flying through targets.
        /// </summary>
        protected bool _hasHit;

        protected float _speed;
        /// <summary>
        /// Remaining flight time in seconds, starting at RANGE / |speed|. For example, a speed of
        /// -1000 gives 500 / 1000 = 0.5 s.
        /// </summary>
        protected float _traceTime;
        protected float _colli_attack;

        protected BasicPlayer _player;
        protected BasePlayerState _parentState;

        protected float _dslt = 0;
        protected float _dobt = 0;

        private BaseShurikenParticle _bindedVFX;
        /// <summary>
        /// Instance IDs this ball has already hit. The set lives for the whole flight, so a target
        /// that stays inside the ball over many frames is hit only once.
        /// </summary>
        private HashSet<int> targetList;

        public GeneBall(GameObject projObject,
                        Vector3 position,
                        int Level,
                        BasicPlayer player,
                        float speed,
                        float colli_attack,
                        float dslt,
                        float dobt,
			            BasePlayerState parentState)
            : base(projObject,
                   BLOCK_LAYERS,
                   position.x,
                   position.z,
                   Level,
                   true, false)
        {
            _speed = speed;
            _colli_attack = colli_attack;

            _dslt = dslt;
            _dobt = dobt;

            _hasHit = false;

            _player = player;
            _parentState = parentState;

            // Abs keeps the time positive for either direction. With a speed of 0, the float
            // division yields positive infinity, so the ball never runs out of time.
            _traceTime = RANGE / Mathf.Abs(speed);

            // Only a positive speed (moving toward +x) triggers the flip. A negative speed keeps
            // the prefab's orientation.
            if(speed > 0)
            {
				//子弹需要前后翻转
				TransformExtension.AbsXSetX(charTransform, -charTransform.localScale.z);
            }

            // The pooled effect may come back null. In that case no texture setup, following or
            // fading happens, and Deinit has nothing to recycle.
            _bindedVFX = MonoBasicLevel.levelManager.GetEffectManager().CreateEffect(66, charTransform.position);
            if (_bindedVFX != null)
            {
                // When GetFacingDirection is false, a scale of (-1,1) with an offset of (1,0) maps
                // u to 1 - u, mirroring the texture while keeping it inside the 0..1 range. When
                // it is true, the default mapping is kept.
                _bindedVFX.cachedTransform.Find("gene_ball3").particleSystem.renderer.material.SetTextureScale("_MainTex", GetFacingDirection() ? new Vector2(1, 1) : new Vector2(-1, 1));
                _bindedVFX.cachedTransform.Find("gene_ball3").particleSystem.renderer.material.SetTextureOffset("_MainTex", GetFacingDirection() ? new Vector2(0, 0) : new Vector2(1, 0));

                _bindedVFX.cachedTransform.Find("gene_ball4").particleSystem.renderer.material.SetTextureScale("_MainTex", GetFacingDirection() ? new Vector2(1, 1) : new Vector2(-1, 1));
                _bindedVFX.cachedTransform.Find("gene_ball4").particleSystem.renderer.material.SetTextureOffset("_MainTex", GetFacingDirection() ? new Vector2(0, 0) : new Vector2(1, 0));

            }
            targetList = new HashSet<int>();
        }

        protected override void _UpdateVFX()
        {
            if(_bindedVFX != null)
            {
                _bindedVFX.cachedTransform.position = charTransform.position;
                // In the last 0.2 s, Stop receives the remaining fraction of that window. For
                // example, 0.05 s left gives 0.25.
                if(_traceTime < 0.2f)
                {
                    ShurikenParticleManager.Stop(_bindedVFX.cachedTransform, Mathf.Clamp01(_traceTime / 0.2f));
                }
            }
        }

        protected override void _Update()
        {
            //位置偏移 x轴
            TransformExtension.AbsPositionXAdd(charTransform, _speed * Time.deltaTime);
            // The countdown runs after the move, so the ball still moves on the frame it expires.
            _traceTime -= Time.deltaTime;

            // Returning here skips the collision pass on the expiry frame.
            if(_traceTime <= 0)
            {
                MarkForDestroy();
                return;
            }

            //碰撞攻击
            List<ICollision> checkTargets =
            CollisionManager.CheckTargets(this, EntityData.GetOpponentCamp(_player.GetCamp()), 5);
            for (int i = 0; i < checkTargets.Count; i++)
            {
                if (checkTargets[i] != null)
                {
                    // Null entries and targets whose CanBeCollided returns false are skipped
                    // before any ID work.
                    if (checkTargets[i].CanBeCollided())
                    {
                        //因为在子弹攻击的过程干死敌人, 会出现子弹自动销毁的问题
                        int tempInstanceID = 0;
                        // Targets that are not BaseNPC, BaseDynamicObject or BaseContainer keep ID
                        // 0. They all share that one slot in targetList, so only the first such
                        // target is ever hit.
                        if (checkTargets[i] is BaseNPC)
                            tempInstanceID = (checkTargets[i] as BaseNPC).GetInstanceID();
                        else if (checkTargets[i] is BaseDynamicObject)
                            tempInstanceID = (checkTargets[i] as BaseDynamicObject).GetInstanceID();
                        else if (checkTargets[i] is BaseContainer)
                            tempInstanceID = (checkTargets[i] as BaseContainer).GetObjID();

                        if (!targetList.Contains(tempInstanceID))
                        {
                            var res = targetList.Add(tempInstanceID);
                            // Interaction kinds 1 and 19 are applied once for each new ID.
                            InteractiveManager.DoInteractiveCollision2(this, checkTargets[i],
                            new int[] { 1, 19 });

                            bool hitNPC = (checkTargets[i] as BaseNPC) != null;
                            // If the newly hit NPC is the same instance that _player.apoh()
                            // returns, _player.udb() is called.
                            if (checkTargets[i] is BaseNPC && _player.apoh() != null) 
                            {//判定是否是升空buff
                                if((checkTargets[i] as BaseNPC).GetInstanceID() == _player.apoh().GetInstanceID())
                                {//打到了升空BuffNPC,上空中推挤
                                    _player.udb();
                                }
                            }
                            // The parent state's hook fires once per newly hit NPC. Non-NPC
                            // targets do not trigger it.
                            if(hitNPC)
                            {
                                _parentState.__n79c2a5503350b435a0038d95();
                            }

                        }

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

        public override void Deinit()
        {
            // base.Deinit runs first, then the effect goes back under its own pool ID. Nulling the
            // field keeps a second Deinit from recycling the same effect again.
            base.Deinit();
            if (_bindedVFX != null)
            {
                MonoBasicLevel.levelManager.GetEffectManager().RecycleEffect(_bindedVFX.GetPoolID(), _bindedVFX);
                _bindedVFX = null;
            }
        }

        public override void ReactShuriken()
        {
            MarkForDestroy();
        }

        public override float GetVerticalCenterOffset()
        {
            return 1f;
        }

        public override IEntity GetAttacker()
        {
            return _player;
        }

        public float GetSheepDslt()
        {
            return this._dslt;
        }
        public float GetSheepDobt()
        {
            return this._dobt;
        }

        /// <summary>
        /// Returns its argument unchanged, so freezing is allowed exactly when the caller reports
        /// an NPC hit.
        /// </summary>
        public bool CheckCanFreeze(bool hitNpc)
        {
            return hitNpc;
        }

        public NPCSheepBuff.SheepType GetSheepType()
        {   
            return NPCSheepBuff.SheepType.Normal;
        }

        // ISheeper's names: the sheep chance (dslt), its duration (dobt) and its type.
        public float __n5afca95c7d5190420fa373fe() { return GetSheepDslt(); }
        public float __n4a35ad75f928b2364bae7003() { return GetSheepDobt(); }
        public NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b() { return GetSheepType(); }

        public override int GetColliInterval()
        {
            // A fixed 100, independent of speed or range.
            return 100;
        }

        public AttackData GetAttackData(ICollision hitTarget)
        {
            // Damage is _colli_attack times the parent state's base attack; for example, 1.5 × 200
            // = 300. The direction flag is true when the target's center lies left of the ball (a
            // negative x difference).
            return DataLogicV2.CorrectBulletAttackData( 
                new AttackData(GetAttacker(), _colli_attack * _parentState.GetBaseATK(), hitTarget.GetCenterPos().x - charTransform.position.x < 0, true,
                0, 0, AttackData.AttackFeature.Common,
                AttackData.AttackType.Physical, AttackData.AttackSource.GeneBallProjectile,
                AttackData.AttackRange.Melee, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }
    }
}
