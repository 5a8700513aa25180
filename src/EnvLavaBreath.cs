/*
 * Creates a lava breath area, owned by an NPC, that queries the owner's opponents while its timer
 * runs and can be turned into a one-off explosion. The constructor claims a pooled particle and
 * joins a shared looping lava sound, and PostEntityDestory gives both back, so each instance
 * raises and later lowers the sound's hold count. CheckInteractable pauses or resumes the effects
 * with the game, paces opponent queries and counts down _fadeTimer until IsToBeRemoved reports
 * true. TriggerExplodeAttack switches size and attack data to their explosion values and ends the
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class EnvLavaBreath : BaseDynamicObject, IAttackerV2, IRemovee, IRemover
    {
        private const int kEnvLavaBreathEntityID = 536883200;
        const int kLavaBreathParticleID = 33;
        const int kFireBulletParticleID = 29;
        const int kInteractBoxColliderID = 1;
        const string kLavaSoundPath = "Audio/Sound/NPCEffect/LavaSound";
        const float EXPLODE_RADIUS_SCALE = 1.8f;
        const float EXPLODE_DAMAGE_SCALE = 10f;
        const float EXPLODE_KNOCK_BACK = 200f;

        protected const float BURN_TIME = 1.0f;
        private const float ATTACK_DELAY = 10f;

        bool _isDone;
        float _attackDelay;
        float _attackDamage;
        float _damageRadius;
        float _fadeTimer;
        BaseNPC _owner;
        bool _isExplodeAttack;
        BaseShurikenParticle _shurikenParticle;



        public EnvLavaBreath(GameObject _gameObject, BaseNPC owner, Vector3 pos, int dir, float attackDamage, float fadeTimer, float damageRadius) : base(_gameObject, kEnvLavaBreathEntityID, pos.x, pos.z, dir, true, false) {
            _owner = owner;
            _attackDamage = attackDamage;
            _fadeTimer = fadeTimer;
            _damageRadius = damageRadius;
            _attackDelay = 0;
            _isDone = false;

            _shurikenParticle = MonoBasicLevel.levelManager.
                GetShurikenParticleManager().GetParticle(kLavaBreathParticleID, _transform.position);
            if(_shurikenParticle != null)
            {
                ShurikenParticleManager.SetParticleLayer(_shurikenParticle.GetRoot(), 3099);
                // Matches the particle lifetime to the object's lifetime passed in as fadeTimer.
                _shurikenParticle.GetRoot().Find("FireMethod1").particleSystem.startLifetime = fadeTimer;
            }

            AudioManager am = MonoBasicLevel.levelManager.GetAudioManager();
            // The looping sound is shared, so a second breath raises its hold count instead of
            // starting another loop.
            if (am.IsInLoopingAudioList(kLavaSoundPath))
            {
                am.IncreaseLoopingAudioTimesheld(kLavaSoundPath, 1);
            }
            else
            {
                am.PlaySound(kLavaSoundPath, true, false);
            }
        }

        protected override void UpdateView() {
        }

        protected override void CheckInteractable() {
            if(MonoBasicLevel.levelManager.IsGamePause())
            {
                if(_shurikenParticle != null)
                {
                    ShurikenParticleManager.ForceStopShurikenParticle(_shurikenParticle.GetRoot());
                }

                MonoBasicLevel.levelManager.GetAudioManager().ForceStopLoopingAudio(kLavaSoundPath);
            }
            else
            {
                if (_shurikenParticle != null)
                {
                    ShurikenParticleManager.PlayShurikenParticle(_shurikenParticle.GetRoot());
                }

                MonoBasicLevel.levelManager.GetAudioManager().PlaySound(kLavaSoundPath, false, false);
            }

            if (_attackDelay >= 0) {
                _attackDelay -= Time.deltaTime;
                // Queries stop during the last BURN_TIME second of life and after an explosion.
                // Once skipped here, the delay stays negative and is never decremented again.
                if (_attackDelay <= 0 && _fadeTimer > BURN_TIME && !_isExplodeAttack) {
                    if (MonoBasicLevel.levelManager.IsCollisionActivated(_transform.position.x, _transform.position.z)) {
                        // A non-enemy owner targets EnemyWithBarrierEntityIDs and an enemy owner
                        // targets WhiteFactionEntityIDs; TriggerExplodeAttack makes the same
                        // choice.
                        var colliderList = InteractiveManager.GetCollidingEntities(this, (!_owner.IsEnemy()) ? EntityData.EnemyWithBarrierEntityIDs : EntityData.WhiteFactionEntityIDs, new int[] { kInteractBoxColliderID });
                        _attackDelay = 0.5f;
                    } else {
                        // Where collision is not active, zero makes the next tick decrement and
                        // test again, so the area polls every tick until it can query.
                        _attackDelay = 0;
                    }
                }
            }
            _fadeTimer -= Time.deltaTime;
            if (_fadeTimer < 0) {
                _isDone = true;
            }
        }

        public override bool IsToBeRemoved() {
            return _isDone;
        }

        public override void ResetGameEntityLogic() {
            base.ResetGameEntityLogic();
        }


        public void TriggerExplodeAttack() {
            BaseShurikenParticle fireBulletParticle = MonoBasicLevel.levelManager.
                GetShurikenParticleManager().GetParticle(kFireBulletParticleID);
            // Returns before any state changes, so a trigger that gets no particle leaves the
            // breath running as before.
            if (_transform == null || fireBulletParticle == null) return;

            // From here on, GetWidth, GetHeight and GetAttackData return explosion values, and the
            // queries in CheckInteractable stop.
            _isExplodeAttack = true;
            List<ICollision> list = InteractiveManager.GetCollidingEntities(this, (!_owner.IsEnemy()) ? EntityData.EnemyWithBarrierEntityIDs : EntityData.WhiteFactionEntityIDs, new int[] { kInteractBoxColliderID });
            ShurikenParticleManager.SetParticleLayer(fireBulletParticle.GetRoot(), 3100);
            ShurikenParticleManager.PlayShurikenParticle(fireBulletParticle.GetRoot(), 0.0f);
            fireBulletParticle.Show(_transform.position);
            MonoBasicLevel.levelManager.GetAudioManager().PlaySound("Audio/Sound/Player/Weapons/RPGExplode", false, false);

            _isDone = true;
        }

        public override int GetWidth() {
            if(_isExplodeAttack)
            {
                // For example, a radius of 100 gives 180 while exploding and 100 otherwise.
                return (int)(_damageRadius * EXPLODE_RADIUS_SCALE);
            }
            else
            {
                return (int)_damageRadius;
            }
        }
        public override int GetHeight() {
            if (_isExplodeAttack) {
                return (int)(_damageRadius * EXPLODE_RADIUS_SCALE);
            } else {
                return (int)_damageRadius;
            }
        }
        public override float getDecreaseRate() {
            return 2f;
        }

        public AttackData GetAttackData(ICollision icollision) {
            if (_isExplodeAttack) {
                // Explosion hit: ten times the damage, knockback 200, and an angle of pi while the
                // main player faces right or 0 while it faces left.
                return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(), _attackDamage * EXPLODE_DAMAGE_SCALE, !icollision.IsFacingLeft(), true, EXPLODE_KNOCK_BACK, (!MonoBasicLevel.levelManager.GetMainPlayer().IsFacingLeft()) ? Mathf.PI : 0, AttackData.AttackFeature.Impact, AttackData.AttackType.Burn, AttackData.AttackSource.Env, AttackData.AttackRange.Range2, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
            } else {
                // Normal hit: damage divided by BURN_TIME, which at 1.0 leaves the value
                // unchanged, so 5 stays 5.
                return DataLogicV2.ProcessAttackData(new AttackData(GetOwner(), _attackDamage / BURN_TIME, !icollision.IsFacingLeft(), false, 0, 0, AttackData.AttackFeature.Normal, AttackData.AttackType.ToPlayer, AttackData.AttackSource.Env, AttackData.AttackRange.Range0, AttackData.AttackMode.Mode0, AttackData.AttackLevel.MiddleFix));
            }
        }

        // The name the lava boss's burst calls.
        public override void lni() => TriggerExplodeAttack();

        public void Finish() {
            _isDone = true;
        }
        public override IEntity GetOwner() {
            return _owner;
        }
        public override int GetDepth() {
            // Depth uses the unscaled radius even during an explosion.
            return (int)_damageRadius;
        }
        public override void PostEntityDestory()
        {
            AudioManager am = MonoBasicLevel.levelManager.GetAudioManager();
            // Lowers the shared loop's hold count by 0.5 while other lava breath entities remain,
            // and otherwise by the call's default amount.
            if (MonoBasicLevel.levelManager.GetDynamicEntityManager().HasEntityOfType(new int[] { kEnvLavaBreathEntityID }))
            {
                am.DecreaseLoopingAudioTimesheld(kLavaSoundPath, 0.5f);
            }
            else
            {
                am.DecreaseLoopingAudioTimesheld(kLavaSoundPath);
            }


            // Stops the particle and returns it to the pool under the same ID it was taken with in
            // the constructor.
            if (_shurikenParticle != null)
            {
                ShurikenParticleManager.RecycleShurikenParticle(_shurikenParticle.GetRoot());
                MonoBasicLevel.levelManager.
                    GetShurikenParticleManager().RecycleParticle(kLavaBreathParticleID, _shurikenParticle);
            }

            base.PostEntityDestory();
        }

        public void FadeOut() {
            // Zeroing the timer makes the next CheckInteractable drive it negative and end the
            // breath.
            if (_fadeTimer > 0)
                _fadeTimer = 0;
        }
    }
}
