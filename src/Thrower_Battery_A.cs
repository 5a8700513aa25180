/*
 * A thrown object that becomes a firing turret. After the throw, doFinishAttack replaces the
 * model, sets its facing, and sets the working state and timers. While working and not paused, the
 * update counts down the turret's life and a scan timer. Each scan picks the nearest candidate in
 * front; a found target gets a bullet from one of two level factories, chosen by the grade's name,
 * followed by a waveLen wait before the next scan. Running out of life, OnRemove and the other
 * ending methods all play an effect and a sound and call onAtkEnd; destroy releases the audio
 * objects.
 */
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

        /// <summary>
        /// False until doFinishAttack turns the thrown object into a turret. It gates every firing
        /// step and is reported by __n8cbe9b40a9caad8751f0d148.
        /// </summary>
        private bool workingStatus;

        /// <summary>
        /// Remaining turret life in seconds, set from firingSpeed. When it drops below zero, the
        /// turret ends.
        /// </summary>
        private float timeToFire;

        private float firingSpeed;

        /// <summary>
        /// Seconds until the next target scan: checkScanTimeMant (0.3 s) after a miss, or waveLen
        /// after a shot.
        /// </summary>
        private float checkScanTimeCount;

        /// <summary>
        /// Target chosen by the last ScanFootTarget. It is null when no collision qualified or the
        /// nearest one is not an IAttackeeV2.
        /// </summary>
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

        /// <summary>
        /// Divided by waveLen in FootTargetBash to set the fire animation speed.
        /// </summary>
        protected float firingRateScale = 0.333f;

        public Thrower_Battery_A(GameObject prototypeObject, int hashX, Vector3 posStart, bool isLeft, Vector2 createToposStart, Vector2 createDistance, Vector2 createToposEnd, int createTime, int hashZ, BasicPlayer player, float pFiringSpeed, int waveId, float vel, float pBulletDuration, float waveLenArg, float pBulletLength, float pAtk, float pAtk2, float pDuration, float pAttackUp2Time, int pGrade, BasePlayerState play_state) : base(prototypeObject, TagBits, hashX, posStart, isLeft, createToposStart, createDistance, createToposEnd, createTime, hashZ, player, false, -1f, THROW_FORMATION, "Audio/Sound/Player/Weapons/ThrowAExplode", pGrade, play_state, true)
		{
			// Grade-keyed values from WeaponGeneralLogicDataV2; mAttackUp2 is 1.5 times its
			// lookup.
			mAttack = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(pGrade);
			mAttackUp2 = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(pGrade);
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
            // firingRange sets both the muzzle offset along x and the distance limit behind
            // inXFlag. atk2YOffset raises the muzzle in y.
            firingRange = WeaponGeneralLogicDataV2.getSkillShootOffset(pGrade).x;
            atk2YOffset = WeaponGeneralLogicDataV2.getSkillShootOffset(pGrade).y;
            fireAudioSource = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/ThrowAExplode"))).GetComponent<AudioSource>();
            fireAudioSource.loop = false;
            fireSoundPath = WeaponGeneralLogicV2.wNameTable[pGrade];
            // These two battery names select a different fire sound here and a different bullet
            // factory in FootTargetBash.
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
            // Evaluated once, at construction. When set, the update loop creates the attack-up
            // particle after the turret starts working.
            if (owner.tpo.value > 0)
            {
                attackUpFlag = true;
            }
		}
		
		/// <summary>
		/// Swaps the audio object for the abandon sound, then runs the shared ending: effect at the
		/// current position, the sound unless in tutorial mode, then onAtkEnd.
		/// </summary>
		public override void __n7c6348f7ea8a4e831aafe688()
		{
			Object.Destroy(audio.gameObject);
			audio = ((GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Audio/Sound/Player/Weapons/ThrowAbandon"))).GetComponent<AudioSource>();
			audio.loop = false;
			MonoBasicLevel.levelManager.GetEffectManager().pn(objectTransform.position);
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				audio.Play();
			}
			onAtkEnd();
		}

		/// <summary>
		/// Ends the turret. The isDead guard makes a call on a dead thrower do nothing. It is
		/// reached from the life countdown and from OnRemove.
		/// </summary>
		public void _SetThrowBatchFactoryFullCacheFlagByLimited()
		{
			if (isDead)
			{
				return;
			}
			MonoBasicLevel.levelManager.GetEffectManager().pn(objectTransform.position);
			if (AudioGeneralLogicV2.IsInTutorialMode() == false)
			{
				audio.Play();
			}
			onAtkEnd();
		}
    
		
		protected override void doFinishAttack()
		{
			// Position and the base (non-inverted) facing are read before knd is destroyed,
			// because the replacement model is placed from them.
			Vector3 posCast = objectTransform.position;
			bool castIsLeft = base.__n1f18d650d205d71d934c3646();
			Object.Destroy(knd);
			knd = (GameObject)Object.Instantiate(MonoBasicLevel.levelManager.arnr().agvz(weaponIndex));
			animation = knd.animation;
			objectTransform = knd.transform;
			objectTransform.SetFaceAngle(FaceOffset);
			objectTransform.position = posCast;
			// Scale follows depth: the z coordinate times the level constant.
			objectTransform.SetScale(posCast.z * LevelConstants.COORD_SCALE_DISTANCE_TO_LEVEL_SCALE_MAGIC);
			// Mirrored on x when castIsLeft is false.
			objectTransform.SetLocalScaleX((!castIsLeft) ? (0f - objectTransform.localScale.z) : objectTransform.localScale.z);
			MonoBasicLevel.levelManager.GetEffectManager().pn(objectTransform.position);
			shadowObj = MonoBasicLevel.levelManager.GetEffectManager().pl(objectTransform, 0.8f, false, 1f, 0f, 2f);
			// Starting state for firing: full life, first scan after 0.3 s, no target.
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

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // The base update runs first, and it runs even when the turret is not working.
            base.__n4e399d0536e9eb556ea05e7c();
            if (workingStatus)
            {
                if (attackUpFlag)
                {
                    if (attackUp2PE == null)
                    {
                        _CreateAttackUp2PE();
                    }
                }
                // A logic pause returns before both countdowns, so turret life and scan timing are
                // frozen.
                if (MonoBasicLevel.levelManager.IsPauseLogicLevel())
                {
                    return;
                }
                // A firingSpeed of zero or less never enters this countdown, so this branch does
                // not end the turret.
                if (timeToFire > 0f)
                {
                    timeToFire -= Time.deltaTime;

                    if (timeToFire < 0f)
                    {
                        _SetThrowBatchFactoryFullCacheFlagByLimited();
                        return;
                    }
                }
                // Example: a waveLen of 1.5 fires about every 1.5 s while a target remains. With
                // no target, the scan repeats every 0.3 s.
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


        
        /// <summary>
        /// Keeps only valid collisions within 100 of the turret in z and in front along x, using
        /// the overridden facing. Facing true needs the target strictly left of the turret and at
        /// most 1200 away; facing false needs it strictly right and at most 1200 away. The nearest
        /// by x distance wins, and on a tie the earlier one stays.
        /// </summary>
        public void ScanFootTarget()
        {
            ICollision tempList = null;
            List<ICollision> detectedCollisions = CollisionManager.kjs(EntityData.nvk(owner.IsAlly()));
            foreach (ICollision col in detectedCollisions)
            {
                if (col.IsVariableValid())
                {
                    Vector3 posTag = col._GetCollisionObjectPosition();
                    if (Mathf.Abs(posTag.z - objectTransform.position.z) > 100f)
                    {
                        continue;
                    }
                    // Example: facing false at x 500, with candidates at 800 and 1900. The one at
                    // 1900 is 1400 ahead and excluded, so 800 is kept.
                    if ((__n1f18d650d205d71d934c3646() == true && col._GetCollisionObjectPosition().x - objectTransform.position.x >= 0) || (__n1f18d650d205d71d934c3646() == true && (objectTransform.position.x - col._GetCollisionObjectPosition().x) > SCAN_FOOT_RANGE) || (__n1f18d650d205d71d934c3646() == false && col._GetCollisionObjectPosition().x - objectTransform.position.x <= 0) || (__n1f18d650d205d71d934c3646() == false && (col._GetCollisionObjectPosition().x - objectTransform.position.x) > SCAN_FOOT_RANGE))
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
        /// <summary>
        /// Requires attackeeTemp to be set. It computes inXFlag, the scaled durations and the
        /// direction, then spawns a bullet through one of two factories chosen by fireSoundPath.
        /// Finally it plays the fire animation and sound.
        /// </summary>
        public void FootTargetBash()
        {
            bool inXFlag = true;
            Vector3 offsetPos;
            // inXFlag is cleared when the x-z distance exceeds firingRange, using the turret's
            // coordinates truncated to int. It is also cleared when the target lies more than half
            // firingRange behind the facing direction.
            if (Vector2.Distance(new Vector2((int)objectTransform.position.x, (int)objectTransform.position.z), new Vector2(attackeeTemp._GetCollisionObjectPosition().x, attackeeTemp._GetCollisionObjectPosition().z)) > firingRange)
            {
                inXFlag = false;
            }
            if (__n1f18d650d205d71d934c3646() == true)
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
            // Both durations scale by 1 + owner.tpo.value × agvw(). Example: 2 s with tpo.value
            // 0.5 and agvw() 0.2 gives 2 × 1.1 = 2.2 s.
            float atk2RemainingSec = bulletDuration * (1f + owner.tpo.value * MonoBasicLevel.levelManager.arnr().agvw());

            float attackUpRemainingSec = attackUp2RemainTime * (1f + owner.tpo.value * MonoBasicLevel.levelManager.arnr().agvw());
            
            // -1 when facing is true, so the velocity and the muzzle offset point the same way the
            // scan looked.
            float _toDir = (__n1f18d650d205d71d934c3646() == true) ? (-1) : 1;
            if (fireSoundPath == "place_rpg_battery_3" || fireSoundPath == "place_rpg_battery_4")
            {
                offsetPos = objectTransform.position + new Vector3(firingRange * _toDir, atk2YOffset, 0);
                // This factory gets the muzzle x and z truncated to int, so atk2YOffset does not
                // reach it. It is also not given bulletLength, attackUpRemainingSec or inXFlag.
                MonoBasicLevel.levelManager.arnr().agvv((int)offsetPos.x, (int)offsetPos.z, bulletVelocity * _toDir, atk2RemainingSec, bulletAttack, bulletAttackUp2, bulletEffectDuration, owner, owner.__nce43ee4403938454977cd110(), weaponIndex, weaponEffect);
            }
            else
            {
                MonoBasicLevel.levelManager.arnr().GetRPGBullet(objectTransform.position + new Vector3(firingRange * _toDir, atk2YOffset, 0), bulletVelocity * _toDir, atk2RemainingSec, bulletLength, bulletAttack, bulletAttackUp2, bulletEffectDuration, attackUpRemainingSec, inXFlag, owner, weaponIndex, weaponEffect, false, 0f);
            }
            // Example: 0.333 / 1.5 ≈ 0.22, so a longer interval slows the animation.
            animation["MachineRPGFireAni"].speed = firingRateScale / waveLen;
            animation.Play("MachineRPGFireAni");
            if (AudioGeneralLogicV2.IsInTutorialMode() == false)
            {
                // Stopping first restarts the clip from its beginning on every shot.
                if (fireGunAudioSource.isPlaying)
                {
                    fireGunAudioSource.Stop();
                }
                fireGunAudioSource.Play();
            }
        }


        #region BaseDynamicObject Overrides
        
        public override void destroy()
        {
            // Audio objects are destroyed after one full clip length, and base.destroy runs last.
            fireAudioSource.Stop();
            Object.Destroy(fireAudioSource.gameObject, fireAudioSource.clip.length);
            fireGunAudioSource.Stop();
            Object.Destroy(fireGunAudioSource.gameObject, fireGunAudioSource.clip.length);
            base.destroy();
        }

        /// <summary>
        /// Same ending as _SetThrowBatchFactoryFullCacheFlagByLimited, but without the isDead
        /// check.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            MonoBasicLevel.levelManager.GetEffectManager().pn(objectTransform.position);
            if (AudioGeneralLogicV2.IsInTutorialMode() == false)
            {
                audio.Play();
            }
            onAtkEnd();
        }

        public override void onAtkEnd()
        {
            base.onAtkEnd();
        }

		public override bool __n8cbe9b40a9caad8751f0d148()
		{
			return workingStatus;
		}

		public override int __ne77b9a9ae9e30b0dbdb6f510()
		{
			return 50;
		}

		/// <summary>
		/// Inverts the base facing. Every facing read in this class goes through this override,
		/// except doFinishAttack's explicit base call.
		/// </summary>
		public override bool __n1f18d650d205d71d934c3646()
		{
			return !base.__n1f18d650d205d71d934c3646();
		}
        #endregion

		public void OnRemove()
		{
			_SetThrowBatchFactoryFullCacheFlagByLimited();
		}

        /// <summary>
        /// Created once per turret by the update loop. It is parented to the turret so it follows
        /// it, placed 10 units out in local z.
        /// </summary>
        private void _CreateAttackUp2PE()
        {
            attackUp2PE = (GameObject)Object.Instantiate(AssetBundleManager.GetInstance().GetGameObject("Effect/PureParticle/AttackUp2Particle"));
            attackUp2PE.transform.parent = objectTransform;
            attackUp2PE.transform.localPosition = new Vector3(0, 0, 10);
            MonoBasicLevel.levelManager.arnj().agoq(attackUp2PE, 3100);
            
        }
    }
}
