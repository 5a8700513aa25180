using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class Pet_17 : BasePet
	{
        //BigCat
        public const int KEY_CATBORN_AUDIO  = 11;
        public const int KEY_CATSLIP_AUDIO  = 12;
        public const int KEY_BOXEXPLODE_AUDIO   = 13;
        public const int KEY_BOXBOMBEXPLODE_AUDIO   = 14;
        protected string catBornPart;
        protected Transform boxGiftPart;
        protected Vector3 giftPos = Vector3.zero;
        protected Vector3 giftStopPos = Vector3.zero;
        protected GameObject giftObject;
        protected GameObject bigCatObject;
        protected Vector3 bigCatPos = Vector3.zero;

        protected SafeFloat giftAtkPower_dyn = new SafeFloat (0.0f);
        protected SafeFloat giftExplodeRadius_dyn = new SafeFloat (0.0f);
        protected SafeFloat giftHitForce_dyn = new SafeFloat (0.0f);
        protected SafeFloat talentBuf_dyn = new SafeFloat (0.0f);
        protected SafeFloat maxBuf_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatExplodeRadius_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatAtkPower_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatCritBuf_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatExploSpeedBuf_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatExploSpeedCdBuf_dyn = new SafeFloat (0.0f);
        protected SafeFloat bigCatHitForce_dyn = new SafeFloat (0.0f);
        protected SafeFloat giftTimeOrg = new SafeFloat (0.0f);
        protected SafeFloat giftExploTime = new SafeFloat (0.0f);

        protected float giftFlyTime = 0.4f;
        protected float bigCatMoveSpeed = 2.75f;
        protected float bigCatMoveDist = 350.0f;

		public Pet_17(GameObject clone_source, int level, int ls, int pr, int go, BasicPlayer o) : base(clone_source, level, ls, pr, go, o)
		{
            avatarId = Pet_17_Data.AvatarId;
			iAtk = Pet_17_Data.IAtk;
			bxAtk = Pet_17_Data.BxAtk;
			snAtk = Pet_17_Data.SnAtk;
			skX = Pet_17_Data.SkX;
			skXCr = Pet_17_Data.SkXCr;
			skY = Pet_17_Data.SkY;
			skYCr = Pet_17_Data.SkYCr;
			skZ = Pet_17_Data.SkZ;
			skZCr = Pet_17_Data.SkZCr;
			skillCueRot = Pet_17_Data.SkillCueRot;

			giftExplodeRadius_dyn.value = Pet_17_Data.GiftExplodeRadius;
			giftHitForce_dyn.value = Pet_17_Data.GiftHitForce;
			bigCatExplodeRadius_dyn.value = Pet_17_Data.BigCatExplodeRadius;

			statusBubblePos = new Vector3(30.0f, 230.0f, -10.0f);

			cutInDataId = CutInData.GetCutInDataId (1);

            // Wires the scene script to this pet; petInstance must already be set by the base
            // constructor.
            petInstance.GetComponent<MonoPet17Scripts>().InitState(this);

            canUseNormalLogicDest = useNormalLogicDest = true;
            useLogicDest = true;
            petActionFunc = new System.Action(DoPetAction);
		}

		protected override void InitMyCharacterFace ()    //detail face setting
		{
			// Copies the shared mesh so face UV changes affect only this pet and not other
			// instances using the same mesh.
			Mesh tmpMesh = ((SkinnedMeshRenderer)petInstance.Find ("Pet_Skin").renderer).sharedMesh;
			Mesh mesh = UnityEngine.Object.Instantiate (tmpMesh) as Mesh;
			((SkinnedMeshRenderer)petInstance.Find ("Pet_Skin").renderer).sharedMesh = mesh;   //copy a mesh

			List <BaseCharacterFace> myFaceData = new List<BaseCharacterFace> ();
			Vector2[] uvs = new Vector2[4];
			Pet_17_Data.NormalFaceUvs.CopyTo (uvs, 0);
			float[] delays = new float[1];
			int[] reps = new int[1];
			myFaceData.Add(new BaseCharacterFace(1, 0, 0.1f, uvs, Pet_17_Data.FaceUvSize, delays, reps));               //normal

			uvs = new Vector2[4];
			Pet_17_Data.LostFaceUvs.CopyTo (uvs, 0);
			delays = new float[1];
			reps = new int[1];
			myFaceData.Add(new BaseCharacterFace(2, 1, 0.125f, uvs, Pet_17_Data.FaceUvSize, delays, reps));               //lost

			playerWinDur = 0.8f;
			playerVictoryDur = 5;

			uvs = new Vector2[4];
			Pet_17_Data.LostFaceUvs.CopyTo (uvs, 0);
			delays = new float[1];
			reps = new int[1];
			myFaceData.Add(new BaseCharacterFace(3, 2, 1.1f, uvs, Pet_17_Data.FaceUvSize, delays, reps));               //win

			uvs = new Vector2[4];
			Pet_17_Data.DrawFaceUvs.CopyTo (uvs, 0);
			delays = new float[1];
			reps = new int[1];
			myFaceData.Add(new BaseCharacterFace(4, 3, 0.3f, uvs, Pet_17_Data.FaceUvSize, delays, reps));                //draw

			uvs = new Vector2[4];
			Pet_17_Data.BattleFaceUvs.CopyTo (uvs, 0);
			delays = new float[1];
			reps = new int[1];
			myFaceData.Add(new BaseCharacterFace(Pet_17_Data.BattleFaceId, 4, 2.5f, uvs, Pet_17_Data.FaceUvSize, delays, reps));               //battle

			// Face 1, the normal face, is both the default and the first face shown.
			characterFaceManager = new CharacterFaceManager (myFaceData, 1, mesh);  //default face is 1

			ChangeFace (1);
		}

		public override bool IsFacingRight()
		{
			// Facing is taken from the sign of the horizontal scale.
			return petInstance.localScale.x > 0;
		}

		protected override void UpdateAdditiveTalent() 
		{
			base.UpdateAdditiveTalent ();
			int maxTalent = EquipmentGeneralLogic.GetPlayerTalentIndex (EquipmentGeneralLogic.Stat.Luck);
            // The luck bonus is the talent index times talentBuf, capped at maxBuf: with index 5,
            // talentBuf 2 and maxBuf 8, buf is min(10, 8) = 8.
            float buf = maxTalent * talentBuf_dyn.value > maxBuf_dyn.value ? maxBuf_dyn.value : maxTalent * talentBuf_dyn.value;
            // The bonus is spread over the pet level: with buf 8 at level 4, both attack powers
            // are multiplied by 1 + 8 / 4 = 3. A level of zero would divide by zero.
            float speedAddRadio = 1.0f + buf / petLevel.value;
            // Scales the values written by UpdateIconBuffValue in place, so this must run after
            // them; running it twice multiplies twice.
            giftAtkPower_dyn.value *= speedAddRadio;
            bigCatAtkPower_dyn.value *= speedAddRadio;
        }

		protected override void UpdateIconBuffValue(int buffIndex)
		{
            var talentSet =  GetTalentSetFromLibary();
			string talentName = talentSet.GetTalentName (buffIndex);
			if (talentName != null) {
				// Maps each known talent name to its effect; any other name, or no name, throws.
				var iconBufApplyValueSwitch = new Dictionary<string, int> (4) {
					{ "p_nuan_present", 0 },
					{ "p_nuan_cao_s", 1 },
					{ "p_nuan_cao_ss", 2 },
					{ "p_nuan_clothes_p", 3 }
				};

				int key;
				if (iconBufApplyValueSwitch.TryGetValue (talentName, out key)) {
					switch (key) {
						case 0: {
							//暖心礼盒
							giftAtkPower_dyn.value = petLevel.value * talentSet.GetTalentValue (buffIndex, 0);
									break;
								}
						case 1: {
							//猫咪发射台
							bigCatAtkPower_dyn.value = petLevel.value * talentSet.GetTalentValue (buffIndex, 0);
                            bigCatCritBuf_dyn.value = talentSet.GetTalentValue(buffIndex, 1);
                            // This talent level clears the speed buffs that the next level sets.
                            bigCatExploSpeedBuf_dyn.value = 0.0f;
                            bigCatExploSpeedCdBuf_dyn.value = 0.0f;
									break;
								}
						case 2: {
							//猫咪加速器
							bigCatAtkPower_dyn.value = petLevel.value * talentSet.GetTalentValue (buffIndex, 0);
                            bigCatCritBuf_dyn.value = talentSet.GetTalentValue(buffIndex, 1);
                            bigCatExploSpeedBuf_dyn.value = talentSet.GetTalentValue(buffIndex, 2);
                            bigCatExploSpeedCdBuf_dyn.value = talentSet.GetTalentValue(buffIndex, 3);
									break;
								}
						case 3: {
							//保暖衣
							talentBuf_dyn.value = talentSet.GetTalentValue (buffIndex, 0);
                            maxBuf_dyn.value = talentSet.GetTalentValue(buffIndex, 1);
									break;
								}
					}
				} else {
					throw new MoleExceptions.InvalidStateException ();              
				}

			} else {
				throw new MoleExceptions.InvalidStateException ();
			}                 
		}

		protected override void MakeSoundMap()
		{
            base.MakeSoundMap();

			AudioSource catBornAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Pets/Pet_BigCatFall"))).GetComponent<AudioSource> ();            
            catBornAudio.loop = false;
			soundMap.Add(KEY_CATBORN_AUDIO, catBornAudio);

			AudioSource catSlipAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Pets/Pet_BigCatSlip"))).GetComponent<AudioSource> ();            
			catSlipAudio.loop = false;
			soundMap.Add(KEY_CATSLIP_AUDIO, catSlipAudio);

			AudioSource boxBlowAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Player/Weapons/RPGExplode"))).GetComponent<AudioSource> ();            
			boxBlowAudio.loop = false;
			soundMap.Add(KEY_BOXEXPLODE_AUDIO, boxBlowAudio);


			AudioSource boxBlowBombBlowAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Player/Weapons/ThrowAExplode"))).GetComponent<AudioSource> ();            
			boxBlowBombBlowAudio.loop = false;
			soundMap.Add(KEY_BOXBOMBEXPLODE_AUDIO, boxBlowBombBlowAudio);
		}

		public override void InitPetBone()
		{
			boxGiftPart = petInstance.Find ("Root/UpBody/RightArm/RightHand1/BoxRoot/GiftBox");
		}

		public override void UpdePet() 
		{           
			UpdatePetState ();
		}

		protected override void UpdateCat17()
		{
			// Counts down the gift flight that ExplodeGift reads to place the box.
			if (giftExploTime.value > 0.0f) {
				giftExploTime.value -= Time.deltaTime;
			}
			AnimatorStateInfo animTagInfo = playerAnimator.GetCurrentAnimatorStateInfo (0);
			if (animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Born")) {
                curPetState = 1;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Fly")) {
			    curPetState = 21;
				if(!boxGiftPart.gameObject.activeSelf)
					boxGiftPart.gameObject.SetActive(true);
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Attack1")) {
				if (animId == 101) {
					playerHurtReactIndex = 0;
				}
                curPetState = 101;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17WaitCat")) {
				if (animId == 201) {
                    // Only spawns the cat when this state is entered from anim 201, and restarts
                    // the cooldown at the same time.
                    DoCreateBigCat();
					cdCount = GetRealCd();
				}
                curPetState = 201;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Super")) {
                curPetState = 201;
			}
		}

		protected override void CalcLogicDestByPlayerPos ()
		{
			// While a hurt reaction with a special route is active, that route overrides normal
			// following.
			if (playerHurtReactIndex != 0) {
				if (attackFuncDict[playerHurtReactIndex].needDoHurtReactFunc) {
                    logicDest = ComputeSpecialAttackRoute();
					canUseNormalLogicDest = false;
					return;
				}
			}
			canUseNormalLogicDest = useNormalLogicDest;
			float playerDestDist = Vector3.Distance (player.GetPosition (), GetPosition ());
			// Too far from the player: picks a new target and restarts the route from the current
			// position.
			if (playerDestDist > CalcMaxDistance()) {
				SetNewMoveTargetPos ();
				logicPointDest = GetPosition ();
				logicDest = GenerateLogicDestPoint ();
			} else {
				if (playerDestDist > CatchPlayerDIstanceNear()) {
					greatestDist = ComputeSpecialAttackRoute ();
				} else if (playerDestDist > CatchPlayerDistanceMid()) {
					greatestDist = GenerateLogicDestPoint ();
				} else {
					// Close to the player, a fixed value of 10 is used instead of a computed
					// route.
					greatestDist = 10.0f;
				}
				logicDest = greatestDist;
			}
		}

		protected override void UpdateNurturantTalent() 
		{
		}

	    protected override void UpdateState_DoAttack () 
		{
            DoCalcShowHp();
            CalcLogicDestByPlayerPos ();
            CheckPlayerHurtReact();
		}
        protected override void UpdateState_DoSpecialAttack () 
		{
			DoCalcShowHp ();
		}
        protected override void UpdateState_Fly () 
		{
			DoCalcShowHp ();
		}
        protected override void UpdateState_Normal () 
		{
			DoCalcShowHp ();
			CheckPlayerHurtReact ();
		}
        protected override void UpdateState_DoSuperAttack() 
		{
			CheckPlayerHurtReact ();
		}
        protected override void UpdateState_Idle()
        {
        }

        /// <summary>Shows the face of the given id, as the super's keyframe asks for its face.</summary>
        public void AddSkl_SuperFace(int faceId)
        {
            ChangeFace(faceId);
        }

        public void DoGiftBoxAttack()
        {
			// The offset goes right when the pet faces left, so the box lands behind the facing
			// direction; the gift rotation and big-cat placement use the same flipped sign.
			float rad = !IsFacingRight() ? 1 : -1;
			Vector3 dir = GetPosition ();
			dir.x += rad * attackFuncDict [101].needHurtReactRadius;
			giftPos = boxGiftPart.position;
			giftStopPos = dir;
			// Height is derived from depth so the box moves on the ground plane of the level,
			// lifted 40 units.
			giftPos.y = giftPos.z * LevelConstants.Z_RATIO + 40;
			giftStopPos.y = giftStopPos.z * LevelConstants.Z_RATIO + 40;

			// The thrown box is created once and reused for later throws.
			if (giftObject == null) {
				giftObject = (GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Pet/Skills/GiftBox/GiftBoxThrow"));
			}
			if (giftObject != null) {
				giftTimeOrg.value = giftFlyTime;
				giftExploTime.value = giftTimeOrg.value;
				giftObject.transform.position = giftPos;
				giftObject.SetActive (true);
				Animator giftPetAnim = giftObject.GetComponent<Animator> ();
				// Plays the throw clip so that it lasts exactly the flight time: a 0.4 second
				// flight gives speed 2.5. The flight time here and the delays passed to the attack
				// manager below share giftFlyTime, so they stay in step.
				giftPetAnim.speed = 1 / giftTimeOrg.value;
				giftPetAnim.SetTrigger ("Throw");
				giftObject.transform.SetRotate(!IsFacingRight() ? 0 : 180);
			}
			
			List<int> targetLayers = new List<int>();
			targetLayers.Add(1);
            bool hasCrit = CalcCritical(0.0f);
			AttackData dmgData = new AttackData(this, CalcPlayerDamage(giftAtkPower_dyn.value, hasCrit), IsFacingRight(), true, giftHitForce_dyn.value,
					0.0f, AttackData.AttackFeature.NORMAL, 
					AttackData.AttackType.NORMAL_DAMAGE, AttackData.AttackSource.PET_ATTACK_RENDER, 
					AttackData.AttackRange.RANGE_WEAPON, AttackData.AttackMode.SINGLE,
                    GetCritSourceFromCrit(hasCrit));
            boxGiftPart.gameObject.SetActive(false);
			// The hit is resolved at dir after giftFlyTime, so the damage lands where the box
			// stops; DoBomb and ExplodeGift are passed in as callbacks and both use giftObject.
			BasePetAttack logicBulletData = MonoBasicLevel.levelManager.GetLevelAttackManager().DoPetLogicAttackWithDelay (dir, this, new AttackShape_Range(giftExplodeRadius_dyn.value, 0.3f, 0.3f), targetLayers, dmgData, giftFlyTime, giftFlyTime, giftFlyTime + 0.05f, giftFlyTime, DoBomb, ExplodeGift);
            MonoBasicLevel.levelManager.GetMainCamera().ShakeCamera(0.2f, 2.0f);
    }
        public void DoBomb(Vector3 pos)
        {
            BaseShurikenParticle monoShurikenParicle = MonoBasicLevel.levelManager.GetLevelShurikenParticleManager().Create(77, pos, null);
            giftObject.SetActive(false);
            // Key 14 is the box bomb explosion sound.
            PlayNormalSound(14, 0.0f);
        }
        public void ExplodeGift(BaseExplosion explosion)
        {
            if (giftObject != null)
            {
				// Fraction of the flight elapsed: with giftTimeOrg 0.4 and 0.1 left on
				// giftExploTime, rate is 0.75, so the box sits three quarters of the way from
				// giftPos to giftStopPos. This relies on UpdateCat17 counting giftExploTime down
				// each frame and on giftTimeOrg being set before the first call.
				float rate = 1 - (giftExploTime.value / giftTimeOrg.value);
				Vector3 pos = Vector3.Lerp(giftPos, giftStopPos, rate);
                giftObject.transform.position = pos;
            }
        }
		protected override void DoCreateBigCat ()
		{
			float rad = !player.IsFacingRight() ? 1 : -1;
			bigCatPos = player.GetPosition ();
			bigCatPos.x += rad * bigCatMoveDist;
			// The cat stands on the ground plane at the depth of the player, with no lift.
			bigCatPos.y = bigCatPos.z * LevelConstants.Z_RATIO;
            float angle;
            // Turns the pet toward the side on which the cat will appear.
            if (bigCatPos.x > petInstance.position.x)
                angle = 1.0f;
            else
                angle = -1.0f;
            SetOppoShowPet(angle);
			PlayNormalSound (1, 0.0f);
			ResetPowerShow ();
			MonoBasicLevel.levelManager.GetLevelExplosionManager().DoThunderStorm(bigCatPos);
			// Creates the cat once, sets up its particles and scripts, then reuses the same object
			// on later casts.
			if (bigCatObject == null) {
				bigCatObject = (GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Pet/Skills/TheBigCat/TheBigCat"));
				if (bigCatObject != null) {
					ShurikenParticleManager.ApplyShurikenParticleAssociateWithParsAnimation (bigCatObject.transform, 3100);
					bigCatObject.GetComponent<MonoPet17BigCatScripts> ().InitState (this);
				}
			}
			if (bigCatObject != null) {
				bigCatObject.SetActive (true);
				bigCatObject.transform.position = bigCatPos;
				Animator animation = bigCatObject.GetComponent<Animator> ();
				if (animation != null) {
					animation.speed = 1;
					animation.SetTrigger ("Attack");
				}
				bigCatObject.transform.SetRotate(!player.IsFacingRight() ? 0 : 180);
			}
		}
        public void EndOfBoxExplosion(Vector3 pos)
        {
			MonoBasicLevel.levelManager.GetLevelExplosionManager().DoExplosion (pos, false, 1, 1.0f);
			MonoBasicLevel.levelManager.GetMainCamera().ShakeCamera (0.5f, 10.0f);
			PlayNormalSound (13, 0.0f);
		}
        public void DoSuperAttackSound()
        {
            playerAnimator.SetTrigger ("BigCat");
            boxGiftPart.gameObject.SetActive(false);
			PlayNormalSound (11, 0.0f);
       }
        public void DoSuperFunctionWithDelay()
        {
            List<int> targetLayers = new List<int>();
			targetLayers.Add(1);
			// The chain check adds layer 18 to the targets and, further down, turns on the speed
			// buffs; it is called twice, so both calls must give the same answer.
			if (CheckChain())
				targetLayers.Add(18);

            bool hasCrit = CalcCritical(bigCatCritBuf_dyn.value);
			AttackData dmgData = DataLogicV2.MakeCritData(new AttackData(this, CalcPlayerDamage(bigCatAtkPower_dyn.value, hasCrit), IsFacingRight(), true, bigCatHitForce_dyn.value,
					0.0f, AttackData.AttackFeature.NORMAL, 
					AttackData.AttackType.NORMAL_DAMAGE, AttackData.AttackSource.PET_ATTACK_RENDER, 
					AttackData.AttackRange.RANGE_WEAPON, AttackData.AttackMode.SINGLE,
                    GetCritSourceFromCrit(hasCrit)));
			// Damage lands at the cat position with no delay; EndOfBoxExplosion plays the blast
			// effect, the camera shake and the sound.
			BasePetAttack logicData = MonoBasicLevel.levelManager.GetLevelAttackManager().DoPetLogicAttackWithDelay (bigCatPos, this, new AttackShape_Range(bigCatExplodeRadius_dyn.value, 0.3f, 0.3f), targetLayers, dmgData, 0.0f, 0, 0.5f, 0, EndOfBoxExplosion, null);
            if (CheckChain()) {
				logicData.blowRate = bigCatExploSpeedBuf_dyn.value;
				logicData.shieldValue = bigCatExploSpeedCdBuf_dyn.value;
            }
            // The slip sound is played with a 0.5 second delay.
            PlayNormalSound (12, 0.5f);
        }
	}
}
