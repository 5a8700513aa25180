/*
 * Runs a boss that teleports between five fixed arena slots, with a main body and false bodies
 * sharing this class. The main body builds the slot table, corner barriers, ice gas and camera
 * lock; a false body (flagged by the isSlave argument) ignores hits, stays silent, shows no HP bar
 * and passes healing to its mother body. UseSkill and the callbacks such as SetAnimatorInteger and
 * the Prepare, Drop and Attack methods spawn bullets, hazards and effects through the level
 * manager's controllers. Damage starts a cycle held in mFormChangeStatus: MOVE_TO_CENTER,
 * IN_CENTER when OnFormChange lands on the center, STONE_ATTACK after StartStoneAttack,
 * LEAVE_CENTER once a stone is hit, and NONE when OnFormChange lands elsewhere; hits are ignored
 * until it is NONE again. UpdateState runs each frame to keep attached effects on the boss, tick
 * the random face and cool-animation timers, and set animator speed and layer weights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public partial class NPC_420 : BaseBoss
    {
        /// <summary>
        /// Passed as the width to the camera's LockWidth when the main body starts its battle in
        /// InitBattle.
        /// </summary>
        private const int CHARGE_BULLET_ATK = 1200;

        protected const int CUBE_NUM = 3;
        /// <summary>
        /// Upper bound in seconds of the random face-change timer, and the fixed part of the
        /// cool-animation timer.
        /// </summary>
        protected const float CHANGE_INTERVAL = 5f;
        /// <summary>
        /// Scales the random part of the cool-animation timer: CHANGE_INTERVAL + (r + 1) * 6 * 0.5
        /// gives 8 seconds for r = 0 and 11 seconds for r = 1.
        /// </summary>
        protected const float ATTACK_INTERVAL = 6f;

        /// <summary>
        /// Face state ids registered in LoadFaces, each paired with the FACE_PRIORITY value of the
        /// same name.
        /// </summary>
        protected const int STATE_CENTER = 5;
        protected const int STATE_LEFT = 6;
        protected const int STATE_RIGHT = 7;
        protected const int STATE_TOP = 8;
        protected const int STATE_BOTTOM = 9;
        protected const int STATE_CUBE = 10;
        protected const int STATE_CUTTER = 11;
        protected const int STATE_CATAPULT = 12;
        protected const int STATE_PISTOL = 13;
        protected const int STATE_GATLING = 14;

        /// <summary>
        /// Every face uses priority 1 except the gatling face that only false bodies register,
        /// which uses 20.
        /// </summary>
        protected const int FACE_PRIORITY_CENTER = 1;
        protected const int FACE_PRIORITY_LEFT = 1;
        protected const int FACE_PRIORITY_RIGHT = 1;
        protected const int FACE_PRIORITY_TOP = 1;
        protected const int FACE_PRIORITY_BOTTOM = 1;
        protected const int FACE_PRIORITY_CUBE = 1;
        protected const int FACE_PRIORITY_CUTTER = 1;
        protected const int FACE_PRIORITY_CATAPULT = 1;
        protected const int FACE_PRIORITY_PISTOL = 1;
        protected const int FACE_PRIORITY_GATLING = 20;

        /// <summary>
        /// Indices into mAudioSources for the five clips LoadAudio appends, in the same order as
        /// its path list.
        /// </summary>
        protected const int AUDIO_INDEX_PISTOL = 4;
        protected const int AUDIO_INDEX_BIGSHOT = 5;
        protected const int AUDIO_INDEX_TELEPORT = 6;
        protected const int AUDIO_INDEX_FIELD = 7;
        protected const int AUDIO_INDEX_SHOTGUN = 8;

        // Status
        protected POS _pos;
        /// <summary>
        /// Slot to map point, with x as map x and y as map depth. The field is static, so every
        /// instance, false bodies included, reads the table the latest main body built in
        /// CreateBarriers.
        /// </summary>
        protected static Dictionary<POS, Vector2> sPosPoints;
        /// <summary>
        /// One corner barrier per non-center slot, rebuilt by CreateBarriers and emptied by
        /// RemoveBarriers.
        /// </summary>
        protected Dictionary<POS, Barrier_Corner> _child_barriers_map;
        protected int mGatlingNum;
        /// <summary>
        /// Bodies this main body kills on damage or battle reset and forwards skill ids to; emptied
        /// after they are killed.
        /// </summary>
        protected List<NPC_420> mChildBodies;
        /// <summary>
        /// Taken from the isSlave constructor argument; true makes this a false body.
        /// </summary>
        protected bool mIsFalseBody;
        /// <summary>
        /// Main body that a false body forwards healing to in RecoverHp; set through SetMotherBody.
        /// </summary>
        protected NPC_420 mMotherBody;
        /// <summary>
        /// Seconds until the next random face change while running; rerolled in the range 0 to 5
        /// seconds.
        /// </summary>
        protected float mRandomChangeCd;
        /// <summary>
        /// Seconds until the next cool animation while running; a false body starts at 999999, so
        /// within a normal fight it does not fire.
        /// </summary>
        protected float mRandomAttackCd;
        /// <summary>
        /// Damaging gas created for the main body in OnInit and moved onto the boss each frame.
        /// </summary>
        private NPC420IceGas mIceGas;
        /// <summary>
        /// Effect shown on a false body, kept at the GetBarrierPos offset from the boss each frame.
        /// </summary>
        private NPC420SpareEffectParticle mFalseBodyBarrier;
        /// <summary>
        /// Current step of the damage-triggered cycle; any value but NONE makes OnHit and DoDamage
        /// return early.
        /// </summary>
        private FORM_CHANGE_STATUS mFormChangeStatus;
        /// <summary>
        /// The running field-attack enumerator, kept so StopFieldAttack can stop that exact
        /// coroutine.
        /// </summary>
        private IEnumerator mFieldAttackCoroutine;
        private BaseShurikenParticle mFieldEffect;
        /// <summary>
        /// Stones spawned by DropStones in creation order; RestoreStones and OnStoneHit address
        /// them by list index.
        /// </summary>
        private List<NPC420Stone> mStones;
        /// <summary>
        /// Stage level from the level manager, used for every NPC_420_Data lookup after
        /// construction.
        /// </summary>
        private readonly int mLevel;
        /// <summary>
        /// Slot that OnFormChange moves to; set from GetPosByPlayer when skill 17 is used.
        /// </summary>
        protected POS mFormChangePos = POS.CENTER;

        // Pos
        private static readonly Vector3 BARRIER_POS = new Vector3(-6f, 100f, -5f);


        /// <summary>
        /// Stats come from NPC_420_Data for the stage level, not from the level argument, which
        /// only goes to Init. The order matters: Init first, then InitBattle, LoadAudio and
        /// LoadFaces, and OnInit last because it reads mSkillInterval and shows registered faces.
        /// </summary>
        public NPC_420(GameObject prefab, int entityFlag, int level, bool skipBorn, int levelConfigId, List<int> ids, List<int> neededTypes, List<int> weightArray, List<int> weightType, List<int> targetBarrierIds, bool isBossCopy, bool isSlave, int entityId)
        {
            int id = MonoBasicLevel.levelManager.GetStageLevel();
            mLevel = id;

            mHitRadius = 60;
            mHp = NPC_420_Data.GetHp(id);
            mHitHeight = 100;
            mAttack = NPC_420_Data.GetAttack(id);

            mMoveSpeed = 120f;
            mWeight = 1f;
            mModelHeight = 866f;
            mHpBarNum = 5;
            mAniEvent = new NPCAniEvent(this);
            mGatlingNum = NPC_420_Data.GetGatlingNum(id);

            mIsFalseBody = isSlave;

            // Init always receives false here; the false-body state lives only in mIsFalseBody.
            isSlave = false;

            mFormChangeStatus = FORM_CHANGE_STATUS.NONE;

            Init(prefab, 805317632, entityFlag, level, levelConfigId, ids, neededTypes, weightArray, weightType, targetBarrierIds, isBossCopy, isSlave, entityId, id);

            InitBattle();
            LoadAudio();
            LoadFaces();

            // OnInit uses entry 0 as the skill cooldown after the birth animation.
            mSkillInterval = new float[] { 2f, 0f, 2.5f };
            OnInit(skipBorn);

        }

        /// <summary>
        /// Mirrors BARRIER_POS.x by facing: -6 when IsFacingRight is true and 6 otherwise, keeping
        /// y at 100 and z at -5.
        /// </summary>
        private Vector3 GetBarrierPos()
        {
            float x;
            if (IsFacingRight())
            {
                var tmp = BARRIER_POS;
                x = tmp.x;
            }
            else
            {
                x = -BARRIER_POS.x;
            }

            return new Vector3(x, BARRIER_POS.y, BARRIER_POS.z);
        }

        /// <summary>
        /// Every body gets fresh collections, but only the main body locks the camera, builds the
        /// slot table and barriers, and snaps to the center slot. SetPos must come after
        /// CreateBarriers because it reads sPosPoints.
        /// </summary>
        protected void InitBattle()
        {
            mChildBodies = new List<NPC_420>();
            // Must exist before CreateBarriers, whose first step RemoveBarriers iterates this map.
            _child_barriers_map = new Dictionary<POS, Barrier_Corner>();
            mStones = new List<NPC420Stone>();
            if (!mIsFalseBody)
            {
                MonoBasicLevel.levelManager.GetCameraController().LockWidth(CHARGE_BULLET_ATK);

                CreateBarriers();

                SetPos(POS.CENTER);
            }
        }

        /// <summary>
        /// Undoes InitBattle for the main body when the AI leaves battle: unlocks the camera,
        /// removes barriers, kills child bodies and recovers every stone, since -1 spares none.
        /// </summary>
        protected void ResetBattle()
        {
            if (!mIsFalseBody)
            {
                MonoBasicLevel.levelManager.GetCameraController().Unlock();

                RemoveBarriers();
                KillChildBodies();

                RestoreStones(-1);
            }
        }

        /// <summary>
        /// Instantiates each clip's prefab and appends its AudioSource; the pistol clip plays at
        /// half volume. The AUDIO_INDEX constants 4 to 8 match these entries only if mAudioSources
        /// already holds four sources when this loop starts.
        /// </summary>
        protected void LoadAudio()
        {
            string[] paths = { "Audio/Sound/NPC/NPC420/NPC420PistolSound", "Audio/Sound/NPC/NPC420/NPC420BigShotSound", "Audio/Sound/NPC/NPC420/NPC420TeleportSound", "Audio/Sound/NPC/NPC420/NPC420FieldAttackSound", "Audio/Sound/NPC/NPC420/NPC420ShotgunSound" };
            float[] volumes = { 0.5f, 1.0f, 1.0f, 1.0f, 1.0f };
            for (int i = 0; i < paths.Length; i++)
            {
                AudioSource source = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(paths[i])) as GameObject).GetComponent<AudioSource>();
                source.loop = false;
                source.volume = volumes[i];
                mAudioSources.Add(source);
            }
        }

        /// <summary>
        /// Registers the nine faces every body shares; the gatling face is added in OnInit for
        /// false bodies only.
        /// </summary>
        protected void LoadFaces()
        {
            mValueFaces.AddFace(new BaseCharacterFace(STATE_CENTER, FACE_PRIORITY_CENTER, 0.6f, NPC_420_Data.FaceCenterA, 17, NPC_420_Data.FaceCenterB, NPC_420_Data.FaceCenterC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_LEFT, FACE_PRIORITY_LEFT, 3f, NPC_420_Data.FaceLeftA, 17, NPC_420_Data.FaceLeftB, NPC_420_Data.FaceLeftC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_RIGHT, FACE_PRIORITY_RIGHT, 2.666f, NPC_420_Data.FaceRightA, 17, NPC_420_Data.FaceRightB, NPC_420_Data.FaceRightC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_TOP, FACE_PRIORITY_TOP, 1.9f, NPC_420_Data.FaceTopA, 17, NPC_420_Data.FaceTopB, NPC_420_Data.FaceTopC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_BOTTOM, FACE_PRIORITY_BOTTOM, 2f, NPC_420_Data.FaceBottomA, 17, NPC_420_Data.FaceBottomB, NPC_420_Data.FaceBottomC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_CUBE, FACE_PRIORITY_CUBE, 2f, NPC_420_Data.FaceCubeA, 17, NPC_420_Data.FaceCubeB, NPC_420_Data.FaceCubeC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_CUTTER, FACE_PRIORITY_CUTTER, 0.66f, NPC_420_Data.FaceCutterA, 17, NPC_420_Data.FaceCutterB, NPC_420_Data.FaceCutterC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_CATAPULT, FACE_PRIORITY_CATAPULT, 1.4f, NPC_420_Data.FaceCatapultA, 17, NPC_420_Data.FaceCatapultB, NPC_420_Data.FaceCatapultC));
            mValueFaces.AddFace(new BaseCharacterFace(STATE_PISTOL, FACE_PRIORITY_PISTOL, 0.8333333f, NPC_420_Data.FacePistolA, 17, NPC_420_Data.FacePistolB, NPC_420_Data.FacePistolC));
        }

        /// <summary>
        /// Resets the timers, binds the MonoNPC420Script, then either starts the birth sequence
        /// (state 0, cooldown from mSkillInterval[0], born effect, sound 1, face 12) or, with
        /// skipBorn, sets animator State and mState straight to 1. It also creates the AI that the
        /// crowd-control overrides later cast.
        /// </summary>
        protected override void OnInit(bool skipBorn)
        {
            mIdleTime = 0f;
            mMoveTime = 0f;
            mAttackTime = 0f;
            mHurtTime = 0f;

            mGameObject.GetComponent<MonoNPC420Script>().InitState(this);
            if (!skipBorn)
            {
                mState = 0;
                mSkillCd = mSkillInterval[0];
                PlayBornEffect();
                PlaySound(1, false);
                mValueFaces.ShowFace(12);
            }
            else
            {
                mAnimator.SetInteger("State", 1);
                mState = 1;
            }

            // The first face change comes after a random 0 to 5 seconds.
            mRandomChangeCd = UnityEngine.Random.value * CHANGE_INTERVAL;

            mAI = new NPC_420_AI(this);

            // Any existing shadow is released before a new one is created, so a repeated OnInit
            // leaves only one.
            if (mShadow != null)
            {
                mShadow.Release();
                mShadow = null;
            }
            mShadow = MonoBasicLevel.levelManager.GetSfxController().CreateShadow(GetModel(), 1f, false, 1f, 0f, 2f);

            // A false body gets a fixed emission tint, the gatling face and the barrier effect;
            // the main body gets the cool-animation timer and the ice gas placed at its map x and
            // depth.
            if (mIsFalseBody)
            {
                mRandomAttackCd = 999999f;

                // Emission
                _transform.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(67f / 255f, 67f / 255f, 144f / 255f, 1f));

                mValueFaces.AddFace(new BaseCharacterFace(STATE_GATLING, FACE_PRIORITY_GATLING, 999999f, NPC_420_Data.FaceGatlingA, 17, NPC_420_Data.FaceGatlingB, NPC_420_Data.FaceGatlingC));
                mValueFaces.ShowFace(STATE_GATLING);

                mFalseBodyBarrier = MonoBasicLevel.levelManager.GetSfxController().CreateSpareEffect(GetPosition() + GetBarrierPos());
            }
            else
            {
                // First cool animation after 8 to 11 seconds, the same formula UpdateState uses
                // when it rerolls.
                mRandomAttackCd = CHANGE_INTERVAL + (UnityEngine.Random.value + 1) * ATTACK_INTERVAL * 0.5f;

                mIceGas = MonoBasicLevel.levelManager.GetEntityController().CreateIceGas(this, (int)GetPosition().x, (int)GetPosition().z,
                    0.5f, 150f, NPC_420_Data.GetIceGasDamage(mLevel), 150f);
            }
        }

        /// <summary>
        /// False bodies never show an HP bar.
        /// </summary>
        protected override void ShowHpBar()
        {
            if (mIsFalseBody)
            {
                return;
            }
            base.ShowHpBar();
        }

        /// <summary>
        /// Attached effects follow the boss first; after that the current base-layer animator
        /// state, matched by name hash, decides the rest. Only the Run state ticks the two random
        /// timers and, during STONE_ATTACK, keeps turning toward the target.
        /// </summary>
        protected override void UpdateState()
        {
            if (mIceGas != null)
            {
                mIceGas.SetPosition(GetPosition());
            }

            if (mFalseBodyBarrier != null)
            {
                mFalseBodyBarrier.GetTransform().position = GetPosition() + GetBarrierPos();
            }

            AnimatorStateInfo curAnimatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
            if (curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Run"))
            {
                mAnimator.speed = 1f;

                // Each timer counts down only while non-negative; once it drops below zero it is
                // rerolled in the same frame, so each expiry shows face 2 once.
                if (mRandomChangeCd >= 0)
                {
                    mRandomChangeCd -= Time.deltaTime;
                }
                if (mRandomChangeCd < 0)
                {
                    mRandomChangeCd = UnityEngine.Random.value * CHANGE_INTERVAL;
                    mValueFaces.ShowFace(2);
                }

                if (mRandomAttackCd >= 0)
                {
                    mRandomAttackCd -= Time.deltaTime;
                }
                // On expiry the attack timer rerolls to 8 to 11 seconds and the OnCool trigger
                // fires.
                if (mRandomAttackCd < 0)
                {
                    mRandomAttackCd = CHANGE_INTERVAL + (UnityEngine.Random.value + 1) * ATTACK_INTERVAL * 0.5f;
                    PlayCoolAnimation();
                }

                if (mFormChangeStatus == FORM_CHANGE_STATUS.STONE_ATTACK)
                {
                    if (HasTarget())
                    {
                        Vector3 playerPos = GetTarget().GetPosition();
                        float xOffset = playerPos.x - _transform.position.x;
                        // Flips when the target's side agrees with the sign of localScale.x:
                        // target to the right with positive scale, or to the left with negative
                        // scale. An x offset of exactly 0 leaves the facing unchanged.
                        if (xOffset > 0 && _transform.localScale.x > 0)
                        {
                            TransformExtension.ChangeFacing(_transform, -_transform.localScale.z);
                        }
                        else if (xOffset < 0 && _transform.localScale.x < 0)
                        {
                            TransformExtension.ChangeFacing(_transform, _transform.localScale.z);
                        }
                    }
                }
            }
            else if (curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Pistol") || curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Throw") || curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Shotgun") ||
                curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Sniper") || curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420FormChange") || curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Teleport") || 
                curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420BigShot") || curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Pistol"))
            {
                mAnimator.speed = 1f;
            }
            else if (curAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_420Die"))
            {
                // In the death state face 4 shows only while HasDied is still false, and State is
                // forced to -1 every frame.
                mAnimator.speed = 1f;

                if (!HasDied())
                {
                    mValueFaces.ShowFace(4);
                }
                mAnimator.SetInteger("State", -1);
            }

            // Outside the death state the animator's OnHit flag mirrors mIsOnHit, and face 3 shows
            // while it is set.
            if (curAnimatorStateInfo.nameHash != Animator.StringToHash("BaseLayer.NPC_420Die"))
            {
                if (mIsOnHit)
                {
                    mAnimator.SetBool("OnHit", true);

                    mValueFaces.ShowFace(3);
                }
                else
                {
                    mAnimator.SetBool("OnHit", false);
                }
            }

            // Outside Run, mState 1 plays at speed 999 so the current animation ends almost at
            // once, and any mState other than 0 or 2 pushes the animator State back to 1. Layer 2
            // gets weight 1 only while running.
            if (curAnimatorStateInfo.nameHash != Animator.StringToHash("BaseLayer.NPC_420Run"))
            {
                if (mState == 1)
                {
                    mAnimator.speed = 999f;
                }
                if (mState != 0 && mState != 2)
                {
                    mAnimator.SetInteger("State", 1);
                }
                mAnimator.SetLayerWeight(2, 0f);
            }
            else
            {
                mAnimator.SetLayerWeight(2, 1f);
            }
        }

        protected void OnIdle()
        {
        }

        /// <summary>
        /// True while base layer 0 is in the NPC_420Born state.
        /// </summary>
        public override bool IsInBorn()
        {
            return mAnimator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.NPC_420Born");
        }

        protected override void UpdateMove()
        {
        }

        /// <summary>
        /// After base cleanup, releases the ice gas and the false-body barrier effect and nulls
        /// them, so a second call skips them; a false body also clears effects at its position.
        /// </summary>
        public override void DestroyEntity()
        {
            base.DestroyEntity();
            if (mIceGas != null)
            {
                mIceGas.DestroyEntity();
                mIceGas = null;
            }

            if (mFalseBodyBarrier != null)
            {
                MonoBasicLevel.levelManager.GetSfxController().DeleteParticle(51, mFalseBodyBarrier);
                mFalseBodyBarrier = null;
            }

            if (mIsFalseBody)
            {
                MonoBasicLevel.levelManager.GetSfxController().ClearAt(_transform.position);
            }
        }

        /// <summary>
        /// False bodies and bodies in the middle of the cycle ignore hits and return false;
        /// otherwise base handling runs and true is returned.
        /// </summary>
        public override bool OnHit(ICollision source, AttackData attackData)
        {
            if (mIsFalseBody || mFormChangeStatus != FORM_CHANGE_STATUS.NONE)
            {
                return false;
            }
            bool result = base.OnHit(source, attackData);

            return true;
        }

        /// <summary>
        /// Immune, false-body and mid-cycle calls do nothing. Otherwise damage is capped at
        /// GetSlaveHpCount() + 1 before base.DoDamage runs; a count of 49 limits any single hit to
        /// 50.
        /// </summary>
        protected override void DoDamage(bool triggerDie, float damageCount, AttackData.AttackFeature attackFeature, AttackData.AttackType tPE, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode mode, IEntity attackCreator)
        {
            if (mAniEvent.IsImuneDamage() || mIsFalseBody || mFormChangeStatus != FORM_CHANGE_STATUS.NONE)
            {
                return;
            }
            damageCount = Mathf.Min(damageCount, GetSlaveHpCount() + 1f);

            int leftHp = HP;
            base.DoDamage(triggerDie, damageCount, attackFeature, tPE, attackLevel, attackRange, mode, attackCreator);

            int HpAfterDamage = HP;
            // Only a real HP loss starts the cycle at MOVE_TO_CENTER and kills child bodies, and
            // not while IsHpLocked is true.
            if (leftHp > HpAfterDamage)
            {
                if (!IsHpLocked())
                {
                    mFormChangeStatus = FORM_CHANGE_STATUS.MOVE_TO_CENTER;
                    KillChildBodies();
                }
            }
        }

        /// <summary>
        /// Leaving battle, when enterBattle is false, tears down the arena state through
        /// ResetBattle after base handling.
        /// </summary>
        public override void OnChangeAIState(bool enterBattle, bool isCollide)
        {
            base.OnChangeAIState(enterBattle, isCollide);

            if (!enterBattle)
            {
                ResetBattle();
            }
        }

        /// <summary>
        /// Buffs have no effect on this boss.
        /// </summary>
        public override void OnAddBuff(int a, float b)
        {
        }

        protected override void PlayDieSE()
        {
        }

        protected override float GetHitRadiusScale()
        {
            return 0.8f;
        }

        public override int GetSortingLayer()
        {
            var a = 9999f;
            return (int)a;
        }

        public override float GetShadowScale()
        {
            return 0.8f;
        }

        public override Vector3 GetPosition()
        {
            return _transform.position;
        }

        /// <summary>
        /// Contact damage comes from the level table, with the facing flag set opposite to the
        /// colliding object's facing; DataLogicV2 modifiers are applied before it is returned.
        /// </summary>
        public override AttackData GetCollideAttackData(ICollision a)
        {
            IEntity creater = GetCreator();
            float num = NPC_420_Data.GetCollideDamage(mLevel);
            bool faceRight = !a.IsFacingRight();
            var attackData = new AttackData(creater, num, faceRight, false, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Melee, AttackData.AttackSource.Collision, AttackData.AttackRange.Short, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            AttackData result = DataLogicV2.ApplyAttackModifiers(attackData);
            return result;
        }

        /// <summary>
        /// This guard and the identical ones in ForbitMove, UnderAttack, KnockBack and Stun ignore
        /// the effect while mState is 3 or the AI reports a snipe. They cast mAI, so they need
        /// OnInit to have run.
        /// </summary>
        public override void Freeze(float a)
        {
            if (mState == 3 || (mAI as NPC_420_AI).IsInSnipe())
            {
                return;
            }

            base.Freeze(a);
        }

        public override void ForbitMove(float a)
        {
            if (mState == 3 || (mAI as NPC_420_AI).IsInSnipe())
            {
                return;
            }

            base.ForbitMove(a);
        }

        public override void UnderAttack(float a, NPCSheepBuff.SheepType b)
        {
            if (mState == 3 || (mAI as NPC_420_AI).IsInSnipe())
            {
                return;
            }

            base.UnderAttack(a, b);
        }

        public override void KnockBack(float a, float b)
        {
            if (mState == 3 || (mAI as NPC_420_AI).IsInSnipe())
            {
                return;
            }

            base.KnockBack(a, b);
        }

        public override void Stun(float a)
        {
            if (mState == 3 || (mAI as NPC_420_AI).IsInSnipe())
            {
                return;
            }

            base.Stun(a);
        }

        /// <summary>
        /// False bodies may always use single skills; the main body may only at the center slot.
        /// </summary>
        protected override bool CanUseSkillSingle()
        {
            if (mIsFalseBody)
            {
                return true;
            }
            return GetCurrentPos() == POS.CENTER;
        }

        /// <summary>
        /// Once ExecUseSkill accepts the skill, the main body either plans a teleport for id 17 or
        /// forwards the id to its child bodies. For 17 the slot comes from GetPosByPlayer, becomes
        /// the form-change target, and its enum value is passed to RestoreStones as the stone index
        /// to leave standing, so every other stone is recovered.
        /// </summary>
        public override void UseSkill(BaseBossSkill a)
        {
            if (ExecUseSkill(a.GetID(), a.GetCD()))
            {
                if (!mIsFalseBody)
                {
                    if (a.GetID() == 17)
                    {
                        POS newPos = GetPosByPlayer();
                        SetFormChangePos(newPos);
                        RestoreStones((int)newPos);
                    }
                    else
                    {
                        OrderChildrenSkill(a.GetID());
                    }
                }

                a.__nbd4fc42a21f1f860a1030e6e();
            }
        }

        /// <summary>
        /// Sets the animator integer and picks the matching face: 11 and 18 share face 5, and 16
        /// also spawns particle 52 100 units above the boss. Other values change no face.
        /// </summary>
        public override void SetAnimatorInteger(string a, int b)
        {
            mAnimator.SetInteger(a, b);
            switch (b)
            {
                case 11:
                case 18:
                    mValueFaces.ShowFace(5);
                    break;
                case 12:
                    mValueFaces.ShowFace(6);
                    break;
                case 13:
                    mValueFaces.ShowFace(7);
                    break;
                case 15:
                    mValueFaces.ShowFace(8);
                    break;
                case 14:
                    mValueFaces.ShowFace(9);
                    break;
                case 16:
                    mValueFaces.ShowFace(10);
                    BaseShurikenParticle t = MonoBasicLevel.levelManager.GetParticleController().CreateParticle(52, GetPosition() + new Vector3(0f, 100f, -5f), new int?(1));
                    break;
                case 17:
                    mValueFaces.ShowFace(13);
                    break;
            }
        }

        /// <summary>
        /// Fires the OnCool trigger and shows face 11 on about half of the calls.
        /// </summary>
        public void PlayCoolAnimation()
        {
            mAnimator.SetTrigger("OnCool");

            if (UnityEngine.Random.value < 0.5)
            {
                mValueFaces.ShowFace(11);
            }
        }

        /// <summary>
        /// Flips the model when the target's side, x difference above 0, equals IsFacingRight(). A
        /// target must exist, since GetTarget is used unchecked.
        /// </summary>
        public void FaceTarget()
        {
            Vector3 chaVec = GetTarget().GetPosition() - GetPosition();
            if ((chaVec.x > 0f) == IsFacingRight())
            {
                TransformExtension.ChangeFacing(GetModel(), -GetModel().localScale.x);
            }
        }

        public void ShakeCamera(float a)
        {
            MonoBasicLevel.levelManager.GetCameraController().Shake(a, 10f);
        }

        public void SetMotherBody(NPC_420 a)
        {
            mMotherBody = a;
        }

        /// <summary>
        /// Every PlaySound call on a false body is dropped.
        /// </summary>
        protected override void PlaySound(int a, bool b = false)
        {
            if (!mIsFalseBody)
            {
                base.PlaySound(a, b);
            }
        }

        public POS GetCurrentPos()
        {
            return _pos;
        }

        /// <summary>
        /// Snaps to the slot's map point: x is kept, height is MAP_SCALE times the depth, and z is
        /// the depth. LEFT and RIGHT get fixed facings, while CENTER, TOP and BOTTOM turn toward
        /// the target with the same sign test as the stone phase in UpdateState. The slot must be
        /// in sPosPoints.
        /// </summary>
        public void SetPos(POS a)
        {
            _pos = a;

            _transform.position = new Vector3(sPosPoints[_pos].x, LevelConstants.MAP_SCALE * sPosPoints[_pos].y, sPosPoints[_pos].y);

            switch (_pos)
            {
                case POS.LEFT:
                    TransformExtension.ChangeFacing(_transform, -_transform.localScale.z);
                    break;
                case POS.RIGHT:
                    TransformExtension.ChangeFacing(_transform, _transform.localScale.z);
                    break;
                case POS.CENTER:
                case POS.TOP:
                case POS.BOTTOM:
                    if (HasTarget())
                    {
                        Vector3 playerPos = GetTarget().GetPosition();
                        float xOffset = playerPos.x - _transform.position.x;
                        if (xOffset > 0 && _transform.localScale.x > 0)
                        {
                            TransformExtension.ChangeFacing(_transform, -_transform.localScale.z);
                        }
                        else if (xOffset < 0 && _transform.localScale.x < 0)
                        {
                            TransformExtension.ChangeFacing(_transform, _transform.localScale.z);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the slot on the target's side of the arena. With map top 600 and bottom 0 the band
        /// is 600 / 6 = 100, so a target 150 deeper than the center gives TOP, 150 shallower gives
        /// BOTTOM, and inside the band the x offset gives RIGHT if above 0 and LEFT otherwise.
        /// During MOVE_TO_CENTER the answer is always CENTER, and without a target the current slot
        /// is kept.
        /// </summary>
        public POS GetPosByPlayer()
        {
            if (mFormChangeStatus == FORM_CHANGE_STATUS.MOVE_TO_CENTER)
            {
                return POS.CENTER;
            }
            if (HasTarget())
            {
                Vector3 playerPos = GetTarget().GetPosition();
                Vector2 center = sPosPoints[POS.CENTER];
                float horiDis = MonoBasicLevel.levelManager.GetMapTop() - MonoBasicLevel.levelManager.GetMapBottom();
                Vector2 posOffset = new Vector2(playerPos.x - center.x, playerPos.z - center.y);
                if (posOffset.y > horiDis / 6)
                {
                    return POS.TOP;
                }
                if (posOffset.y < -horiDis / 6)
                {
                    return POS.BOTTOM;
                }

                return posOffset.x > 0 ? POS.RIGHT : POS.LEFT;
            }
            else
            {
                return _pos;
            }
        }

        /// <summary>
        /// current holds the slot GetPosByPlayer wants and target the slot held now. A move is
        /// needed when they differ, or at TOP or BOTTOM when the facing test below holds.
        /// </summary>
        public bool NeedMove()
        {
            POS current = GetPosByPlayer();
            POS target = GetCurrentPos();

            if (current != target)
            {
                return true;
            }

            if (target == POS.TOP || target == POS.BOTTOM)
            {
                if (HasTarget())
                {
                    Vector3 playerPos = GetTarget().GetPosition();
                    // True for a target to the left while not facing right, or to the right while
                    // facing right, the pairing FaceTarget flips on, except that an x offset of 0
                    // never counts.
                    if (((playerPos.x - _transform.position.x) < 0 && !IsFacingRight()) ||
                        ((playerPos.x - _transform.position.x) > 0 && IsFacingRight()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the slot table around the arena midpoint, then one corner barrier per non-center
        /// slot. With map top 600 and bottom 0 the center depth is 300 and the inner height 600, so
        /// TOP sits at 300 + 250 = 550 and BOTTOM at 50; LEFT and RIGHT sit 500 units to each side
        /// in x. Old barriers are removed first so a rebuild does not leave them behind.
        /// </summary>
        protected void CreateBarriers()
        {
            RemoveBarriers();

            // The depth midpoint and v_inner / 2 are integer divisions, so odd values drop the
            // half: 601 + 0 gives 300.
            var new_pos = new Vector2((MonoBasicLevel.levelManager.GetMapLeft() + MonoBasicLevel.levelManager.GetMapRight()) / 2, (float)((MonoBasicLevel.levelManager.GetMapTop() + MonoBasicLevel.levelManager.GetMapBottom()) / 2));
            int v_inner = MonoBasicLevel.levelManager.GetMapTop() - MonoBasicLevel.levelManager.GetMapBottom();

            // Replaces the static table, so every instance sees the new points.
            sPosPoints = new Dictionary<POS, Vector2>();
            sPosPoints.Add(POS.LEFT, new_pos + new Vector2(-500f, 0f));
            sPosPoints.Add(POS.RIGHT, new_pos + new Vector2(500f, 0f));
            sPosPoints.Add(POS.CENTER, new_pos);
            sPosPoints.Add(POS.TOP, new_pos + new Vector2(0f, (float)(v_inner / 2 - 50)));
            sPosPoints.Add(POS.BOTTOM, new_pos + new Vector2(0f, (float)(-v_inner / 2 + 50)));

            _child_barriers_map = new Dictionary<POS, Barrier_Corner>();
            foreach (var pos in sPosPoints.Keys)
            {
                if (pos != POS.CENTER)
                {
                    _child_barriers_map.Add(pos, (Barrier_Corner)MonoBasicLevel.levelManager.GetBarrierController().CreateBarrier((int)sPosPoints[pos].x, (int)sPosPoints[pos].y, pos));
                }
            }
        }

        /// <summary>
        /// Destroys each non-null barrier, then empties the map; an empty map just stays empty.
        /// </summary>
        protected void RemoveBarriers()
        {
            foreach (var pos in _child_barriers_map.Keys)
            {
                if (_child_barriers_map[pos] != null)
                {
                    _child_barriers_map[pos].DestroyBarrier();
                }
            }

            _child_barriers_map.Clear();
        }

        public bool IsFalseBody()
        {
            return mIsFalseBody;
        }

        /// <summary>
        /// Kills every child body and then forgets them, so a second call kills nothing.
        /// </summary>
        public void KillChildBodies()
        {
            foreach (var child in mChildBodies)
            {
                child.Kill();
            }

            mChildBodies.Clear();
        }

        /// <summary>
        /// Each child runs the id through its own AI's TryUseSkill.
        /// </summary>
        public void OrderChildrenSkill(int a)
        {
            foreach (var child in mChildBodies)
            {
                child.TryUseSkill(a);
            }
        }

        /// <summary>
        /// Delegates to the AI; OnFormChange calls this with the landing slot's enum value as the
        /// id.
        /// </summary>
        public void TryUseSkill(int a)
        {
            var failed = (mAI as NPC_420_AI).TryUseSkill(a);
        }

        /// <summary>
        /// Plays clip 5 and spawns the big shot at the boss's map x and depth, with damage from the
        /// level table.
        /// </summary>
        public void PrepareBigShotSkill()
        {
            PlaySound(AUDIO_INDEX_BIGSHOT, false);
            NPC420BigShotBullet t = MonoBasicLevel.levelManager.GetEntityController().CreateBigShot(this, (int)GetPosition().x, (int)GetPosition().z, 900f, 150f, NPC_420_Data.GetBigShotDamage(mLevel), 0.5f, 5f);
        }

        /// <summary>
        /// Plays clip 4 and spawns a pistol bullet at the boss's map x and depth, with damage from
        /// the level table.
        /// </summary>
        public void PreparePistolSkill()
        {
            PlaySound(AUDIO_INDEX_PISTOL, false);
            MonoBasicLevel.levelManager.GetEntityController().CreatePistolBullet(this, (int)GetPosition().x, (int)GetPosition().z, 900f, 150f, NPC_420_Data.GetPistolDamage(mLevel));
        }

        /// <summary>
        /// Places a hazard on the active player unless that point is within 60 units of a listed
        /// object; then it tries random points 100 units from the player on a ring whose height
        /// part is scaled by MAP_SCALE. If the player point and 21 random points all fail, the 22nd
        /// candidate is replaced by the player's position.
        /// </summary>
        public void DropPlace()
        {
            Vector3 playerPos = MonoBasicLevel.levelManager.GetActivePlayer().GetPosition();
            List<BaseDynamicObject> exceptions = MonoBasicLevel.levelManager.GetEntityController().GetDynamicObjects(new int[] { 536886528 }, -1);

            Vector3 randomPos = playerPos;
            int trialCount = 0;
            while (!_SelectNewRandomPos(randomPos, exceptions))
            {
                float randomAngle = UnityEngine.Random.value * 360;
                randomPos = playerPos + new Vector3(Mathf.Cos(randomAngle * Mathf.Deg2Rad), Mathf.Sin(randomAngle * Mathf.Deg2Rad) * LevelConstants.MAP_SCALE,
                                            Mathf.Sin(randomAngle * Mathf.Deg2Rad)) * 100f;
                if (trialCount++ > 20)
                {
                    randomPos = playerPos;
                    break;
                }
            }

            NPC420Place t = MonoBasicLevel.levelManager.GetEntityController().CreatePlace(this, (int)(randomPos.x), (int)(randomPos.z),
                                        50f, NPC_420_Data.GetPlaceDamage(mLevel), 50f, 0.5f, 5f);
        }

        /// <summary>
        /// True when new_pos is at least 60 units from every listed object; an empty list always
        /// passes.
        /// </summary>
        private bool _SelectNewRandomPos(Vector3 new_pos, List<BaseDynamicObject> exceptions)
        {
            foreach (var exception in exceptions)
            {
                if (Vector3.Distance(new_pos, exception.GetPosition()) < 60f)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Targets one of four quarter points, each the midpoint between a side slot and the top or
        /// bottom slot. Points within 10 units, in map x and depth, of an existing listed object
        /// are dropped, and one survivor is picked uniformly; if all four are taken, nothing is
        /// thrown.
        /// </summary>
        public void DropThrow()
        {
            float speed = 400;
            float timeInterval = NPC_420_Data.GetThrowInterval(mLevel);
            float delayInterval = NPC_420_Data.GetThrowDelay(mLevel);
            float dropUnitCnt = 50f;
            float interval = 20f;

            List<Vector2> dropPos = new List<Vector2>();
            dropPos.Add((sPosPoints[POS.LEFT] + sPosPoints[POS.TOP]) / 2);
            dropPos.Add((sPosPoints[POS.LEFT] + sPosPoints[POS.BOTTOM]) / 2);
            dropPos.Add((sPosPoints[POS.RIGHT] + sPosPoints[POS.TOP]) / 2);
            dropPos.Add((sPosPoints[POS.RIGHT] + sPosPoints[POS.BOTTOM]) / 2);

            List<BaseDynamicObject> excludes = MonoBasicLevel.levelManager.GetEntityController().GetDynamicObjects(new int[] { 536886784 }, -1);
            foreach (var exclude in excludes)
            {
                for (var i = 0; i < dropPos.Count; ++i)
                {
                    if (Vector2.Distance(dropPos[i], new Vector2(exclude.GetPosition().x, exclude.GetPosition().z)) < 10f)
                    {
                        // Stepping back rechecks the element that RemoveAt shifted into index i.
                        dropPos.RemoveAt(i);
                        i--;
                    }
                }
            }

            if (dropPos.Count > 0)
            {
                int choice = UnityEngine.Random.Range(0, dropPos.Count);
                NPC420Throw t = MonoBasicLevel.levelManager.GetEntityController().CreateThrow(this, (int)dropPos[choice].x, (int)dropPos[choice].y, speed, timeInterval, delayInterval, dropUnitCnt, interval);
            }
        }

        /// <summary>
        /// Recovers any earlier stones first, then creates stone i at the i-th of LEFT, RIGHT, TOP
        /// and BOTTOM, skipping ids the AI reports near their spawn point. StoneIds may have at
        /// most four entries because stone_pos has four. Skipped ids leave no gap in mStones, so a
        /// list index and a stone_pos index can differ.
        /// </summary>
        protected void DropStones()
        {
            RestoreStones(-1);

            Vector2[] stone_pos = new[] { sPosPoints[POS.LEFT], sPosPoints[POS.RIGHT], sPosPoints[POS.TOP], sPosPoints[POS.BOTTOM] };

            mStones = new List<NPC420Stone>();
            for (var i = 0; i < NPC_420_AI.StoneIds.Count; i++)
            {
                if (!(mAI as NPC_420_AI).IsNearSpawnPos(NPC_420_AI.StoneIds[i]))
                {
                    NPC420Stone stone = MonoBasicLevel.levelManager.GetEntityController().CreateStone(
                                                this,
                                                (int)stone_pos[i].x, (int)stone_pos[i].y,
                                                NPC_420_AI.StoneIds[i],
                                                new Action<int>(OnStoneHit),
                                                NPC_420_Data.GetStoneDamage(mLevel),
                                                200f,
                                                NPC_420_Data.GetStoneHp(mLevel),
                                                NPC_420_Data.GetStoneHp(mLevel),
                                                100f,
                                                100f);

                    mStones.Add(stone);
                }
            }
        }

        /// <summary>
        /// Recovers every stone except the one at index a, then empties mStones. With a = -1 and
        /// four stones, j runs 1 to 4 and (j - 1) % 4 visits 0 to 3; with a = 1, j runs 1 to 3 and
        /// visits 2, 3, 0, sparing 1. An empty list skips the loop, so the modulo never divides by
        /// zero, and null or destroyed stones are skipped.
        /// </summary>
        protected void RestoreStones(int a)
        {
            int count = mStones.Count;
            int end = a != -1 ? count : count + 1;
            for (var j = 1; j < end; j++)
            {
                int index_stone = (a + j) % count;
                NPC420Stone stone = mStones[index_stone];
                if (stone != null)
                {
                    if (!stone.IsDestroyed())
                    {
                        // The lambda captures only stone, declared inside the loop body, so each
                        // delayed call recovers its own stone; the delay 0.3 * (j + 1) is computed
                        // now, giving 0.6, 0.9, 1.2 seconds and on.
                        MonoBasicLevel.levelManager.DelayCall(() => stone.Recover(), 0.3f * (j + 1));
                    }
                }
            }

            mStones.Clear();
        }

        /// <summary>
        /// Spawns the stones and enters STONE_ATTACK, during which the running boss keeps turning
        /// toward the target.
        /// </summary>
        public void StartStoneAttack()
        {
            DropStones();
            mFormChangeStatus = FORM_CHANGE_STATUS.STONE_ATTACK;
        }

        /// <summary>
        /// Callback each stone receives from DropStones. It finds the hit stone by id, schedules a
        /// flash at that stone after 0.5 seconds and a burst on the boss after 1 second, recovers
        /// every other stone, stops the field attack and holds the hit pose; after 1.5 seconds
        /// OnFinish moves the cycle to LEAVE_CENTER. If no id matches, hitIndex stays 0 and the
        /// first stone is the one not recovered.
        /// </summary>
        public void OnStoneHit(int a)
        {
            StoneHitContext context = new StoneHitContext();
            context.stoneId = a;
            context.owner = this;
            // A later hit after RestoreStones has emptied the list stops here, so the sequence
            // runs once per stone drop.
            if (mStones.Count == 0)
            {
                return;
            }

            int hitIndex = 0;
            for (int i = 0; i < mStones.Count; i++)
            {
                if (mStones[i] != null)
                {
                    if (mStones[i].GetStoneId() == context.stoneId)
                    {
                        StoneHitEffectContext effect = new StoneHitEffectContext();
                        effect.context = context;
                        effect.stoneEffectPos = mStones[i].GetPosition() + new Vector3(0f, 100f, 0f);
                        MonoBasicLevel.levelManager.DelayCall(new Action(effect.PlayStoneEffect), 0.5f);
                        effect.bossEffectPos = GetPosition() + new Vector3(0f, 286f, -10f);
                        MonoBasicLevel.levelManager.DelayCall(new Action(effect.PlayBossEffect), 1f);
                        hitIndex = i;
                        break;
                    }
                }
            }

            RestoreStones(hitIndex);
            MonoBasicLevel.levelManager.DelayCall(new Action(context.OnFinish), 1.5f);
            StopFieldAttack();
            mIsOnHit = true;
        }

        public FORM_CHANGE_STATUS GetFormChangeStatus()
        {
            return mFormChangeStatus;
        }

        public void FieldAttack()
        {
            StartFieldAttack();
        }

        /// <summary>
        /// Stopping first keeps only one coroutine and one effect alive; the loop runs on the
        /// level's coroutine host, and effect 51 sits at the camera's center x.
        /// </summary>
        private void StartFieldAttack()
        {
            StopFieldAttack();
            mFieldAttackCoroutine = FieldAttackCoroutine(this);
            Coroutine t = MonoBasicLevel.levelManager.CoroutineHost.StartCoroutine(mFieldAttackCoroutine);
            
            Vector3 activePos = new Vector3(MonoBasicLevel.levelManager.GetCameraController().GetCenter().x, 480f, 280f);
            mFieldEffect = MonoBasicLevel.levelManager.GetParticleController().CreateParticle(51, activePos);
        }

        /// <summary>
        /// Repeats every 2 seconds while the boss lives: flash the screen and play the field sound,
        /// wait 0.8 seconds, then, if still alive, call the player method on each target found in
        /// the opposing factions, then wait 1.2 seconds. The targets are the player factions unless
        /// this boss is on the player side.
        /// </summary>
        private IEnumerator FieldAttackCoroutine(BaseNPC boss)
        {
            while (boss != null && boss.IsAlive())
            {
                MonoBasicLevel.levelManager.GetParticleController().FlashScreen(boss.IsFacingRight());
                PlaySound(AUDIO_INDEX_FIELD, false);

                // Yielding the started WaitSeconds coroutine resumes this loop only after it
                // finishes.
                yield return MonoBasicLevel.levelManager.CoroutineHost.StartCoroutine(MonoBasicLevel.levelManager.WaitSeconds(0.8f));

                if (boss != null && boss.IsAlive())
                {
                    int[] active_factions = !IsPlayerSide() ? EntityData.PlayerFactions : EntityData.MonsterFactions;
                    List<ICollision> active_targets = InteractiveManager.FindTargets(boss, active_factions, new int[] { 1 });
                    foreach (var target in active_targets)
                    {
                        if (target is BasicPlayer)
                        {
                            (target as BasicPlayer).__n465a2bc90d4b81f7bbea3071();
                        }
                    }
                }

                yield return MonoBasicLevel.levelManager.CoroutineHost.StartCoroutine(MonoBasicLevel.levelManager.WaitSeconds(1.2f));
            }
        }

        /// <summary>
        /// Both parts are nulled, so repeated calls do nothing more.
        /// </summary>
        private void StopFieldAttack()
        {
            if (mFieldAttackCoroutine != null)
            {
                MonoBasicLevel.levelManager.CoroutineHost.StopCoroutine(mFieldAttackCoroutine);
                mFieldAttackCoroutine = null;
            }

            if (mFieldEffect != null)
            {
                MonoBasicLevel.levelManager.GetParticleController().DeleteParticle(51, mFieldEffect);
                mFieldEffect = null;
            }
        }

        /// <summary>
        /// Completes a teleport: moves to mFormChangePos, with the teleport sound only when the
        /// slot changes, and advances the cycle. MOVE_TO_CENTER becomes IN_CENTER on reaching
        /// CENTER; LEAVE_CENTER becomes NONE on reaching any other slot, and that slot's enum value
        /// is then tried as a skill id.
        /// </summary>
        public void OnFormChange()
        {
            POS new_pos = GetFormChangePos();
            if (new_pos != _pos)
            {
                PlaySound(AUDIO_INDEX_TELEPORT, false);
            }

            SetPos(new_pos);

            if (mFormChangeStatus == FORM_CHANGE_STATUS.MOVE_TO_CENTER)
            {
                if (new_pos == POS.CENTER)
                {
                    mFormChangeStatus = FORM_CHANGE_STATUS.IN_CENTER;
                }
            }
            else if (mFormChangeStatus == FORM_CHANGE_STATUS.LEAVE_CENTER && new_pos != POS.CENTER)
            {
                mFormChangeStatus = FORM_CHANGE_STATUS.NONE;
                TryUseSkill((int)new_pos);
            }
        }

        public POS GetFormChangePos()
        {
            return mFormChangePos;
        }

        public void SetFormChangePos(POS a)
        {
            mFormChangePos = a;
        }

        /// <summary>
        /// Spawns effect 1 at each distinct slot being left: the main body's slot when it is about
        /// to change, plus each child's slot, offset 10 units in depth. A false body spawns nothing
        /// because posSet stays empty.
        /// </summary>
        public void ShowTeleportOutEffect()
        {
            HashSet<POS> posSet = new HashSet<POS>();
            List<int> posRotation = new List<int>();

            POS curPos = GetFormChangePos();
            if (!mIsFalseBody)
            {
                if (_pos != curPos)
                {
                    bool ret = posSet.Add(_pos);
                    posRotation.Add(IsFacingRight() ? 1 : -1);
                }

                foreach (var bodyChild in mChildBodies)
                {
                    posSet.Add(bodyChild.GetCurrentPos());
                    posRotation.Add(bodyChild.IsFacingRight() ? 1 : -1);
                }
            }

            if (posSet.Count > 0)
            {
                int rotationIndex = 0;
                foreach (var pos in posSet)
                {
                    BaseMixEffect e = MonoBasicLevel.levelManager.GetMultiEffectController().Spawn(1, new Vector3(sPosPoints[pos].x, LevelConstants.MAP_SCALE * sPosPoints[pos].y, sPosPoints[pos].y + 10f));
                    TransformExtension.ChangeFacing(e.GetTransform(), posRotation[rotationIndex]);
                    rotationIndex++;
                }
            }
        }

        /// <summary>
        /// Unlike ShowTeleportOutEffect, the main body's current slot is always included, so a main
        /// body shows at least one effect.
        /// </summary>
        public void ShowTeleportEffect()
        {
            HashSet<POS> posSet = new HashSet<POS>();
            List<int> rotations = new List<int>();
            if (!mIsFalseBody)
            {
                posSet.Add(_pos);
                rotations.Add(IsFacingRight() ? 1 : -1);
                foreach (var bodyChild in mChildBodies)
                {
                    posSet.Add(bodyChild.GetCurrentPos());
                    rotations.Add(bodyChild.IsFacingRight() ? 1 : -1);
                }
            }

            if (posSet.Count > 0)
            {
                int rotationIndex = 0;
                foreach (var pos in posSet)
                {
                    BaseMixEffect e = MonoBasicLevel.levelManager.GetMultiEffectController().Spawn(1, new Vector3(sPosPoints[pos].x, LevelConstants.MAP_SCALE * sPosPoints[pos].y, sPosPoints[pos].y + 10f));
                    TransformExtension.ChangeFacing(e.GetTransform(), rotations[rotationIndex]);
                    rotationIndex++;
                }
            }
        }

        /// <summary>
        /// Spawns an ice spear at the boss's map x and depth, with damage from the level table.
        /// </summary>
        public void DropIceSpear()
        {
            NPC420IceSpear t = MonoBasicLevel.levelManager.GetEntityController().CreateIceSpear(this, (int)GetPosition().x, (int)GetPosition().z,
                                            NPC_420_Data.GetIceSpearDamage(mLevel));
        }

        /// <summary>
        /// False bodies pass healing on to a living mother body. The main body heals at most
        /// (GetHpValue() - 1) / GetHpBarCount(): with 501 over 5 bars the cap is 100, so
        /// RecoverHp(300) adds 100, and at a value of 1 or less nothing is added.
        /// </summary>
        public void RecoverHp(float a)
        {
            if (mIsFalseBody)
            {
                if (mMotherBody != null && mMotherBody.IsAlive())
                {
                    mMotherBody.RecoverHp(a);
                }
                return;
            }

            float healthCurVal = Mathf.Min(a, (GetHpValue() - 1f) / mAniEvent.GetHpBarCount());

            if (healthCurVal > 0)
            {
                AddHp(healthCurVal, false);
            }
        }

        /// <summary>
        /// The sound plays once, then the volley runs as a coroutine on the level's host.
        /// </summary>
        public void ShotgunAttack()
        {
            PlaySound(AUDIO_INDEX_SHOTGUN, false);
            MonoBasicLevel.levelManager.CoroutineHost.StartCoroutine(ShotgunCoroutine(this));
        }

        /// <summary>
        /// Fires five pellets fanned from +45 to -45 degrees in 22.5 degree steps, 0.0825 seconds
        /// (0.33 / 4) apart. Each later pellet lives 0.0825 seconds less, from 1.46 for the first
        /// down to 1.13 for the fifth. Velocity is -900 when facing right and +900 otherwise, and
        /// the volley stops early if the boss dies.
        /// </summary>
        private IEnumerator ShotgunCoroutine(BaseNPC boss)
        {
            int bulletNum = 5;
            float maxAngle = 45f;
            float speed = 900f;
            float hitWidth = 100f;
            float hitLength = 200f;
            float damage = NPC_420_Data.GetShotgunDamage(mLevel);
            int leftNum = bulletNum;
            float angle = maxAngle;
            float angleStep = maxAngle * 2f / (bulletNum - 1);
            float interval = 0.33f / (bulletNum - 1);
            float lifeTime = 1.46f;

            while (boss != null && boss.IsAlive() && leftNum > 0)
            {
                float velocity = IsFacingRight() ? -speed : speed;
                MonoBasicLevel.levelManager.GetEntityController().CreateShotgunBullet(GetPosition(), velocity, lifeTime, angle, damage, hitWidth, hitLength, this, GetFaction(), 0.5f, 5f);
                leftNum--;
                angle -= angleStep;
                lifeTime -= interval;

                yield return MonoBasicLevel.levelManager.CoroutineHost.StartCoroutine(MonoBasicLevel.levelManager.WaitSeconds(interval));
            }
        }

        private sealed partial class StoneHitContext
        {
            /// <summary>
            /// Id of the stone that was hit.
            /// </summary>
            internal int stoneId;
            /// <summary>
            /// Boss whose hit flag and cycle step OnFinish updates.
            /// </summary>
            internal NPC_420 owner;

            /// <summary>
            /// The stone phase is over: the hit pose ends and the boss leaves the center, which
            /// OnFormChange completes once it lands on another slot.
            /// </summary>
            internal void OnFinish()
            {
                owner.mIsOnHit = false;
                owner.mFormChangeStatus = FORM_CHANGE_STATUS.LEAVE_CENTER;
            }
        }

        private sealed partial class StoneHitEffectContext
        {
            /// <summary>
            /// Captured at hit time, so the delayed effects play where the stone and boss were
            /// then, not where they are later.
            /// </summary>
            internal Vector3 stoneEffectPos;
            internal Vector3 bossEffectPos;
            internal StoneHitContext context;

            /// <summary>The firework leaves the stone that was hit.</summary>
            internal void PlayStoneEffect()
            {
                MonoBasicLevel.levelManager.GetFx().PlayNPC420Flash(stoneEffectPos);
            }

            /// <summary>The firework bursts on the boss.</summary>
            internal void PlayBossEffect()
            {
                MonoBasicLevel.levelManager.GetFx().pl(bossEffectPos, false, 1, 1f);
            }
        }

        /// <summary>
        /// Steps of the damage-triggered cycle, in the order they are entered.
        /// </summary>
        public enum FORM_CHANGE_STATUS
        {
            NONE = 0,
            MOVE_TO_CENTER = 1,
            IN_CENTER = 2,
            STONE_ATTACK = 3,
            LEAVE_CENTER = 4,
        }

        /// <summary>
        /// Arena slots; their integer values double as stone indices in RestoreStones and as skill
        /// ids in OnFormChange.
        /// </summary>
        public enum POS
        {
            LEFT = 0,
            RIGHT = 1,
            CENTER = 2,
            TOP = 3,
            BOTTOM = 4,
        }
    }
}
