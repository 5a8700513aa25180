/*
 * A blade projectile that stays where it spawns until SetMoveDir launches it toward a point at
 * 3000 units per second. After launch, Update moves it each frame, counts down a 0.5 s timer and
 * runs the collision pass in _Update2. That pass hits each opposing instance ID at most once.
 * _Update only pauses or resumes the particles according to the world pause. The damage comes from
 * the attack value given at launch and is used without scaling.
 */
using QuavaVan.Config;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// 割裂刃
    /// </summary>
    public class GoldenDite : BaseDynamicObject, IAttackerV2
    {
        private const int BLOCK_LAYERS = 536891904;
        private const float RANGE = 30.0f;
        private const float SPEED = 3000;

        private bool _hasHit;

        private float _baseAttack;
        private float _radius = 100.0f;
        /// <summary>
        /// Set to RANGE (30) and never changed afterward. GetEndY returns it.
        /// </summary>
        private float _destoryLifeTime = RANGE;
        private BasicPlayer _parent;
        private Vector3 _parentPreDirVec;
        private bool _moveReady;
        /// <summary>
        /// Seconds of flight allowed after launch. That is about 0.5 × 3000 = 1500 units of travel
        /// before the recycle flag is set.
        /// </summary>
        private float _destoryReadyTime = 0.5f;

        /// <summary>
        /// IDs already hit during this flight. A hit target is not hit again by the same blade.
        /// </summary>
        private HashSet<int> targetList = new HashSet<int>();
        public GoldenDite(GameObject projObject,
                          int Level,
                          Vector3 position,
                          BasicPlayer parent) :
            base(projObject,
                 BLOCK_LAYERS,
                 position.x, position.z,
                 Level,
                 true, false)
        {
            _parent = parent;
            towardChartID = _parent.GetInstanceID();
            _hasHit = false;
            ShurikenParticleManager.Play(charTransform, 3100);
            charTransform.gameObject.SetActive(false);
            charTransform.gameObject.SetActive(true);
        }


        public void SetMoveDir(Vector3 end,float attack)
        {
            // Only the first call takes effect. Later calls are ignored, so the direction and
            // attack are fixed at launch.
            if (!_moveReady)
            {
                _moveReady = true;
                // The direction runs from the blade's center to end, is normalized and scaled to
                // SPEED. For example, a point straight along +x gives (3000, 0, 0). If end equals
                // the center, Unity's normalized returns a zero vector and the blade does not
                // move.
                Vector3 dirVector = (end  - GetCenterPos()).normalized; 
                _parentPreDirVec = new Vector3 (dirVector.x * SPEED, dirVector.y * SPEED, dirVector.z * SPEED);
                _baseAttack = attack;
                // Clearing the flag here re-arms the blade if MarkForDestroy was called before
                // launch.
                _hasHit = false;
            }
        }
        // The name the player's scatter calls.
        public override void lte(Vector3 target, float num4) => SetMoveDir(target, num4);

        public float GetEndY()
        {
            return _destoryLifeTime;
        }
        protected override void _UpdateVFX()
        {

        }

        protected override void _Update()
        {
            if (charTransform == null)
            {
                return;
            }
            if (MonoBasicLevel.levelManager.IsWorldPause())
            {
                ShurikenParticleManager.Pause(charTransform);
            }
            else
            {
                ShurikenParticleManager.Play(charTransform);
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
            // Before launch there is no movement, no countdown and no collision pass.
            if (_moveReady)
            {
                _destoryReadyTime -= Time.deltaTime;
                // Setting the flag does not stop this frame. The move and collision pass below
                // still run.
                if (_destoryReadyTime < 0)
                {
                    _hasHit = true;
                }
                // The position advances by velocity times deltaTime. At 60 frames per second that
                // is about 3000 × 0.0167 ≈ 50 units per frame.
                charTransform.position = charTransform.position + new Vector3(_parentPreDirVec.x * Time.deltaTime, _parentPreDirVec.y * Time.deltaTime, _parentPreDirVec.z * Time.deltaTime);
                _Update2();
            }
        }

        private void _Update2()
        {
            //碰撞攻击
            List<ICollision> checkTargets =
                CollisionManager.CheckTargets(this, EntityData.GetOpponentCamp(_parent.GetCamp()), 5);
            for (int i = 0; i < checkTargets.Count; i++)
            {
                // Targets of other types than the three checked keep ID 0, so only the first such
                // target is hit.
                int tempInstanceID = 0;
                if (checkTargets[i] is BaseNPC)
                {
                    tempInstanceID = (checkTargets[i] as BaseNPC).GetInstanceID();
                }
                else if (checkTargets[i] is BaseDynamicObject)
                {
                    tempInstanceID = (checkTargets[i] as BaseDynamicObject).GetInstanceID();
                }
                else if (checkTargets[i] is BaseContainer)
                {
                    tempInstanceID = (checkTargets[i] as BaseContainer).GetObjID();
                }
                if (!targetList.Contains(tempInstanceID))
                {
                    var res = targetList.Add(tempInstanceID);
                    // Only interaction kind 1 is applied here.
                    InteractiveManager.DoInteractiveCollision2(this, checkTargets[i],
                        new int[] { 1 });
                    if (checkTargets[i] is BaseNPC)
                    {
                        if (_parent.apoh() != null)
                        {//判定是否是升天
                            // The NPC hit is compared with the instance that _parent.apoh()
                            // returns. On a match, _parent.udb() is called.
                            if ((checkTargets[i] as BaseNPC).GetInstanceID() == _parent.apoh().GetInstanceID())
                            {//打到了升空BuffNPC,减少落下速度
                                _parent.udb();
                            }
                        }

                    }
                }
            }
        }
        public override int GetColliInterval()
        {
            // _radius of 100 is truncated to an int.
            return (int)_radius;
        }

        public override float GetVerticalCenterOffset()
        {
            return 1f;
        }

        public AttackData GetAttackData(ICollision hitTarget)
        {
            // The direction flag is the opposite of the target's own facing, not based on relative
            // position.
            return DataLogicV2.CorrectBulletAttackData(
                new AttackData(_parent, _baseAttack, !hitTarget.GetFacingDirection(), false,
                0, 0, AttackData.AttackFeature.Common,
                AttackData.AttackType.Physical, AttackData.AttackSource.GoldenDite,
                AttackData.AttackRange.Melee, AttackData.AttackMode.Point, AttackData.AttackLevel.Low));
        }

        public override IEntity GetAttacker()
        {
            return _parent;
        }
    }
}
