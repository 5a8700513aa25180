using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
	public class Thrower_Battery_A : BaseThrower , IRemovee
	{
        private const int TagBits = 0x20100400;

		private const float FaceOffset = -0.5f;

		private const float SCAN_FOOT_RANGE = 1200f;

		protected const float THROW_FORMATION = 0.8f;

		protected float mAttack;
		
		protected float mAttackUp2;

        private bool workingStatus;

        private float timeToFire;

        private float firingSpeed;

        private float checkScanTimeCount;

        private IAttackeeV2 attackeeTemp;

        private float bulletVelocity;

        private float bulletDuration;

        private float waveLen;

        private float bulletLength;

        private float bulletAttack;

        private float bulletAttackUp2;

        private float bulletEffectDuration;

        private float attackUp2RemainTime;

        // target locking range
        protected float firingRange;

        protected float atk2YOffset;

        protected AudioSource fireAudioSource;

        protected AudioSource fireGunAudioSource;

        private string fireSoundPath;

        private bool attackUpFlag;

        private GameObject attackUp2PE;

        private float checkScanTimeMant = 0.3f;

        protected float firingRateScale = 0.333f;

        public Thrower_Battery_A(GameObject prototypeObject, int hashX, Vector3 posStart, bool isLeft, Vector2 createToposStart, Vector2 createDistance, Vector2 createToposEnd, int createTime, int hashZ, BasicPlayer player, float pFiringSpeed, int waveId, float vel, float pBulletDuration, float waveLenArg, float pBulletLength, float pAtk, float pAtk2, float pDuration, float pAttackUp2Time, int pGrade, BasePlayerState play_state) : base(prototypeObject, TagBits, hashX, posStart, isLeft, createToposStart, createDistance, createToposEnd, createTime, hashZ, player, false, -1f, THROW_FORMATION, "Audio/Sound/Player/Weapons/ThrowAExplode", pGrade, play_state, true)
		{
			mAttack = WeaponGeneralLogicDataV2.GetWeaponAttack(pGrade);
			mAttackUp2 = 1.5f * WeaponGeneralLogicDataV2.GetWeaponAttackUp2(pGrade);
            workingStatus = false;
            firingSpeed = pFiringSpeed;
            bulletVelocity = vel;
            bulletDuration = pBulletDuration;
            waveLen = waveLenArg;
            bulletLength = pBulletLength;
            bulletAttack = pAtk;
            bulletAttackUp2 = pAtk2;
            bulletEffectDuration = pDuration;
            attackUp2RemainTime = pAttackUp2Time;
            firingRange = WeaponGeneralLogicDataV2.GetWeaponFiringOffset(pGrade).x;
            atk2YOffset = WeaponGeneralLogicDataV2.GetWeaponFiringOffset(pGrade).y;
            fireAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/ThrowAExplode"))).GetComponent<AudioSource>();
            fireAudioSource.loop = false;
            fireSoundPath = WeaponGeneralLogicV2.wNameTable[pGrade];
            if (fireSoundPath == "place_rpg_battery_3" || fireSoundPath == "place_rpg_battery_4")
            {
                fireGunAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/freezefire"))).GetComponent<AudioSource>();
                fireGunAudioSource.loop = false;
            }
            else
            {
                fireGunAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/RPGFire"))).GetComponent<AudioSource>();
                fireGunAudioSource.loop = false;
            }
            if (thrower.m_AttackUp2SkillFlag.value > 0)
            {
                attackUpFlag = true;
            }
		}
		
		public override void _SetThrowBatchFactoryFullCacheFlag()
		{
			Object.Destroy(audioSource.gameObject);
			audioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/ThrowAbandon"))).GetComponent<AudioSource>();
			audioSource.loop = false;
			MonoBasicLevel.levelManager.GetLevelUtil().DropWeapon(objectTransform.position);
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				audioSource.Play();
			}
			_DestroyThrowBatchFromFactory();
		}

		public void _SetThrowBatchFactoryFullCacheFlagByLimited()
		{
			if (isCast)
			{
				return;
			}
			MonoBasicLevel.levelManager.GetLevelUtil().DropWeapon(objectTransform.position);
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				audioSource.Play();
			}
			_DestroyThrowBatchFromFactory();
		}
    
		
		protected override void _CastGameObjectA()
		{
			Vector3 posCast = objectTransform.position;
			bool castIsLeft = base._IsLeft();
			Object.Destroy(prototypeObjA);
			prototypeObjA = (GameObject)Object.Instantiate(MonoBasicLevel.levelManager.GetWeaponUtil().GetWeaponPrefab(weaponId));
			animation = prototypeObjA.animation;
			objectTransform = prototypeObjA.transform;
			objectTransform.SetFaceAngle(FaceOffset);
			objectTransform.position = posCast;
			objectTransform.SetScale(posCast.z * LevelConstants.COORD_SCALE_DISTANCE_TO_LEVEL_SCALE_MAGIC);
			objectTransform.SetLocalScaleZ((!castIsLeft) ? (0f - objectTransform.localScale.z) : objectTransform.localScale.z);
			MonoBasicLevel.levelManager.GetLevelUtil().DropWeapon(objectTransform.position);
			maskRemovee = MonoBasicLevel.levelManager.GetLevelUtil().FollowObjectAddMask(objectTransform, 0.8f, false, 1f, 0f, 2f);
			workingStatus = true;
			timeToFire = firingSpeed;
			checkScanTimeCount = checkScanTimeMant;
			attackeeTemp = null;
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				fireAudioSource.Play();
			}
		}

        public override void _EnterBattleMapBattle()
        {
            base._EnterBattleMapBattle();
        }

        protected override void _BattleFixedUpdate()
        {
            base._BattleFixedUpdate();
            if (workingStatus)
            {
                if (attackUpFlag)
                {
                    if (attackUp2PE == null)
                    {
                        _CreateAttackUp2PE();
                    }
                }
                if (MonoBasicLevel.levelManager.IsPauseLogicLevel())
                {
                    return;
                }
                if (timeToFire > 0f)
                {
                    timeToFire -= Time.deltaTime;

                    if (timeToFire < 0f)
                    {
                        _SetThrowBatchFactoryFullCacheFlagByLimited();
                        return;
                    }
                }
                if (checkScanTimeCount >= 0f)
                {
                    checkScanTimeCount -= Time.deltaTime;

                    if (checkScanTimeCount < 0f)
                    {
                        ScanFootTarget();
                        if (attackeeTemp != null)
                        {
                            FootTargetBash();
                            checkScanTimeCount = waveLen;
                        }
                        else
                        {
                            checkScanTimeCount = checkScanTimeMant;
                        }
                    }
                }
            }
        }


        
        public void ScanFootTarget()
        {
            ICollision tempList = null;
            List<ICollision> detectedCollisions = CollisionManager.GetBattleCollisionByTagClassATK1(EntityData.BattleMathDifferent(thrower.GetEntityCamp()));
            foreach (ICollision col in detectedCollisions)
            {
                if (col.IsVariableValid())
                {
                    Vector3 posTag = col._GetCollisionObjectPosition();
                    if (Mathf.Abs(posTag.z - objectTransform.position.z) > 100f)
                    {
                        continue;
                    }
                    if ((_IsLeft() == true && col._GetCollisionObjectPosition().x - objectTransform.position.x >= 0) || (_IsLeft() == true && (objectTransform.position.x - col._GetCollisionObjectPosition().x) > SCAN_FOOT_RANGE) || (_IsLeft() == false && col._GetCollisionObjectPosition().x - objectTransform.position.x <= 0) || (_IsLeft() == false && (col._GetCollisionObjectPosition().x - objectTransform.position.x) > SCAN_FOOT_RANGE))
                    {
                        continue;
                    }
                    if (tempList == null)
                    {
                        tempList = col;
                    }
                    else
                    {
                        float distCur = Mathf.Abs(col._GetCollisionObjectPosition().x - objectTransform.position.x);
                        float distTemp = Mathf.Abs(tempList._GetCollisionObjectPosition().x - objectTransform.position.x);

                        if (distCur < distTemp)
                        {
                            tempList = col;
                        }
                    }
                }
            }
            attackeeTemp = tempList as IAttackeeV2;
        }
        public void FootTargetBash()
        {
            bool inXFlag = true;
            Vector3 offsetPos;
            if (Vector2.Distance(new Vector2((int)objectTransform.position.x, (int)objectTransform.position.z), new Vector2(attackeeTemp._GetCollisionObjectPosition().x, attackeeTemp._GetCollisionObjectPosition().z)) > firingRange)
            {
                inXFlag = false;
            }
            if (_IsLeft() == true)
            {
                if (attackeeTemp._GetCollisionObjectPosition().x > objectTransform.position.x + firingRange * 0.5f)
                {
                    inXFlag = false;
                }
            }
            else
            {
                if (attackeeTemp._GetCollisionObjectPosition().x < objectTransform.position.x - firingRange * 0.5f)
                {
                    inXFlag = false;
                }
            }
            float atk2RemainingSec = bulletDuration * (1f + thrower.m_AttackUp2SkillFlag.value * MonoBasicLevel.levelManager.GetWeaponUtil().GetSpeedUpPowerScale());

            float attackUpRemainingSec = attackUp2RemainTime * (1f + thrower.m_AttackUp2SkillFlag.value * MonoBasicLevel.levelManager.GetWeaponUtil().GetSpeedUpPowerScale());
            
            float _toDir = (_IsLeft() == true) ? (-1) : 1;
            if (fireSoundPath == "place_rpg_battery_3" || fireSoundPath == "place_rpg_battery_4")
            {
                offsetPos = objectTransform.position + new Vector3(firingRange * _toDir, atk2YOffset, 0);
                MonoBasicLevel.levelManager.GetWeaponUtil().SetHostileRangeBomb((int)offsetPos.x, (int)offsetPos.z, bulletVelocity * _toDir, atk2RemainingSec, bulletAttack, bulletAttackUp2, bulletEffectDuration, thrower, thrower._GetID(), weaponId, bodyguardArea);
            }
            else
            {
                MonoBasicLevel.levelManager.GetWeaponUtil().SetHostileRangeBomb(objectTransform.position + new Vector3(firingRange * _toDir, atk2YOffset, 0), bulletVelocity * _toDir, atk2RemainingSec, bulletLength, bulletAttack, bulletAttackUp2, bulletEffectDuration, attackUpRemainingSec, inXFlag, thrower, thrower._GetID(), weaponId, bodyguardArea, false, 0f);
            }
            animation["MachineRPGFireAni"].speed = firingRateScale / waveLen;
            animation.Play("MachineRPGFireAni");
            if (AudioGeneralLogicV2.IsInTutorialMode() == false)
            {
                if (fireGunAudioSource.isPlaying)
                {
                    fireGunAudioSource.Stop();
                }
                fireGunAudioSource.Play();
            }
        }


        #region BaseDynamicObject Overrides
        
        public override void _BeforeDestorySetProperty()
        {
            fireAudioSource.Stop();
            Object.Destroy(fireAudioSource.gameObject, fireAudioSource.clip.length);
            fireGunAudioSource.Stop();
            Object.Destroy(fireGunAudioSource.gameObject, fireGunAudioSource.clip.length);
            base._BeforeDestorySetProperty();
        }

        public override void _OnAddToCompletionTerminator()
        {
            MonoBasicLevel.levelManager.GetLevelUtil().DropWeapon(objectTransform.position);
            if (AudioGeneralLogicV2.IsInTutorialMode() == false)
            {
                audioSource.Play();
            }
            _DestroyThrowBatchFromFactory();
        }

        public override void _DestroyThrowBatchFromFactory()
        {
            base._DestroyThrowBatchFromFactory();
        }

		public override bool IsWorking()
		{
			return workingStatus;
		}

		public override int _GetStaticCircleGridHeight()
		{
			return 50;
		}

		public override bool _IsLeft()
		{
			return !base._IsLeft();
		}
        #endregion

		public void OnRemove()
		{
			_SetThrowBatchFactoryFullCacheFlagByLimited();
		}

        private void _CreateAttackUp2PE()
        {
            attackUp2PE = (GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Effect/PureParticle/AttackUp2Particle"));
            attackUp2PE.transform.parent = objectTransform;
            attackUp2PE.transform.localPosition = new Vector3(0, 0, 10);
            MonoBasicLevel.levelManager.GetViewUtil().DoSetChildrenRenderQueue(attackUp2PE, 3100);
            
        }
    }
}
