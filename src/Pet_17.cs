/*
 * Runs a pet with two attacks: a gift box thrown to a point in front of the pet, and a big cat
 * dropped beside rxh whose explosion is the super. The constructor copies stats from Pet_17_Data,
 * the talent handler fills attack powers and buffs by talent name, and UpdateAdditiveTalent scales
 * those powers by the luck talent index. Each frame the animator state is mapped to a ryr code,
 * and entering WaitCat spawns the cat. The public attack methods hand DoBomb, ExplodeGift and
 * EndOfBoxExplosion to the level attack manager as callbacks. giftExploTime is counted down per
 * frame and read by ExplodeGift, while bigCatPos is written when the cat spawns and read by the
 * super's damage.
 */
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

        /// <summary>
        /// The two attack powers start at zero and stay zero until the talent handler assigns them,
        /// so damage depends on that handler having run.
        /// </summary>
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
        /// <summary>
        /// giftTimeOrg holds the full flight time and giftExploTime the time left; their ratio
        /// drives the gift's position in ExplodeGift.
        /// </summary>
        protected SafeFloat giftTimeOrg = new SafeFloat (0.0f);
        protected SafeFloat giftExploTime = new SafeFloat (0.0f);

        protected float giftFlyTime = 0.4f;
        protected float bigCatMoveSpeed = 2.75f;
        protected float bigCatMoveDist = 350.0f;
        /// <summary>The storm the big cat falls from; no data names its particle.</summary>
        private const int THUNDER_STORM_PARTICLE = 78; // placeholder value

		public Pet_17(GameObject clone_source, int level, int ls, int pr, int go, BasicPlayer o) : base(clone_source, level, ls, pr, go, o)
		{
            ryj = Pet_17_Data.AvatarId;
			rxl = Pet_17_Data.IAtk;
			rxo = Pet_17_Data.BxAtk;
			rxt = Pet_17_Data.SnAtk;
			rxu = Pet_17_Data.SkX;
			rxv = Pet_17_Data.SkXCr;
			rxw = Pet_17_Data.SkY;
			rxx = Pet_17_Data.SkYCr;
			rxy = Pet_17_Data.SkZ;
			rxz = Pet_17_Data.SkZCr;
			rya = Pet_17_Data.SkillCueRot;

			// Radius and hit force come straight from data, while attack powers are derived later
			// from talents.
			giftExplodeRadius_dyn.value = Pet_17_Data.GiftExplodeRadius;
			giftHitForce_dyn.value = Pet_17_Data.GiftHitForce;
			bigCatExplodeRadius_dyn.value = Pet_17_Data.BigCatExplodeRadius;
			bigCatHitForce_dyn.value = Pet_17_Data.BigCatHitForce;

			ryg = new Vector3(30.0f, 230.0f, -10.0f);

			rxi = CutInData.GetCutInInfo (1);

            // rxj must already carry a MonoPet17Scripts component, or GetComponent returns null
            // and InitState throws.
            rxj.GetComponent<MonoPet17Scripts>().InitState(this);

            ryd = ryb = true;
            ryc = true;
            rzc = new System.Action(rzr);
		}

		protected override void __n9b0d9ea2b13953454052944b ()    //detail face setting
		{
			// The shared mesh is cloned and assigned back, so face UV changes land on this
			// renderer's own copy and not on a mesh other renderers share.
			Mesh tmpMesh = ((SkinnedMeshRenderer)rxj.Find ("Pet_Skin").renderer).sharedMesh;
			Mesh mesh = UnityEngine.Object.Instantiate (tmpMesh) as Mesh;
			((SkinnedMeshRenderer)rxj.Find ("Pet_Skin").renderer).sharedMesh = mesh;   //copy a mesh

			List <BaseCharacterFace> myFaceData = new List<BaseCharacterFace> ();
			// Every face gets a freshly allocated UV array, so no two faces hold the same array.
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

			rxa = 0.8f;
			rxb = 5;

			uvs = new Vector2[4];
			// The win face reuses LostFaceUvs and differs from the lost face only in its id, index
			// and the 1.1 value.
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

			// ChangeFace(1) below relies on the manager having been built first.
			rwz = new CharacterFaceManager (myFaceData, 1, mesh);  //default face is 1

			ChangeFace (1);
		}

		public bool IsFacingRight()
		{
			// A negative x scale is how the model is mirrored, so the sign of localScale.x gives
			// the facing.
			return rxj.localScale.x > 0;
		}

		protected override void UpdateAdditiveTalent() 
		{
			base.UpdateAdditiveTalent ();
			int maxTalent = EquipmentGeneralLogic.GetPlayerTalentIndex (EquipmentGeneralLogic.Stat.Luck);
            // buf is the smaller of maxTalent × talentBuf and maxBuf. For example, with 4 × 2.5 =
            // 10 against a cap of 8, buf is 8; with ryl at 40 the ratio is 1.2, and a power of 100
            // becomes 120.
            float buf = maxTalent * talentBuf_dyn.value > maxBuf_dyn.value ? maxBuf_dyn.value : maxTalent * talentBuf_dyn.value;
            float speedAddRadio = 1.0f + buf / ryl.value;
            // Both powers are multiplied in place, so the result scales whatever the talent
            // handler last assigned.
            giftAtkPower_dyn.value *= speedAddRadio;
            bigCatAtkPower_dyn.value *= speedAddRadio;
        }

		protected override void __n7306c1520838bd3b312946c6(int buffIndex)
		{
            var talentSet =  apmc();
			string talentName = talentSet.__ne77b9a9ae9e30b0dbdb6f510 (buffIndex);
			if (talentName != null) {
				// Maps each known talent name to a case; any other name, or a null name, throws
				// InvalidStateException.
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
							giftAtkPower_dyn.value = ryl.value * talentSet.ysd (buffIndex, 0);
									break;
								}
						case 1: {
							//猫咪发射台
							bigCatAtkPower_dyn.value = ryl.value * talentSet.ysd (buffIndex, 0);
                            bigCatCritBuf_dyn.value = talentSet.ysd(buffIndex, 1);
                            // Case 1 zeroes both speed buffs, so the super's blowRate and
                            // shieldValue remain zero unless case 2 was applied.
                            bigCatExploSpeedBuf_dyn.value = 0.0f;
                            bigCatExploSpeedCdBuf_dyn.value = 0.0f;
									break;
								}
						case 2: {
							//猫咪加速器
							bigCatAtkPower_dyn.value = ryl.value * talentSet.ysd (buffIndex, 0);
                            bigCatCritBuf_dyn.value = talentSet.ysd(buffIndex, 1);
                            bigCatExploSpeedBuf_dyn.value = talentSet.ysd(buffIndex, 2);
                            bigCatExploSpeedCdBuf_dyn.value = talentSet.ysd(buffIndex, 3);
									break;
								}
						case 3: {
							//保暖衣
							talentBuf_dyn.value = talentSet.ysd (buffIndex, 0);
                            maxBuf_dyn.value = talentSet.ysd(buffIndex, 1);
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

		protected override void __naa41ac85f24472e7b23a6429()
		{
            base.__naa41ac85f24472e7b23a6429();

			// Each sound is instantiated from its asset and set not to loop. Registering the same
			// key twice makes Dictionary.Add throw, so this runs once per pet.
			AudioSource catBornAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Pets/Pet_BigCatFall"))).GetComponent<AudioSource> ();            
            catBornAudio.loop = false;
			ryo.Add(KEY_CATBORN_AUDIO, catBornAudio);

			AudioSource catSlipAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Pets/Pet_BigCatSlip"))).GetComponent<AudioSource> ();            
			catSlipAudio.loop = false;
			ryo.Add(KEY_CATSLIP_AUDIO, catSlipAudio);

			AudioSource boxBlowAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Player/Weapons/RPGExplode"))).GetComponent<AudioSource> ();            
			boxBlowAudio.loop = false;
			ryo.Add(KEY_BOXEXPLODE_AUDIO, boxBlowAudio);


			AudioSource boxBlowBombBlowAudio = ((GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Audio/Sound/Player/Weapons/ThrowAExplode"))).GetComponent<AudioSource> ();            
			boxBlowBombBlowAudio.loop = false;
			ryo.Add(KEY_BOXBOMBEXPLODE_AUDIO, boxBlowBombBlowAudio);
		}

		public override void InitPetBone()
		{
			boxGiftPart = rxj.Find ("Root/UpBody/RightArm/RightHand1/BoxRoot/GiftBox");
		}

		public override void __nc555eab45d08845ae9f10d45() 
		{           
			base.__nc555eab45d08845ae9f10d45 ();
		}

		protected override void __nca6c6588fa01171b20074034()
		{
			// Counts down the gift's remaining flight. The last step can take it slightly below
			// zero, which ExplodeGift tolerates.
			if (giftExploTime.value > 0.0f) {
				giftExploTime.value -= Time.deltaTime;
			}
			AnimatorStateInfo animTagInfo = ryp.GetCurrentAnimatorStateInfo (0);
			// Translates the current animator state into a ryr code: Born 1, Fly 21, Attack1 101,
			// and both WaitCat and Super 201.
			if (animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Born")) {
                ryr = 1;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Fly")) {
			    ryr = 21;
				// The gift box is shown again while flying after DoGiftBoxAttack or
				// DoSuperAttackSound hid it.
				if(!boxGiftPart.gameObject.activeSelf)
					boxGiftPart.gameObject.SetActive(true);
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Attack1")) {
				if (ryq == 101) {
					ryu = 0;
				}
                ryr = 101;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17WaitCat")) {
				// Spawns the cat and sets rzf only when ryq already equals 201 as WaitCat is seen.
				if (ryq == 201) {
                    __n67399f7b7b578ddfb367d6e7();
					rzf = apmd();
				}
                ryr = 201;
			} else if(animTagInfo.nameHash == Animator.StringToHash ("BaseLayer.Pet_17Super")) {
                ryr = 201;
			}
		}

		protected override void __n44602a999abbebedf7de0ae1 ()
		{
			// When the ryv entry at index ryu has hoa set, rxq takes __n3c5f62aba990d251fa6309ec,
			// ryd is cleared, and the distance rules below are skipped.
			if (ryu != 0) {
				if (ryv[ryu].hoa) {
                    rxq = __n3c5f62aba990d251fa6309ec();
					ryd = false;
					return;
				}
			}
			// ryd is restored from ryb on every pass that is not cut short above.
			ryd = ryb;
			float playerDestDist = Vector3.Distance (rxh.__nbd4fc42a21f1f860a1030e6e (), __nbd4fc42a21f1f860a1030e6e ());
			// Beyond the first threshold, __n3c71c1a61228bd976f7a3e0f is called and the current
			// position is stored in rxp. Otherwise rxr is taken from the first band whose
			// threshold the distance exceeds, with a fixed 10 for the closest band, and rxq copies
			// it.
			if (playerDestDist > __n0b4c14f59eb1ee3364b19cd8()) {
				__n3c71c1a61228bd976f7a3e0f ();
				rxp = __nbd4fc42a21f1f860a1030e6e ();
				rxq = __nfb8da7eb5b1b399e7321179d ();
			} else {
				if (playerDestDist > __n29fc79494a0048a5dce25209()) {
					rxr = __n3c5f62aba990d251fa6309ec ();
				} else if (playerDestDist > __n30fc442b746fbdd8910df9c3()) {
					rxr = __nfb8da7eb5b1b399e7321179d ();
				} else {
					rxr = 10.0f;
				}
				rxq = rxr;
			}
		}

		protected override void UpdateNurturantTalent() 
		{
		}

	    protected override void __n27e585329a694b76ebd58676 () 
		{
            // The three calls run in this fixed order: __n49958ca2e72a5dc877c0fa9f, then the
            // distance rules above, then __n6273ce2923ece709dc889c21.
            __n49958ca2e72a5dc877c0fa9f();
            __n44602a999abbebedf7de0ae1 ();
            __n6273ce2923ece709dc889c21();
		}
        protected override void __n83cc0c779806c41457a9e876 () 
		{
			__n49958ca2e72a5dc877c0fa9f ();
		}
        protected override void __na8e774a529ecac8cd402f402 () 
		{
			__n49958ca2e72a5dc877c0fa9f ();
		}
        protected override void __n47f844a39ac23142445523cb () 
		{
			__n49958ca2e72a5dc877c0fa9f ();
			__n6273ce2923ece709dc889c21 ();
		}
        protected override void __n9385514d971afeefb74d9e1a() 
		{
			__n6273ce2923ece709dc889c21 ();
		}
        protected override void __nf700d2c90e33a34b079f7004()
        {
        }

        /// <summary>Shows the face of the given id, as the super's keyframe asks for its face.</summary>
        public void AddSkl_SuperFace(int faceId)
        {
            ChangeFace(faceId);
        }

        public void DoGiftBoxAttack()
        {
			// rad is +1 or −1 by __n1f18d650d205d71d934c3646, and the target sits ryv[101].hob
			// units along x from the pet's position on that side.
			float rad = !__n1f18d650d205d71d934c3646() ? 1 : -1;
			Vector3 dir = __nbd4fc42a21f1f860a1030e6e ();
			dir.x += rad * ryv [101].hob;
			giftPos = boxGiftPart.position;
			giftStopPos = dir;
			// Both endpoints take y = z × Z_RATIO + 40, so the box travels along a line that keeps
			// this fixed offset.
			giftPos.y = giftPos.z * LevelConstants.Z_RATIO + 40;
			giftStopPos.y = giftStopPos.z * LevelConstants.Z_RATIO + 40;

			// The thrown box object is created once and reused on later throws.
			if (giftObject == null) {
				giftObject = (GameObject)UnityEngine.Object.Instantiate (AssetBundleManager.GetInstance ().LoadAsset ("Pet/Skills/GiftBox/GiftBoxThrow"));
			}
			if (giftObject != null) {
				giftTimeOrg.value = giftFlyTime;
				giftExploTime.value = giftTimeOrg.value;
				giftObject.transform.position = giftPos;
				giftObject.SetActive (true);
				Animator giftPetAnim = giftObject.GetComponent<Animator> ();
				// Animator speed is 1 / 0.4 = 2.5, so a one-second throw clip finishes within the
				// 0.4 s flight.
				giftPetAnim.speed = 1 / giftTimeOrg.value;
				giftPetAnim.SetTrigger ("Throw");
				giftObject.transform.SetRotate(!__n1f18d650d205d71d934c3646() ? 0 : 180);
			}
			
			List<int> targetLayers = new List<int>();
			targetLayers.Add(1);
            // The gift's crit roll gets no bonus, and it targets layer 1 only.
            bool hasCrit = __n218dce40be32f613cff79013(0.0f);
			AttackData dmgData = new AttackData(this, __n37bb3b15f28a17babc239305(giftAtkPower_dyn.value, hasCrit), __n1f18d650d205d71d934c3646(), true, giftHitForce_dyn.value,
					0.0f, AttackData.AttackFeature.NORMAL, 
					AttackData.AttackType.NORMAL_DAMAGE, AttackData.AttackSource.PET_ATTACK_RENDER, 
					AttackData.AttackRange.RANGE_WEAPON, AttackData.AttackMode.SINGLE,
                    rzj(hasCrit));
            // The hand-held box is hidden as the thrown copy takes over; the Fly state shows it
            // again.
            boxGiftPart.gameObject.SetActive(false);
			// The attack is centered on dir, and DoBomb and ExplodeGift are passed to agvv as its
			// callbacks.
			BasePetAttack logicBulletData = MonoBasicLevel.levelManager.GetLevelAttackManager().agvv (dir, this, new AttackShape_Range(giftExplodeRadius_dyn.value, 0.3f, 0.3f), targetLayers, dmgData, giftFlyTime, giftFlyTime, giftFlyTime + 0.05f, giftFlyTime, DoBomb, ExplodeGift);
            MonoBasicLevel.levelManager.GetMainCamera().ShakeCamera(0.2f, 2.0f);
    }
        public void DoBomb(Vector3 pos)
        {
            // Hides the thrown box and calls rzl with 14, the KEY_BOXBOMBEXPLODE_AUDIO value.
            // giftObject must exist here, since it is dereferenced without a check.
            BaseShurikenParticle monoShurikenParicle = MonoBasicLevel.levelManager.GetLevelShurikenParticleManager().Create(77, pos, null);
            giftObject.SetActive(false);
            rzl(14, 0.0f);
        }
        public void ExplodeGift(BaseExplosion explosion)
        {
            if (giftObject != null)
            {
				// rate is the fraction of flight elapsed. With 0.1 s left of 0.4, rate is 0.75 and
				// the box sits three quarters of the way. Vector3.Lerp clamps rate to [0,1], so a
				// slightly negative time left stays at the stop point.
				float rate = 1 - (giftExploTime.value / giftTimeOrg.value);
				Vector3 pos = Vector3.Lerp(giftPos, giftStopPos, rate);
                giftObject.transform.position = pos;
            }
        }
		protected override void __n67399f7b7b578ddfb367d6e7 ()
		{
			// The cat lands bigCatMoveDist (350) units along x from rxh, on the side chosen by
			// rxh's own __n1f18d650d205d71d934c3646, with y = z × Z_RATIO and no +40.
			float rad = !rxh.__n1f18d650d205d71d934c3646() ? 1 : -1;
			bigCatPos = rxh.__nbd4fc42a21f1f860a1030e6e ();
			bigCatPos.x += rad * bigCatMoveDist;
			bigCatPos.y = bigCatPos.z * LevelConstants.Z_RATIO;
            float angle;
            // apmi gets +1 when the landing point is to the right of rxj and −1 otherwise.
            if (bigCatPos.x > rxj.position.x)
                angle = 1.0f;
            else
                angle = -1.0f;
            apmi(angle);
			rzl (1, 0.0f);
			rzv ();
			MonoBasicLevel.levelManager.arnt().zk(THUNDER_STORM_PARTICLE, bigCatPos);
			// The cat object is created and initialised once, then reused. Its Animator speed is
			// reset to 1 before each Attack trigger.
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
				bigCatObject.transform.SetRotate(!rxh.__n1f18d650d205d71d934c3646() ? 0 : 180);
			}
		}
        /// <summary>
        /// Runs as the agvv callback of the super's attack, and calls rzl with 13, the
        /// KEY_BOXEXPLODE_AUDIO value.
        /// </summary>
        public void EndOfBoxExplosion(Vector3 pos)
        {
			MonoBasicLevel.levelManager.arns().pl (pos, false, 1, 1.0f);
			// This shake is longer and stronger than the gift throw's (0.2 s, 2.0).
			MonoBasicLevel.levelManager.GetMainCamera().ShakeCamera (0.5f, 10.0f);
			rzl (13, 0.0f);
		}
        public void DoSuperAttackSound()
        {
            // Sets the animator's BigCat trigger, hides the box, and calls rzl with 11, the
            // KEY_CATBORN_AUDIO value.
            ryp.SetTrigger ("BigCat");
            boxGiftPart.gameObject.SetActive(false);
			rzl (11, 0.0f);
       }
        public void DoSuperFunctionWithDelay()
        {
            List<int> targetLayers = new List<int>();
			targetLayers.Add(1);
			// When rzk() is true, layer 18 is also targeted and the two speed buffs are written
			// onto the attack.
			if (rzk())
				targetLayers.Add(18);

            // The crit roll adds bigCatCritBuf, and the result is also wrapped by MakeCritData.
            bool hasCrit = __n218dce40be32f613cff79013(bigCatCritBuf_dyn.value);
			AttackData dmgData = DataLogicV2.MakeCritData(new AttackData(this, __n37bb3b15f28a17babc239305(bigCatAtkPower_dyn.value, hasCrit), __n1f18d650d205d71d934c3646(), true, bigCatHitForce_dyn.value,
					0.0f, AttackData.AttackFeature.NORMAL, 
					AttackData.AttackType.NORMAL_DAMAGE, AttackData.AttackSource.PET_ATTACK_RENDER, 
					AttackData.AttackRange.RANGE_WEAPON, AttackData.AttackMode.SINGLE,
                    rzj(hasCrit)));
			// The blast is centered on bigCatPos, so it needs __n67399f7b7b578ddfb367d6e7 to have
			// run; until then bigCatPos is Vector3.zero.
			BasePetAttack logicData = MonoBasicLevel.levelManager.GetLevelAttackManager().agvv (bigCatPos, this, new AttackShape_Range(bigCatExplodeRadius_dyn.value, 0.3f, 0.3f), targetLayers, dmgData, 0.0f, 0, 0.5f, 0, EndOfBoxExplosion, null);
            if (rzk()) {
				logicData.blowRate = bigCatExploSpeedBuf_dyn.value;
				logicData.shieldValue = bigCatExploSpeedCdBuf_dyn.value;
            }
            // Calls rzl with 12, the KEY_CATSLIP_AUDIO value, and a 0.5 second argument.
            rzl (12, 0.5f);
        }
	}
}
