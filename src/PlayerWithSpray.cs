/*
 * Runs a spray-type weapon state that fires on a controller check and drives a set of layered
 * animation clips. The constructor reads clip names and tuning values from tables indexed by the
 * weapon table number, then configures the clips. Each call of the update override runs Attack
 * first and AnimationFight second. Attack only sets flags such as alertSprayStance, which is
 * cleared at the start of every update, and AnimationFight reads those flags in the same call.
 * coolDownCounter holds the round count and is exposed through the counter getter and setter
 * overrides.
 */
using UnityEngine;
using System;
using System.Linq;

namespace QuavaVan
{
	public class PlayerWithSpray : BasePlayerState
	{
		/// <summary>
		/// Compared with weaponStance: in AnimationFight a value of 3 plays the die clip and skips
		/// all other animation work, and Attack returns early on the same literal 3.
		/// </summary>
		protected const int SPRAY_ANIMATION_COUNT = 3;
		/// <summary>
		/// Set true only in Attack when a shot fires, and cleared at the top of each update and
		/// each Attack, so AnimationFight starts the attack clips only in the call where the shot
		/// happened.
		/// </summary>
		protected bool alertSprayStance;
		/// <summary>
		/// Round counter whose maximum the constructor derives from baseMagazineSize. Its current
		/// value is read by isCounterZero in Attack to choose between firing and the empty path.
		/// </summary>
		protected Counter coolDownCounter;
		/// <summary>
		/// Seconds left before the next shot may fire. Attack subtracts deltaTime,
		/// __n6ab26e5d14ad455b0508f428 does too while it is positive, and each shot resets it to
		/// baseCoolDownTime.
		/// </summary>
		protected SafeFloat coolDownTime;
		protected string animationWalkToSpray;
		protected string animationWalkSprayLoop;
		protected string animationWalkSprayStart;
		protected string animationWalkSprayAttack;
		protected string animationWalkSprayAttackIn;
		protected string animationWalkSprayAttackOut;
		protected string animationWalkSprayEnd;
		protected string animationBackSprayAttack;
		protected string animationBackSprayAttackOut;
		protected string animationBoostAttackOut;
		protected string animationDie;
		protected SafeFloat attackSpeed;
		protected SafeFloat baseCoolDownTime;
		protected SafeFloat loadTime;
		protected SafeInt energyIncreased;
		protected SafeFloat baseForce;
		protected float knockBackByThrowTimes;
		protected float knockBackByDamageTimes;
		protected Vector3 shootOffset;
		protected Vector2 forceMaxRatio;
		protected Vector2 traceForceMaxRatio;
		protected Vector2 traceAngleMaxRatio;
		protected Vector2 restraintAfterPayForceMaxRatio;
		protected int traceFrameNumber;
		protected int throwSparkFrameNumber;
		protected int interruptTime;
		protected int interruptFrame;
		/// <summary>
		/// Counts empty-trigger attempts down from 3; on the third attempt player.ubc is called and
		/// the count returns to 3.
		/// </summary>
		protected int sprayAttackTimer;
		protected string animationKey;

		public PlayerWithSpray (Animation anim, Transform modelTransform, BasicPlayer player, GameObject shootBornEffect, int star, int levelNo, int weaponNo, int weaponTableNo, int[] weaponEffectMask, int[] traceEffectWeaponTableNumbers) : base(anim, modelTransform, player, star, levelNo, weaponNo, weaponTableNo, weaponEffectMask, traceEffectWeaponTableNumbers)
		{
			animationWalkToSpray = WeaponGeneralLogicV2.aaqy [weaponTableNo];
			animationWalkSprayLoop = WeaponGeneralLogicV2.aaqz [weaponTableNo];
			animationWalkSprayStart = WeaponGeneralLogicV2.aara [weaponTableNo];
			animationWalkSprayAttack = WeaponGeneralLogicV2.aarb [weaponTableNo];
			animationWalkSprayAttackIn = WeaponGeneralLogicV2.aare [weaponTableNo];
			animationWalkSprayAttackOut = WeaponGeneralLogicV2.aarf [weaponTableNo];
			animationWalkSprayEnd = WeaponGeneralLogicV2.aarg [weaponTableNo];
			animationBackSprayAttack = WeaponGeneralLogicV2.aari [weaponTableNo];
			animationBackSprayAttackOut = WeaponGeneralLogicV2.aaqx [weaponTableNo];
			animationBoostAttackOut = WeaponGeneralLogicV2.aark [weaponTableNo];
			animationDie = "All_Die";
			// Wraps the GetWeaponStandardHoldV2 value for this weapon and level, together with the
			// second argument 1f.
			ammunition = new SafeInt (WeaponGeneralLogicV2.GetWeaponStandardHoldV2 (weaponTableNo, levelNo), 1f);
			// The delay is the reciprocal of the table rate, so a rate of 4 gives 0.25 seconds
			// between shots; a rate of 0 makes the float division yield infinity.
			baseCoolDownTime = new SafeFloat (1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2 (weaponTableNo, levelNo));
			attackSpeed = new SafeFloat (WeaponGeneralLogicV2.aapr [weaponTableNo]);
			loadTime = new SafeFloat (WeaponGeneralLogicV2.aaps [weaponTableNo]);
			// Scaled by (1 - player.tns) and truncated toward zero; for example, a table value of
			// 10 with tns 0.25 gives 7.5, stored as 7.
			energyIncreased = new SafeInt ((int)(WeaponGeneralLogicV2.aapt [weaponTableNo] * (1f - player.tns.value)));
			baseForce = new SafeFloat (WeaponGeneralLogicV2.aapu [weaponTableNo]);
			// The x and y of the same shoot-offset vector are split into two frame numbers, each
			// truncated to an int.
			traceFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNo).x;
			throwSparkFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNo).y;
			knockBackByThrowTimes = WeaponGeneralLogicDataV2.getSkillCameraShakeRange (weaponTableNo);
			// The camera-shake time from the table is multiplied by 1.5 before it is passed to the
			// shake call in PlayShootEffects.
			knockBackByDamageTimes = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime (weaponTableNo);
			shootOffset = WeaponGeneralLogicV2.aarm [weaponTableNo];
			forceMaxRatio = WeaponGeneralLogicV2.aarn [weaponTableNo];
			traceForceMaxRatio = WeaponGeneralLogicV2.aaro [weaponTableNo];
			traceAngleMaxRatio = WeaponGeneralLogicV2.aarp [weaponTableNo];
			restraintAfterPayForceMaxRatio = WeaponGeneralLogicV2.aarq [weaponTableNo];
			interruptTime = WeaponGeneralLogicV2.aarr [weaponTableNo];
			interruptFrame = WeaponGeneralLogicV2.aars [weaponTableNo];
			alertSprayStance = false;
			// gunFirer is advanced in the update overrides and reset in
			// __n58f7b0780592032e4d8602a3.
			gunFirer = new GunFirer (2, shootBornEffect, 1, null);
			// baseMagazineSize is set by the base constructor, which runs first. For example, 10
			// with tjp 0.2 gives 12 rounds, and any product below 1 is raised to 1.
			coolDownCounter = new Counter ((int)Mathf.Max (baseMagazineSize.value * (1f + player.tjp.value), 1f));
			coolDownTime = new SafeFloat (0f);
			// This key is what PlayShootEffects passes to the effect spawner.
			animationKey = WeaponGeneralLogicV2.aapf [weaponTableNumber.value];
			sprayAttackTimer = 3;
			// Configures the clips before first use; the same method runs again in
			// __n58f7b0780592032e4d8602a3.
			__n30f3eb204192f8496e6b3b83 ();
		}

		/// <summary>
		/// Start, end, back-attack and boost-out clips go on layer 1 as additive clips, so they add
		/// on top of the base-layer loop. The back-attack-out clip blends on layer 2. The die clip
		/// sits on layer 10 with ClampForever, so it overrides lower layers and holds its last
		/// frame.
		/// </summary>
		public override void __n30f3eb204192f8496e6b3b83 ()
		{
			animationInstance [animationWalkSprayAttack].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationWalkSprayAttackIn].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationWalkSprayAttackOut].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationWalkSprayStart].layer = 1;
			animationInstance [animationWalkSprayStart].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationWalkSprayEnd].layer = 1;
			animationInstance [animationWalkSprayEnd].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationWalkSprayEnd].speed = 1.5f;
			animationInstance [animationBackSprayAttack].layer = 1;
			animationInstance [animationBackSprayAttack].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationBackSprayAttack].speed = 2f;
			animationInstance [animationBackSprayAttackOut].layer = 2;
			animationInstance [animationBackSprayAttackOut].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationBoostAttackOut].layer = 1;
			// Starts the boost clip 0.1 seconds into its timeline instead of at zero.
			animationInstance [animationBoostAttackOut].time = 0.1f;
			animationInstance [animationBoostAttackOut].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationDie].wrapMode = WrapMode.ClampForever;
			animationInstance [animationDie].layer = 10;
			animationInstance [animationDie].blendMode = AnimationBlendMode.Blend;

			// Seeds the idle timer with a value between 0 and 7 seconds; AnimationFight counts it
			// down.
			randomDuration = UnityEngine.Random.value * 7f;
		}

		/// <summary>
		/// Runs the base update first. When levelManager.arpa() is true, the call returns before
		/// attack, animation and gunFirer work. Attack is skipped when arnc() is true or
		/// player.appo() is true, but AnimationFight and gunFirer.Update still run.
		/// </summary>
		public override void __nc555eab45d08845ae9f10d45 ()
		{
			base.__nc555eab45d08845ae9f10d45 ();
			if (MonoBasicLevel.levelManager.arpa ()) {
				return;
			}
			alertSprayStance = false;
			if (MonoBasicLevel.levelManager.arnc () == false) {
				if (!player.appo ()) {
					Attack ();
				}
			}
			AnimationFight ();
			gunFirer.Update ();
		}

		public override int __n1347c120e654db31caff99d4 ()
		{
			return coolDownCounter.getMaxCounter ();
		}

		public override int __ndce37f3512b6337d27290436 ()
		{
			return coolDownCounter.getCurCounter ();
		}

		public override void __n01da380a2b8585b596309066 (int counter)
		{
			coolDownCounter.setMaxCounter (counter);
		}

		public override void __n730cf5cef8fe9097fe1f450c (float time)
		{
			coolDownCounter.setCurCounter (time);
		}

		/// <summary>
		/// Refills the current count to the maximum.
		/// </summary>
		public override void __n7d2862621c8bd4880d60e30b ()
		{
			coolDownCounter.setCurCounter (coolDownCounter.getMaxCounter ());
		}

		/// <summary>
		/// Does nothing while animationLocked is set. Stance 1 and stance 2 pick the base clip,
		/// then the timer, speed, shot, apou and hit-reaction sections layer extra clips on top in
		/// that order.
		/// </summary>
		protected void AnimationFight ()
		{
			if (animationLocked) {
				return;
			}
			if (weaponStance == SPRAY_ANIMATION_COUNT) {
				// The IsPlaying guard makes the die clip and kji(6) start only once, not on every
				// call.
				if (!animationInstance.IsPlaying (animationDie)) {
					animationInstance.Stop ();
					animationInstance.Play (animationDie);
					player.apoc ().kji (6);
				}
				return;
			}
			// In stance 1 the clip crossfades at once if the loop is playing; otherwise it is
			// queued until the playing clips complete.
			if (weaponStance == 1) {
				if (animationInstance.IsPlaying (animationWalkSprayLoop)) {
					animationInstance.CrossFade (animationWalkToSpray);
				} else {
					animationInstance.CrossFadeQueued (animationWalkToSpray, 0f, QueueMode.CompleteOthers);
				}
			} else if (weaponStance == 2) {
				if (animationInstance.IsPlaying (animationWalkSprayAttack)) {
					animationInstance.Stop (animationWalkSprayAttack);
				}
				if (animationInstance.IsPlaying (animationWalkSprayAttackIn)) {
					animationInstance.Stop (animationWalkSprayAttackIn);
				}
				if (animationInstance.IsPlaying (animationWalkSprayAttackOut)) {
					animationInstance.Stop (animationWalkSprayAttackOut);
				}
				if (animationInstance.IsPlaying (animationBackSprayAttackOut)) {
					animationInstance.Stop (animationBackSprayAttackOut);
				}
				animationInstance.CrossFade (animationWalkSprayLoop, 0.0f);
			}

			// Counts randomDuration down; once it goes negative it is re-rolled to 0–7 seconds and
			// kji is called with 3 or 2, with equal odds.
			if (randomDuration >= 0) {
				randomDuration -= Time.deltaTime;
			} else {
				randomDuration = UnityEngine.Random.value * 7f;
				if (UnityEngine.Random.value < 0.5f) {
					player.apoc ().kji (3);
				} else {
					player.apoc ().kji (2);
				}
			}

			// When apoq() is true the loop runs at speed 2.5 and kji(5) is called. Otherwise it
			// runs at 1.3, and the end clip is stopped once its normalizedTime reaches 1.
			if (player.apoq ()) {
				animationInstance [animationWalkSprayLoop].speed = 2.5f;
				player.apoc ().kji (5);
			} else {
				animationInstance [animationWalkSprayLoop].speed = 1.3f;
				if (animationInstance.IsPlaying (animationWalkSprayEnd)) {
					if (animationInstance [animationWalkSprayEnd].normalizedTime >= 1) {
						animationInstance.Stop (animationWalkSprayEnd);
					}
				}
			}

			// In stance 1 everything is stopped, the attack clip plays at once, and the in and out
			// clips are queued behind it so the three play in sequence. In stance 2 the start clip
			// is rewound to 0 if it is already playing, so each shot restarts it.
			if (alertSprayStance) {
				if (weaponStance == 1) {
					animationInstance.Stop ();
					animationInstance.CrossFadeQueued (animationWalkSprayAttack, 0f, QueueMode.PlayNow);
					animationInstance.CrossFadeQueued (animationWalkSprayAttackIn, 0f, QueueMode.CompleteOthers);
					animationInstance.CrossFadeQueued (animationWalkSprayAttackOut, 0f, QueueMode.CompleteOthers);
				} else if (weaponStance == 2) {
					if (animationInstance.IsPlaying (animationWalkSprayStart)) {
						animationInstance [animationWalkSprayStart].time = 0;
					} else {
						animationInstance.Play (animationWalkSprayStart);
					}
				}
			}

			// Plays the end clip or back-attack clip for the stance without restarting one that is
			// already playing, and calls kji(5) in either stance.
			if (player.apou ()) {
				if (weaponStance == 1) {
					if (!animationInstance.IsPlaying (animationWalkSprayEnd)) {
						animationInstance.Play (animationWalkSprayEnd);
					}
				} else if (weaponStance == 2) {
					if (!animationInstance.IsPlaying (animationBackSprayAttack)) {
						animationInstance.Play (animationBackSprayAttack);
					}
				}
				player.apoc ().kji (5);
			}

			// The flag is consumed here, so one hit reaction plays once per time it is set.
			if (isHitReacting) {
				isHitReacting = false;
				if (weaponStance == 1) {
					if (!animationInstance.IsPlaying (animationBackSprayAttackOut)) {
						animationInstance.Play (animationBackSprayAttackOut);
					}
				} else if (weaponStance == 2) {
					if (!animationInstance.IsPlaying (animationBoostAttackOut)) {
						animationInstance.Play (animationBoostAttackOut);
					}
				}
			}
		}

		/// <summary>
		/// Returns early in stance 3 or when player.uat() is false, and in those calls coolDownTime
		/// is not reduced here. The controller is queried with playerIndex + 1, and only a result
		/// of 2 leads on to firing.
		/// </summary>
		private void Attack ()
		{
			if (weaponStance == 3 || !player.uat ()) {
				return;
			}
			coolDownTime.value -= Time.deltaTime;
			alertSprayStance = false;
			IController controller = player.apnz ();
			if (controller.__nbd4fc42a21f1f860a1030e6e (playerIndex + 1) == 2) {
				// Both a finished cooldown and no hit reaction are needed. On the empty path
				// coolDownTime is not reset, so every call in which the controller check returns 2
				// repeats the empty handling.
				if (coolDownTime.value <= 0 && isHitReacting == false) {
					if (coolDownCounter.isCounterZero () && !isFreeBullet) {
						tgn (2);
						player.apny ().ugu ();
						sprayAttackTimer--;
						if (sprayAttackTimer <= 0) {
							player.ubc ();
							sprayAttackTimer = 3;
						}
					} else {
						// The next shot waits the full interval, for example 0.25 seconds at a
						// rate of 4.
						coolDownTime.value = baseCoolDownTime.value;
						// setCurCounter(int) counts down: a free bullet spends no round, any other
						// shot one.
						coolDownCounter.setCurCounter (isFreeBullet ? 0 : 1);
						apnd ();

						alertSprayStance = true;

						// sxn is copied to a new array with LINQ ToArray before it is handed to
						// NotifyAttack.
						InteractiveManager.NotifyAttack (this, player, sxn.ToArray ());

						// Calls the fire override below, which applies the effects and skill
						// actions for this shot.
						__nb526b58ea54eb5e51923aaa2 ();
					}
				}
			}
		}

		/// <summary>
		/// After the base fire logic, calls tgn(0) and plays the shot effects. It then applies one
		/// action per string returned by GetSkillRaarityControlMap; strings that match no case are
		/// ignored.
		/// </summary>
		protected override void __nb526b58ea54eb5e51923aaa2 ()
		{
			base.__nb526b58ea54eb5e51923aaa2 ();
			tgn (0);
			PlayShootEffects (player.IsFacingLeft ());

			foreach (string effect in GetSkillRaarityControlMap ()) {
				switch (effect) {
				case "heal":
					player.__n951a5261ad98036aba4de65a (__ne48ad1d01f74999036479911 (), true);
					break;
				case "sacrifice":
					// For example, with apni() 200 and tck 0.1 this passes 20 to uay.
					player.uay (player.apni () * tck.value);
					if (!player.IsProtected ()) {
						player.__na784a056866de4b77e188393 (tcm.value, tcl.value);
					} else {
						player.__na784a056866de4b77e188393 (tcm.value, tcl.value);
					}
					break;
				case "frosty_armor":
					player.AddFrostArmor (tcp.value, tcq.value, GetSlowRatio (), GetSlowDuration ());
					break;
				case "purify":
					player.ubb (tdh.value);
					break;
				case "awe_bomb":
					player.uef (tdl.value, tdm.value);
					break;
				case "light_induce":
					MonoBasicLevel.levelManager.bulletFactory ().agvv (player);
					break;
				}
			}
		}

		/// <summary>
		/// Spawns the shot effect at the model position with the facing flag and animationKey, then
		/// shakes the camera with the two values set in the constructor.
		/// </summary>
		private void PlayShootEffects (bool facingLeft)
		{
			MonoBasicLevel.levelManager.fx ().pl (modelTransform.position, facingLeft, animationKey);
			MonoBasicLevel.levelManager.shake ().ajp (knockBackByThrowTimes, knockBackByDamageTimes);
		}

		/// <summary>
		/// Reapplies the clip configuration and resets gunFirer after the base handling.
		/// </summary>
		public override void __n58f7b0780592032e4d8602a3 (Vector3 orientationVec3, bool isFreeEnergy)
		{
			base.__n58f7b0780592032e4d8602a3 (orientationVec3, isFreeEnergy);
			__n30f3eb204192f8496e6b3b83 ();
			gunFirer.Reset ();
		}

		public override void __na06c8553813cf53188d73c1b ()
		{
			base.__na06c8553813cf53188d73c1b ();
			AnimationFight ();
		}

		/// <summary>
		/// Reduces coolDownTime only while it is positive, whereas Attack keeps subtracting below
		/// zero; then runs the base logic and advances gunFirer.
		/// </summary>
		public override void __n6ab26e5d14ad455b0508f428 ()
		{
			if (coolDownTime.value > 0) {
				coolDownTime.value -= Time.deltaTime;
			}
			base.__n6ab26e5d14ad455b0508f428 ();
			gunFirer.Update ();
		}

		public override int __n2b4c342f5433ebe591a1da77 ()
		{
			// Returns the fixed value 999999.
			return 999999;
		}

		public override void __n12200e3db252eac7e87be072 (float f)
		{
			// The new interval applies from the next shot, because Attack copies baseCoolDownTime
			// into coolDownTime only when a shot fires.
			baseCoolDownTime.value = f;
		}

		public override float __n471c3cec4a5849072570e14a ()
		{
			return baseCoolDownTime.value;
		}
	}
}
