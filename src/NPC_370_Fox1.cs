/*
 * Runs one fox world boss. The constructor reads per-level numbers from NPC_370_Fox1_Data into
 * SafeFloat fields, replaces the shadow, swaps in the fox sounds, and then calls CommonBuiltIn1,
 * which attaches NPC_370_Fox1_AI and picks the starting animator state. UpdateState runs every
 * frame. It leaves birth and death animations alone, twitches the ears at random while in standby,
 * and during attack animations either fast-forwards them or forces State back to 1. The public
 * Start*, Show* and Change* methods take int or string arguments and spawn hits, fireballs, fire
 * blasts, effects, camera shakes and wind. _attackType is shared state: StartClaw sets it briefly
 * so that GetBodyPos returns a shifted point.
 */
using UnityEngine;
using System;
using System.Globalization;
namespace QuavaVan
{
    public class NPC_370_Fox1 : BaseWorldBoss
    {
        #region OnCreate
        protected const float FireEffectQueueOffset = 10f;
        protected const float BodyOffsetX = 0f;
        protected const float BodyOffsetZ = 100f;
        /// <summary>
        /// These hold the same values as the literal -200 and 10 that StartFireBall adds to the
        /// body position.
        /// </summary>
        protected const int FireBallOffsetX = -200;
        protected const int FireBallOffsetZ = 10;
        /// <summary>
        /// Applied to the animator whenever standby is the current state, which undoes the 999
        /// speed set during attack animations.
        /// </summary>
        protected float _animSpeed = 1f;
        #endregion
        #region Skill
        /// <summary>
        /// The upper bound of the random wait, in seconds, before the next ear twitch. Random.value
        /// lies in [0,1], so each wait falls between 0 and 5.
        /// </summary>
        protected const float EarTimeMax = 5f;
        /// <summary>
        /// StartClaw, StartFireBall and StartFireBlastInRange pass these same numbers as literals
        /// to PlaySound.
        /// </summary>
        protected const int ClawAudioIndex = 4;
        protected const int FireBallAudioIndex = 5;
        #endregion
        /// <summary>
        /// Created on demand by ShowFireEffect and destroyed in OnDestroy when they are set.
        /// </summary>
        protected SceneWindObject _fireEff1;
        protected SceneWindObject _fireEff2;
        /// <summary>
        /// Stays 0 except while StartClaw runs its collision check. GetBodyPos shifts z by -100 for
        /// 1 and by +100 for 2.
        /// </summary>
        protected int _attackType;
        /// <summary>
        /// All of these are filled in the constructor from NPC_370_Fox1_Data for the current
        /// monster level.
        /// </summary>
        protected SafeFloat _attackVal;
        protected SafeFloat _attackTypeVal;
        protected SafeFloat _enrageModeDamage;
        protected SafeFloat _fireBallDamage;
        protected SafeFloat _fireBallDamp;
        protected SafeFloat _fireBallSpeed;
        protected SafeFloat _fireBallStartDelay;
        protected SafeFloat _doubleDamageTime;
        protected SafeFloat _fireBlastRangeCenter;
        protected SafeFloat _fireBlastRangeRadius;
        protected SafeFloat _fireBlastWidth;
        /// <summary>
        /// This countdown and _handleEarTime together make the Ears animator bool true for a single
        /// standby frame; UpdateState shows how.
        /// </summary>
        protected float _earTimeProcessor;
        protected bool _handleEarTime;
        /// <summary>
        /// The order of steps matters. _aiParams must be set before CommonBuiltIn1 reads
        /// _aiParams[0]. LoadAudio replaces _audios[1], so _audios must already hold at least two
        /// entries, and CommonBuiltIn1 runs last because it creates the AI.
        /// </summary>
        public NPC_370_Fox1(GameObject inObject, int runtimeID, int lodLevel, bool isAI, int entityType, System.Collections.Generic.List<int> config1, System.Collections.Generic.List<int> award1, System.Collections.Generic.List<int> config2, System.Collections.Generic.List<int> award2, System.Collections.Generic.List<int> extraConfig, bool inSplittingGems, bool inIsLocalPlayer, int sceneIndex)
        {
            int id = MonoBasicLevel.levelManager.GetMonsterLevel();
            _maxHP = 260;
            _startScale = NPC_370_Fox1_Data.GetStartScale(id);
            _endScale = 300;
            _favorNum = 0;
            _chargeSpeed = 0.8f;
            CommonBuiltIn2(inObject, 0x30102600, runtimeID, lodLevel, entityType, config1, award1, config2, award2, extraConfig, inSplittingGems, inIsLocalPlayer, sceneIndex, id);
            _attackVal = new SafeFloat(NPC_370_Fox1_Data.GetAttack(id));
            _attackTypeVal = new SafeFloat(NPC_370_Fox1_Data.GetAttackType(id));
            _enrageModeDamage = new SafeFloat(NPC_370_Fox1_Data.GetEnrageDamage(id));
            _fireBallDamage = new SafeFloat(NPC_370_Fox1_Data.GetFireBallDamage(id));
            _fireBallDamp = new SafeFloat(NPC_370_Fox1_Data.GetDamageParameter(id));
            _fireBallSpeed = new SafeFloat(NPC_370_Fox1_Data.GetProjectileSpeed(id));
            _fireBallStartDelay = new SafeFloat(NPC_370_Fox1_Data.GetProjectileDelay(id));
            _doubleDamageTime = new SafeFloat(NPC_370_Fox1_Data.GetDoubleDamageTime(id));
            _fireBlastRangeCenter = new SafeFloat(NPC_370_Fox1_Data.GetShockWaveOffset(id));
            _fireBlastRangeRadius = new SafeFloat(NPC_370_Fox1_Data.GetShockWaveRadius(id));
            _fireBlastWidth = new SafeFloat(NPC_370_Fox1_Data.GetShockWaveWidth(id));
            // Only _aiParams[0] (4) is read in this class. It becomes the first
            // _stateTimeProcessor when the boss does not start in AI mode.
            _aiParams = new float[]{ 4f, 0f, 3.4f };
            // Releases any shadow made before, so only the one below follows BodyRoot.
            if(_healthBar != null) {
                _healthBar.Release();
                _healthBar = null;
            }
            // The new shadow is attached under the BodyRoot child, so it follows the body rather
            // than the root transform.
            _healthBar = MonoBasicLevel.levelManager.GetShadowPS().PlayPrefab(_trans.Find("BodyRoot"), 4.5f, false, 1f, 0f, 10f);
            _attackType = 0;
            LoadWindEffect();
            LoadAudio();
            CommonBuiltIn1(isAI);
        }
        /// <summary>
        /// When isStart is false, the state is 0 with a 4-second timer, and the empty
        /// ChangeState_FrontEnd hook runs. When it is true, the animator State is 1 and _aiState is
        /// 1. In both cases the ear timer is then re-rolled.
        /// </summary>
        protected override void CommonBuiltIn1(bool isStart)
        {
            _jumpHeight = 0;
            _dieHeight = 0;
            _lastDiePoint = 0;
            _positionRecord = 0;
            // Each call builds a new AI object, which replaces any earlier one and its skill
            // cooldowns.
            _entityStateManager = new NPC_370_Fox1_AI(this);
            // Needs a MonoNPC370Fox1Script component on m_MonoData. Unity's GetComponent returns
            // null without one, and the call would then throw.
            m_MonoData.GetComponent<MonoNPC370Fox1Script>().InitState(this);
            if(isStart == false) {
                _aiState = 0;
                _stateTimeProcessor = _aiParams[0];
                ChangeState_FrontEnd();
            } else {
                _animator.SetInteger("State", 1);
                _aiState = 1;
            }

            _earTimeProcessor = UnityEngine.Random.value * EarTimeMax;
        }
        /// <summary>
        /// The body is empty and does not call the base method, so changing state does nothing
        /// here.
        /// </summary>
        protected override void ChangeState_FrontEnd()
        {

        }
        /// <summary>
        /// The body is empty and does not call the base method, so taking damage triggers no
        /// reaction in this class.
        /// </summary>
        public override void OnTakeDamage(bool isNormalAttack, bool isMeleeDamage)
        {

        }
        public override void ChangeBornOrDie()
        {
            _trans.localScale = Vector3.one * _baseScale;
            _trans.localScale = Vector3.zero;
        }
        /// <summary>
        /// Only the death and blood sounds are initialised here.
        /// </summary>
        protected override void InitBaseAudio()
        {
            _dieAudio.InitAudio();
            _bloodAudio.InitAudio();
        }
        protected override void UpdateState()
        {
            var current = _animator.GetCurrentAnimatorStateInfo(0);
            // During any birth variant or the death animation, the method returns at once, so
            // speed, the ear timer and State are left untouched.
            if(current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Born") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Born1") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Born2") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Born3") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Die")) {
                     return;
            }
            // Ear example: the timer is 0.01 and deltaTime is 0.016. The timer drops below zero,
            // so it is re-rolled, Ears is set true and the flag is set. On the next standby frame
            // the timer is non-negative again, so Ears is cleared.
            if(current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Standby")) {
               _animator.speed = _animSpeed;
               if(_earTimeProcessor >= 0f) {
                   _earTimeProcessor -= Time.deltaTime;
                   if(_handleEarTime) {
                       _animator.SetBool("Ears", false);
                       _handleEarTime = false;
                   }
               }
               if(_earTimeProcessor < 0f) {
                   _earTimeProcessor = UnityEngine.Random.value * EarTimeMax;
                   _animator.SetBool("Ears", true);
                   _handleEarTime = true;
               }
            }
            // With _aiState 1, the attack clip plays at speed 999 and finishes almost at once.
            // With any state other than 1 or 2, State is forced to 1. State 2 lets the attack play
            // normally.
            if(current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Claw1") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Claw2") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1KillerStone") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1Punch") ||
               current.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox1FireBall")) {
                    if(_aiState == 1) {
                        _animator.speed = 999f;
                    } else if(_aiState != 2) {
                        _animator.SetInteger("State", 1);
                    }
            }
        }
        protected void LoadWindEffect()
        {
            
        }
        protected override void ConfirmBaseTarget()
        {
            // Falls back to the local character when the target is missing, dead, or lacks
            // entity flag 0x40000000.
            if(_target == null || !(_target as ICollision).IsAlive() || !EntityClassifier.ValidateEntityFlag(_target.GetEntityType(), 0x40000000)) {
                _target = MonoBasicLevel.levelManager.GetLocalCharacter();
            }
        }
        /// <summary>
        /// Loads three non-looping sources. The roar replaces slot 1 and destroys the old source's
        /// GameObject; claw and fireball are appended to the end of the list.
        /// </summary>
        protected void LoadAudio()
        {
            AudioSource newRoarAudiosource = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC370/NPC370FoxRoar"))).GetComponent<AudioSource>();
            newRoarAudiosource.loop = false;
            UnityEngine.Object.Destroy(_audios[1].gameObject);
            _audios[1] = newRoarAudiosource;
            AudioSource newClawAudiosource = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC370/NPC370FoxClaw"))).GetComponent<AudioSource>();
            newClawAudiosource.loop = false;
            _audios.Add(newClawAudiosource);
            AudioSource newFireBallAudioSource = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC370/NPC370FoxFireBallBegin"))).GetComponent<AudioSource>();
            newFireBallAudioSource.loop = false;
            _audios.Add(newFireBallAudioSource);
        }
        /// <summary>
        /// Passes the values straight to the animator integer parameter named by paramType.
        /// </summary>
        public override void SetAttackType(string paramType, int paramAttack)
        {
            _animator.SetInteger(paramType, paramAttack);
        }
        /// <summary>
        /// Only resets the skill's cooldown, and only when IsSkillOnCooldown reports true for the
        /// skill's id and cooldown; otherwise the call does nothing.
        /// </summary>
        public override void CastSkill(BaseBossSkill skill)
        {
            if(IsSkillOnCooldown(skill.GetSkillId(), skill.GetSkillCooldown())) {
                skill.ResetSkillCD();
            }
        }
        /// <summary>
        /// The cast truncates toward zero, so a stored 2.7 gives attack type 2.
        /// </summary>
        public override int GetAtkType()
        {
            int ret = (int)_attackTypeVal.value;
            return ret;
        }
        /// <summary>
        /// Builds a single-target, light, normal melee attack from the attack and enrage values.
        /// The angle is Atan2(dz, dx) in radians from the boss to the target's body. For example, a
        /// target 100 ahead in x and 100 in z gives π/4.
        /// </summary>
        public override AttackData GetAttackData(ICollision target)
        {
            Vector3 targetBodyPos = target.GetBodyPos();
            return DataLogicV2.GetAttackData(new AttackData(GetRuntimeID(), _attackVal.value, HeadForward(), true, _enrageModeDamage.value, Mathf.Atan2(targetBodyPos.z - _trans.position.z, targetBodyPos.x - _trans.position.x), AttackData.AttackFeature.None, AttackData.AttackType.Melee, AttackData.AttackSource.Boss, AttackData.AttackRange.Single, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light));
        }
        /// <summary>
        /// Starts from the root transform position. x gets zero added either way, and any
        /// _attackType other than 1 or 2 returns the position unchanged.
        /// </summary>
        public override Vector3 GetBodyPos()
        {
            Vector3 temp = _trans.position;
            switch(_attackType) {
                case 1: {
                         temp.x += (HeadForward() ? -0f : 0f);
                         temp.z += -100f;
                         break;
                     }
                case 2: {
                         temp.x += (HeadForward() ? -0f : 0f);
                         temp.z += 100f;
                         break;
                     }
            }
            return temp;
        }
        protected override void SetCommonEffect()
        {

        }
        /// <summary>
        /// _attackType holds paramType only around the collision check, so any GetBodyPos call made
        /// during the check sees the offset. Resetting it to 0 afterwards restores the plain
        /// position.
        /// </summary>
        public void StartClaw(int paramType)
        {
            int[] temp = EntityData.FilterNotVisited;
            _attackType = paramType;
            InteractiveManager.ParticleCollisionCheck(this, temp, new int[]{1});
            _attackType = 0;
            PlaySound(4, false);
        }
        /// <summary>
        /// Destroys only the effects that ShowFireEffect actually created, then runs the base
        /// cleanup.
        /// </summary>
        public override void OnDestroy()
        {
            if(_fireEff1 != null) {
                _fireEff1.Destroy();
            }
            if(_fireEff2 != null) {
                _fireEff2.Destroy();
            }
            base.OnDestroy();
        }
        /// <summary>
        /// Sets the render queue to 3100 + coef on the FireFlare, Fire and Smoke children, so coef
        /// 10 gives 3110. All three children must exist, or Find returns null and the line throws.
        /// The x offset is mirrored by HeadForward. Writing through ref stores the object into the
        /// caller's field.
        /// </summary>
        private void CreateWindEffect(ref SceneWindObject effect, string resPath, float coef, string parentPath, Vector3 localPos)
        {
            GameObject windEffectPrefab = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource(resPath));
            windEffectPrefab.transform.Find("FireFlare").renderer.materials[0].renderQueue = 3100 + (int)coef;
            windEffectPrefab.transform.Find("Fire").renderer.materials[0].renderQueue = 3100 + (int)coef;
            windEffectPrefab.transform.Find("Smoke").renderer.materials[0].renderQueue = 3100 + (int)coef;

            var windEffectParent = _trans.Find(parentPath);
            // When the parent is missing, the effect stays where it was spawned but is still
            // registered with the scene wind.
            if(windEffectParent) {
                windEffectPrefab.transform.parent = windEffectParent;
                windEffectPrefab.transform.localScale = Vector3.one;
                windEffectPrefab.transform.position = new Vector3(windEffectParent.position.x + ((HeadForward()) ? (localPos.x) : (-localPos.x)),
                                                                windEffectParent.position.y + localPos.y,
                                                                windEffectParent.position.z + localPos.z);
            }
            effect = new SceneWindObject(windEffectPrefab);
            MonoBasicLevel.levelManager.GetSceneWindObjectManager().PushWindObject(effect);
        }
        /// <summary>
        /// Shakes for the given time with a fixed second argument of 5.
        /// </summary>
        public void StartShock(float time)
        {
            MonoBasicLevel.levelManager.GetCameraShaker().Shake(time, 5f);
        }
        public void DelayStartClaw(int paramType)
        {
            StartClaw(paramType);
        }
        /// <summary>
        /// Centred on GetBodyPos, which is the plain position here because _attackType is 0 outside
        /// StartClaw. Range, radius and width come from level data, and the returned blast is not
        /// kept.
        /// </summary>
        public void StartFireBlastInRange()
        {
            NPC370FireBlast newEffect = MonoBasicLevel.levelManager.GetMonsterGenerator().CreateFireBlast(GetBodyPos(), _fireBlastRangeCenter.value, _fireBlastRangeRadius.value, _fireBlastWidth.value, (BaseNPC)this, GetBodyDirection());
            PlaySound(5, false);
        }
        public void StartFireBall()
        {
            // Example: a body at x 500, z 300 spawns the fireball at x 300, z 310, with damage,
            // damping, speed, delay and double-damage time taken from level data.
            NPC370FireBall newFireBall = MonoBasicLevel.levelManager.GetMonsterGenerator().CreateFireBall((BaseNPC)this, GetBodyPos().x + (-200), GetBodyPos().z + 10, _fireBallDamage.value, _fireBallDamp.value, _fireBallSpeed.value, _fireBallStartDelay.value, _doubleDamageTime.value);
            PlaySound(5, false);
        }
        /// <summary>
        /// Repeat calls create nothing new once both fields are set.
        /// </summary>
        public void ShowFireEffect()
        {
            if(_fireEff1 == null) {
                CreateWindEffect(ref _fireEff1, "Effect/PureParticle/NPC_370BossBodyFireFront", 10f, "BodyRoot/Body/FrontBody", new Vector3(0f, 93f, 0f));
            }
            if(_fireEff2 == null) {
                CreateWindEffect(ref _fireEff2, "Effect/PureParticle/NPC_370BossHandFireLand_Small", 10f, "BodyRoot/FrontBeforeFoot", new Vector3(0f, 0f, 0f));
            }
        }
        /// <summary>
        /// The argument is used as the audio index passed to PlaySound, not as a time.
        /// </summary>
        public void DelayedFireSound(int time)
        {
            PlaySound(time, false);
        }
        /// <summary>
        /// Example: "0.5_1_2_0" calls ShakeCamera(0.5, (1,2,0)). InvariantCulture makes '.' the
        /// decimal mark in every locale. Fewer than four parts throws IndexOutOfRangeException, and
        /// non-numeric text throws FormatException.
        /// </summary>
        public void StartShock(string strRadius)
        {
            string[] strValues = strRadius.Split(new char[]{'_'});
            MonoBasicLevel.levelManager.GetCameraController().ShakeCamera(float.Parse(strValues[0], CultureInfo.InvariantCulture), new Vector3(float.Parse(strValues[1], CultureInfo.InvariantCulture), float.Parse(strValues[2], CultureInfo.InvariantCulture), float.Parse(strValues[3], CultureInfo.InvariantCulture)));
        }
        public void ChangeWind(string str)
        {
            // Four '_'-separated floats, as NPC_370_Fox0 reads them: strength, then x, y and z.
            string[] windInfo = str.Split(new char[] { '_' });
            // Fails on short or non-numeric input in the same way as StartShock(string).
            MonoBasicLevel.levelManager.getSceneInteractiveController().SetSpecialWind(float.Parse(windInfo[0], CultureInfo.InvariantCulture), new Vector3(float.Parse(windInfo[1], CultureInfo.InvariantCulture), float.Parse(windInfo[2], CultureInfo.InvariantCulture), float.Parse(windInfo[3], CultureInfo.InvariantCulture)));
        }
    } 
}
