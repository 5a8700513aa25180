/*
 * Implements a world boss whose stats are read from NPC_370_Fox0_Data for the current monster
 * level and stored in SafeFloat fields in the constructor. The constructor then adds faces, a
 * shadow, extra audio sources and the NPC_370_Fox0_AI behaviour. The AI picks skills and passes
 * them to TryCastSkill. Attack methods spawn dynamic FX objects with the stored stats, or run a
 * collision query in the case of InnerSeal, and most then set the NPC state. UpdateAnimatorState
 * reads the animator state on each update to drive faces, ear twitches and animator speed. Shared
 * state includes inSpecialMode, which shifts GetColliderCenter during InnerSeal, and the single
 * tracked earth burst and wind object.
 */
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_370_Fox0 : BaseWorldBoss
    {
        protected const float IdleRandomRange = 5f;
        protected const float SizeDynamicsMax = 10f;
        protected const float ColliderOffsetX = 0f;
        protected const float ColliderOffsetZ = 100f;
        protected const int FireBallOffsetX = -200;
        protected const int FireBallOffsetZ = 10;
        protected const float StoneOffsetY = 60f;
        protected const float ShakeStrength = 5f;
        /// <summary>
        /// State numbers 4 to 6 match the values passed to SetNPCState: 4 by InnerSeal, 5 by
        /// CreateFireBlast and ShotFireBall, and 6 by GroundBurst.
        /// </summary>
        protected const int StateSeal = 4;
        protected const int StateAttack = 5;
        protected const int StateEarth = 6;
        protected const int StateFlame = 7;
        protected int _attackState;
        protected float _switchCameraTimer;
        /// <summary>
        /// Holds 0 for the normal collider centre. InnerSeal sets it to its argument only while its
        /// collision query runs, and GetColliderCenter shifts z for the values 1 and 2.
        /// </summary>
        protected int inSpecialMode;
        protected SafeFloat _atk;
        protected SafeFloat _defense;
        protected SafeFloat _clawKnockBackTime;
        protected SafeFloat _clawKnockForwardSpeed;
        protected SafeFloat _clawKnockForwardTime;
        protected SafeFloat _clawKnockUpForce;
        protected SafeFloat _clawKnockUpGravity;
        protected SafeFloat _clawHandledKnockUpGravity;
        protected SafeFloat _internalClawAtk;
        protected SafeFloat _internalClawKnock;
        protected SafeFloat _internalClawKnockUpForce;
        protected SafeFloat _internalClawKnockUpGravity;
        protected SafeFloat _internalClawHandledUpGravity;
        protected SafeFloat _killerAtk;
        protected SafeFloat _killerKnock;
        protected SafeFloat _killerKnockUpForce;
        protected SafeFloat _killerKnockUpGravity;
        /// <summary>
        /// The one live earth burst effect; GroundBurst destroys the previous one before creating
        /// another.
        /// </summary>
        protected NPC370FirePillar _earthBurstEffect;
        protected SafeFloat _killerHandledUpGravity;
        protected SafeFloat _fireBallAtk;
        protected SafeFloat _fireBallKnock;
        protected SafeFloat _fireBallKnockUpForce;
        protected SafeFloat _fireBallKnockUpGravity;
        protected SafeFloat _fireBallHandledUpGravity;
        protected SafeFloat _earthAtk;
        protected SafeFloat _earthKnock;
        protected SafeFloat _earthKnockUpForce;
        /// <summary>
        /// Wind object made by LoadFireInBody. While it is non-null, no further one is made, and
        /// KillSelf destroys it.
        /// </summary>
        protected SceneWindObject _extraSceneWind;
        /// <summary>
        /// Seconds until the next ear twitch in the standby state, reset to a random 0–5 s each
        /// time it runs out.
        /// </summary>
        protected float resetEarCountdown;
        /// <summary>
        /// True between setting the Ears animator bool and clearing it again.
        /// </summary>
        protected bool _earsRaised;
        /// <summary>
        /// Speed restored to the animator whenever the standby state is reached, undoing the 999
        /// speed set for attack states.
        /// </summary>
        protected float _animatorSpeed = 1f;

        public NPC_370_Fox0(GameObject assetModel, int id, int cfgId, bool isAlert, int groupId, List<int> hpDropConfig, List<int> legendHpDropConfig, List<int> killEvents, List<int> perceiveEvents, List<int> triggerEvents, bool flipX, bool forceNotIgnoreGroupIdleLogic, int killerOrAttackRuleId)
        {
            // Level comes from the level manager and is passed to every stat lookup below, so all
            // stats belong to the same monster level.
            this._monsterLvlId = 260;
            int level = MonoBasicLevel.levelManager.GetMonsterLevel();
            this._extraBuffId = NPC_370_Fox0_Data.GetExtraBuffID(level);
            this._monsterId = 300;
            this._globalCalm = 0;
            this.killDelay = 0.8f;
            this.InitBoss(assetModel, 0x30102500, id, cfgId, groupId, hpDropConfig, legendHpDropConfig, killEvents, perceiveEvents, triggerEvents, flipX, forceNotIgnoreGroupIdleLogic, killerOrAttackRuleId, level);
            this._atk = new SafeFloat(NPC_370_Fox0_Data.GetAttack(level));
            this._defense = new SafeFloat(NPC_370_Fox0_Data.GetDefense(level));
            this._clawKnockBackTime = new SafeFloat(NPC_370_Fox0_Data.GetClawKnockBackTime(level));
            this._clawKnockForwardSpeed = new SafeFloat(NPC_370_Fox0_Data.GetClawKnockForwardSpeed(level));
            this._clawKnockForwardTime = new SafeFloat(NPC_370_Fox0_Data.GetClawKnockForwardTime(level));
            this._clawKnockUpForce = new SafeFloat(NPC_370_Fox0_Data.GetClawKnockUpForce(level));
            this._clawKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetClawKnockUpGravity(level));
            this._clawHandledKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetClawHandledKnockUpGravity(level));
            this._internalClawAtk = new SafeFloat(NPC_370_Fox0_Data.GetInternalClawAtk(level));
            this._internalClawKnock = new SafeFloat(NPC_370_Fox0_Data.GetInternalClawKnock(level));
            this._internalClawKnockUpForce = new SafeFloat(NPC_370_Fox0_Data.GetInternalClawKnockUpForce(level));
            this._internalClawKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetInternalClawKnockUpGravity(level));
            this._internalClawHandledUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetInternalClawHandledUpGravity(level));
            this._killerAtk = new SafeFloat(NPC_370_Fox0_Data.GetKillerAtk(level));
            this._killerKnock = new SafeFloat(NPC_370_Fox0_Data.GetKillerKnock(level));
            this._killerKnockUpForce = new SafeFloat(NPC_370_Fox0_Data.GetKillerKnockUpForce(level));
            this._killerKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetKillerKnockUpGravity(level));
            this._killerHandledUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetKillerHandledUpGravity(level));
            this._fireBallAtk = new SafeFloat(NPC_370_Fox0_Data.GetFireBallAtk(level));
            this._fireBallKnock = new SafeFloat(NPC_370_Fox0_Data.GetFireBallKnock(level));
            this._fireBallKnockUpForce = new SafeFloat(NPC_370_Fox0_Data.GetFireBallKnockUpForce(level));
            this._fireBallKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetFireBallKnockUpGravity(level));
            this._fireBallHandledUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetFireBallHandledUpGravity(level));
            this._earthAtk = new SafeFloat(NPC_370_Fox0_Data.GetEarthAtk(level));
            this._earthKnock = new SafeFloat(NPC_370_Fox0_Data.GetEarthKnock(level));
            this._earthKnockUpForce = new SafeFloat(NPC_370_Fox0_Data.GetEarthKnockUpForce(level));
            this._earthKnockUpGravity = new SafeFloat(NPC_370_Fox0_Data.GetEarthKnockUpGravity(level));
            // Faces 101 and 102 are registered here, while UpdateAnimatorState switches between
            // face IDs 2, 3 and 4.
            this.faceRoot.addFaceWithID(new BaseCharacterFace(101, 0, 99999f, NPC_370_Fox0_Data.FaceMaterial1, 41, NPC_370_Fox0_Data.FaceOpen1, NPC_370_Fox0_Data.FaceClose1));
            this.faceRoot.addFaceWithID(new BaseCharacterFace(102, 0, 99999f, NPC_370_Fox0_Data.FaceMaterial2, 41, NPC_370_Fox0_Data.FaceOpen2, NPC_370_Fox0_Data.FaceClose2));
            // Index 0 (4 s) becomes _deltaTime when the boss starts unalerted in InitBehaviour, so
            // this array must be set before that call.
            this._rotateScaleDuration = new float[] { 4f, 0f, 3.4f };
            // Any shadow made before is released before the new one is made, so only one follows
            // BodyRoot.
            if (this._eventBaseNPCSizeDynamics != null)
            {
                this._eventBaseNPCSizeDynamics.Release();
                this._eventBaseNPCSizeDynamics = null;
            }
            this._eventBaseNPCSizeDynamics = MonoBasicLevel.levelManager.GetShadowPS().PlayPrefab(this._monoModelTransform.Find("BodyRoot"), 4.5f, false, 1f, 0f, 10f);
            this.inSpecialMode = 0;
            // InitBehaviour runs last, after the FX and audio setup, and creates the AI.
            this.InitFX();
            this.InitExtraComp();
            this.InitBehaviour(isAlert);
        }

        protected static readonly Vector3 BallFireFlyOffsetEnemy = new Vector3(130f, -10f, 0f);
        /// <summary>
        /// Resets the four _a fields, creates the AI and links the model's MonoNPC370Fox0Script
        /// back to this boss. An unalerted boss starts in state 0 with the born duration. An
        /// alerted boss sets the animator's State to 1 and records _initState 1, which
        /// UpdateAnimatorState uses to fast-forward attack clips. Both timers start at a random
        /// value from 0 to 5 s.
        /// </summary>
        protected override void InitBehaviour(bool isAlert)
        {
            this._aX = (this._aY = 0.0f);
            this._aZ = (this._aW = 0.0f);
            this._AI = new NPC_370_Fox0_AI(this);
            this._monoModel.GetComponent<MonoNPC370Fox0Script>().InitState(this);
            if (!isAlert)
            {
                this._initState = 0;
                this._deltaTime = this._rotateScaleDuration[0];
                this.OnBornStateEnter();
            }
            else
            {
                this._AnimatorPara.SetInteger("State", 1);
                this._initState = 1;
            }
            this._switchCameraTimer = Random.value * 5f;
            this.resetEarCountdown = Random.value * 5f;
        }

        protected override void OnBornStateEnter()
        {
        }

        public override void OnBornStateExit(bool deleteCorpse, bool isClearField)
        {
        }

        public override void HideModel()
        {
            this._monoModelTransform.localScale = Vector3.one * this._modelScale;
            this._monoModelTransform.localScale = Vector3.zero;
        }

        protected void InitFX()
        {
        }

        protected override void ClearFX()
        {
            this._onHit.Sleep();
            this._onKill.Sleep();
        }

        protected override void UpdateTarget()
        {
            // Falls back to the local player when there is no target, the target is dead, or its
            // entity type fails the 0x40000000 classifier check.
            if (this._npcTarget == null || !(this._npcTarget as ICollision).IsAlive() || !EntityClassifier.IsType((this._npcTarget as ICollision).GetEntityType(), 0x40000000))
            {
                this._npcTarget = MonoBasicLevel.levelManager.GetLocalPlayer();
            }
        }

        protected override void UpdateAnimatorState()
        {
            // Compares the layer-0 state hash with named states on each update. The born states do
            // nothing.
            AnimatorStateInfo stateInfo = this._AnimatorPara.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Born") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Born1") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Born2") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Born3"))
            {
            }
            else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Die"))
            {
                // Face 4 is set while the die clip plays, unless IsDying already holds.
                if (!this.IsDying())
                {
                    this.faceRoot.setFaceWithID(4);
                }
            }
            else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Standby"))
            {
                this._AnimatorPara.speed = this._animatorSpeed;
                if (this._isInjured)
                {
                    this.faceRoot.setFaceWithID(3);
                }
                // Blink timer: once it falls below zero, it is reset to a random 0–5 s and face 2
                // is set.
                if (this._switchCameraTimer >= 0f)
                {
                    this._switchCameraTimer -= Time.deltaTime;
                }
                if (this._switchCameraTimer < 0f)
                {
                    this._switchCameraTimer = Random.value * 5f;
                    this.faceRoot.setFaceWithID(2);
                }
                // Ear pulse: while the countdown is non-negative, the Ears bool is cleared once.
                // When the countdown drops below zero, the bool is set and the countdown is reset,
                // so the bool stays true for one update. Example: 0.01 s left with a 0.02 s frame
                // gives -0.01 and sets Ears true; the next update sees the new positive countdown
                // and clears it.
                if (this.resetEarCountdown >= 0f)
                {
                    this.resetEarCountdown -= Time.deltaTime;
                    if (this._earsRaised)
                    {
                        this._AnimatorPara.SetBool("Ears", false);
                        this._earsRaised = false;
                    }
                }
                if (this.resetEarCountdown < 0f)
                {
                    this.resetEarCountdown = Random.value * 5f;
                    this._AnimatorPara.SetBool("Ears", true);
                    this._earsRaised = true;
                }
            }
            else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Claw1") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Claw2") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Punch") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0KillerStone") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0FireBall") || stateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_370Fox0Flame"))
            {
                // An alerted boss (_initState 1) plays attack clips at speed 999 to run through
                // them, and the standby state sets the speed back. Otherwise, unless _initState is
                // 2, the animator is sent to State 1.
                if (this._initState == 1)
                {
                    this._AnimatorPara.speed = 999f;
                }
                else if (this._initState != 2)
                {
                    this._AnimatorPara.SetInteger("State", 1);
                }
            }
        }

        protected void InitExtraComp()
        {
            GameObject initAudioSource;
            GameObject clawAudioSource;
            GameObject fireAudioSource;
            GameObject ExhAudioSource;
            GameObject ExyAudioSource;
            
            initAudioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX("Audio/Sound/NPC/NPC370/NPC370FoxRoar")) as GameObject);
            AudioSource audio1 = initAudioSource.GetComponent<AudioSource>();
            audio1.loop = false;
            // Slot 1 is replaced: its old GameObject is destroyed before the roar source takes its
            // place. The other four sources are appended, so their indices start at the list's
            // existing count.
            GameObject.Destroy(this._extraAudioSources[1].gameObject);
            this._extraAudioSources[1] = audio1;
            clawAudioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX("Audio/Sound/NPC/NPC370/NPC370FoxClaw")) as GameObject);
            AudioSource audio2 = clawAudioSource.GetComponent<AudioSource>();
            audio2.loop = false;
            this._extraAudioSources.Add(audio2);
            fireAudioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX("Audio/Sound/NPC/NPC370/NPC370FoxFireBallBegin")) as GameObject);
            AudioSource audio3 = fireAudioSource.GetComponent<AudioSource>();
            audio3.loop = false;
            this._extraAudioSources.Add(audio3);
            ExhAudioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX("Audio/Sound/NPC/NPC370/NPC370FoxFlameInhale")) as GameObject);
            AudioSource audio4 = ExhAudioSource.GetComponent<AudioSource>();
            audio4.loop = false;
            this._extraAudioSources.Add(audio4);
            ExyAudioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX("Audio/Sound/NPC/NPC370/NPC370FoxFlameExhale")) as GameObject);
            AudioSource audio5 = ExyAudioSource.GetComponent<AudioSource>();
            audio5.loop = false;
            this._extraAudioSources.Add(audio5);
        }

        public override void SetAnimatorInteger(string name, int value)
        {
            this._AnimatorPara.SetInteger(name, value);
        }

        public override void TryCastSkill(BaseBossSkill skill)
        {
            // The skill is cast only when CheckSkillCondition accepts its rule ID and post-cast
            // waiting time; otherwise the call does nothing.
            if (this.CheckSkillCondition(skill.getSkillRuleID(), skill.getMyWatingTimeAfterReleaseSkill()))
            {
                skill.castSkill();
            }
        }

        public override int GetAttackIdentity()
        {
            // The cast to int truncates toward zero, so 12.7 becomes 12.
            int identity = (int)this._defense.value;
            return identity;
        }

        public override AttackData CreateAttackData(ICollision target)
        {
            Vector3 a = target.GetColliderCenter();
            // The angle is Atan2 of the z and x differences from the model to the target's
            // collider centre, in radians. A target 100 greater on both x and z gives π/4. Damage
            // uses _atk, and knockback time uses _clawKnockBackTime.
            return DataLogicV2.bindingData(new AttackData(this.GetAttackType(), this._atk.value, this.IsFacingRight(), true, this._clawKnockBackTime.value, Mathf.Atan2(a.z - this._monoModelTransform.position.z, a.x - this._monoModelTransform.position.x), AttackData.AttackFeature.None, AttackData.AttackType.Melee, AttackData.AttackSource.Monster, AttackData.AttackRange.Near, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light));
        }

        public override Vector3 GetColliderCenter()
        {
            Vector3 position = this._monoModelTransform.position;
            // Modes 1 and 2 move the centre by -100 or +100 on z. In both modes x stays at the
            // model's x whichever way it faces, and any other mode returns the model position
            // unchanged.
            switch (this.inSpecialMode)
            {
                default:
                    break;
                case 1:
                    {
                        var xx = position.x;
                        if (!this.IsFacingRight())
                        {
                            position.x = xx + 0f;
                        }
                        else
                        {
                            position.x = xx + -0f;
                        }
                        position.z = position.z + -100f;
                        break;
                    }
                case 2: 
                    {
                        var xx = position.x;
                        if (!this.IsFacingRight())
                        {
                            position.x = xx + 0f;
                        }
                        else
                        {
                            position.x = xx + -0f;
                        }
                        position.z = position.z + 100f;
                        break;
                    }
            }
            return position;
        }

        protected override void InitEntityControllerRelated()
        {
        }

        public void InnerSeal(int delta)
        {
            int[] npcs = EntityData.dynamicobstaclekeywords;

            this.inSpecialMode = delta;
            // The collision query runs with the shifted centre from GetColliderCenter.
            // inSpecialMode is reset to 0 right afterwards, so later calls see the normal centre.
            var list = InteractiveManager.GetCollisions(this, npcs, new int[] { 1 });
            this.inSpecialMode = 0;
            this.SetNPCState(4, false);
        }
        private void GroundBurst()
        {
            // Clearing first keeps at most one earth burst alive.
            this.ClearEarth();
            
            // Facing right negates the earth attack value and mirrors the x offset. Facing right
            // gives an offset x of -130 and an attack of -_earthAtk; facing left gives +130 and
            // +_earthAtk.
            bool dir = this.IsFacingRight();
            float num3;
            if (dir)
            {
                num3 = -this._earthAtk.value;
            }
            else
            {
                num3 = this._earthAtk.value;
            }
            Vector3 vector = NPC_370_Fox0.BallFireFlyOffsetEnemy;
            var oldX = vector.x;
            vector.x = oldX * (dir ? -1 : 1);
            this._earthBurstEffect = MonoBasicLevel.levelManager.GetDynamicObjectManager()
                .CreateDynamicFX<NPC370FirePillar>(
                    vector,
                    this._killerHandledUpGravity.value,
                    this._fireBallAtk.value,
                    this._fireBallKnock.value,
                    this._fireBallKnockUpForce.value,
                    this._fireBallHandledUpGravity.value,
                    num3,
                    this._fireBallKnockUpGravity.value,
                    this._earthKnock.value,
                    this,
                    this._earthKnockUpForce.value,
                    this.GetAttackIndex());
            this.SetNPCState(6, false);
        }
        private void ClearEarth()
        {
            if (this._earthBurstEffect != null)
            {
                this._earthBurstEffect.destroyEffect();
                this._earthBurstEffect = null;
            }
        }

        /// <summary>
        /// The new wind object is assigned to the local parameter fx and stored in _extraSceneWind.
        /// </summary>
        private void InstantiateFX(SceneWindObject fx, string obj, float sortLayer, string parentPath, Vector3 offset)
        {
            // The render queue is 3100 plus the truncated sort layer, so a layer of 10 gives 3110,
            // for each of the three child renderers. All three children must exist, or Find
            // returns null here.
            GameObject gameObject8 = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().LoadFX(obj)) as GameObject;
            gameObject8.transform.Find("FireFlare").renderer.materials[0].renderQueue = 3100 + (int)sortLayer;
            gameObject8.transform.Find("Fire").renderer.materials[0].renderQueue = 3100 + (int)sortLayer;
            gameObject8.transform.Find("Smoke").renderer.materials[0].renderQueue = 3100 + (int)sortLayer;
            // If the parent path is not found, the object keeps its instantiated transform but is
            // still wrapped and pushed as a wind object. If it is found, the x offset is negated
            // when the boss faces left.
            Transform parent = this._monoModelTransform.Find(parentPath);
            if (parent != null)
            {
                gameObject8.transform.parent = parent;
                gameObject8.transform.localScale = Vector3.one;
                gameObject8.transform.position = new Vector3(parent.position.x + (!this.IsFacingRight() ? (-offset.x) : offset.x), parent.position.y + offset.y, parent.position.z + offset.z);
            }
            fx = new SceneWindObject(gameObject8);
            this._extraSceneWind = fx;
            MonoBasicLevel.levelManager.getSceneInteractiveController().PushWindObject(fx);
        }

        public override void KillSelf()
        {
            // The wind object is destroyed before the base teardown runs.
            if (this._extraSceneWind != null)
            {
                this._extraSceneWind.Destroy();
            }
            base.KillSelf();
        }

        public void SpawnStone(float chucksRunTime)
        {
            // Shakes for the given time at a fixed strength of 5, equal to ShakeStrength, and sets
            // face 2.
            MonoBasicLevel.levelManager.GetMonoWorldCamera().Shake(chucksRunTime, 5f);
            this.faceRoot.setFaceWithID(2);
        }

        public void SealWithMode(int mode)
        {
            this.InnerSeal(mode);
        }

        public void CreateStone()
        {
            // The stone starts at the camera's horizontal centre, and at its vertical midpoint
            // plus 60 (StoneOffsetY). Example: left 0, right 1200, bottom 0 and top 720 give 600
            // and 420.
            NPC370Stone killerStone = MonoBasicLevel.levelManager.GetDynamicObjectManager().CreateDynamicFX<NPC370Stone>(this, (MonoBasicLevel.levelManager.GetCameraRight() + MonoBasicLevel.levelManager.GetCameraLeft()) / 2, (MonoBasicLevel.levelManager.GetCameraBottom() + MonoBasicLevel.levelManager.GetCameraTop()) / 2 + 60f, this._internalClawKnockUpGravity.value, this._internalClawHandledUpGravity.value, this._killerAtk.value, this._killerKnock.value, this._killerKnockUpForce.value, this._killerKnockUpGravity.value);
        }

        public void CreateFireBlast()
        {
            // The fire blast spawns at the collider centre with the internal claw stats, and then
            // the NPC enters state 5.
            NPC370FireBlast _fireBlast = MonoBasicLevel.levelManager.GetDynamicObjectManager().CreateDynamicFX<NPC370FireBlast>(
                this.GetColliderCenter(),
                this._internalClawAtk.value,
                this._internalClawKnock.value,
                this._internalClawKnockUpForce.value,
                this,
                this.GetAttackIndex());
            this.SetNPCState(5, false);
        }

        public void ShotFireBall()
        {
            // Spawns at the collider centre's x minus 200 and z plus 10, which are the values of
            // FireBallOffsetX and FireBallOffsetZ, and passes the claw stats. State 5 follows.
            MonoBasicLevel.levelManager.GetDynamicObjectManager()
                .CreateDynamicFX<NPC370FireBall>(
                    this, 
                    this.GetColliderCenter().x + -200, 
                    this.GetColliderCenter().z + 10, 
                    this._clawKnockForwardSpeed.value, 
                    this._clawKnockForwardTime.value, 
                    this._clawKnockUpForce.value, 
                    this._clawKnockUpGravity.value, 
                    this._clawHandledKnockUpGravity.value);
            this.SetNPCState(5, false);
        }

        public void FireShock()
        {
            this.GroundBurst();
        }

        public void LoadFireInBody()
        {
            // This check only passes while _extraSceneWind is null, and InstantiateFX sets that
            // field.
            if (this._extraSceneWind == null)
            {
                this.InstantiateFX(this._extraSceneWind, "Effect/PureParticle/NPC_370BossHandFireLand_Small", 10f, "BodyRoot/FrontBeforeFoot", new Vector3(0f, 0f, 0f));
            }
        }

        public void ChangeWind(int num)
        {
            // The number is used directly as the NPC state.
            this.SetNPCState(num, false);
        }

        public void ChangeWind(string str)
        {
            // Expects at least four underscore-separated fields, parsed with the invariant
            // culture: the first becomes the float and the next three become the vector. For
            // example, "2.5_1_0_0" gives 2.5 and (1, 0, 0). Fewer fields throw
            // IndexOutOfRangeException, and non-numeric text throws FormatException.
            string[] windInfo = str.Split(new char[] { '_' });
            MonoBasicLevel.levelManager.getSceneInteractiveController().SetSpecialWind(float.Parse(windInfo[0], CultureInfo.InvariantCulture), new Vector3(float.Parse(windInfo[1], CultureInfo.InvariantCulture), float.Parse(windInfo[2], CultureInfo.InvariantCulture), float.Parse(windInfo[3], CultureInfo.InvariantCulture)));
        }
    }
}
