using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaVan
{
	/// <summary>
	/// Throw weapon state: fires grenades, mines, lures or turrets chosen by the weapon type
	/// prefix. It can pay for shots from energy when the magazine is empty, and can pick a random
	/// throw type per shot.
	/// </summary>
	public class PlayerWithThrow : BasePlayerState
	{
		protected const int THROW_ANIMATION_COUNT = 3;

		/// <summary>
		/// Delay in seconds between the shot decision and the spawn; at normal frame times it runs
		/// out on the next frame.
		/// </summary>
		protected const float CHANGE_BULLETS_FIRING_INTERVAL = 0.001f;

		protected bool alertThrowStance;
		protected Counter coolDownCounter;
		protected SafeFloat coolDownTime;
		protected string animationWalkToThrow;
		protected string animationWalkThrowLoop;
		protected string animationWalkThrowStart;
		protected string animationWalkThrowAttack;
		protected string animationWalkThrowEnd;
		protected string animationBackThrowAttack;
		protected string animationBackThrowAttackOut;
		protected string animationBoostAttackOut;
		protected string animationDie;
		protected SafeFloat attackSpeed;
		protected SafeFloat baseCoolDownTime;
		protected SafeFloat loadTime;
		protected SafeInt energyIncreased;
		protected int traceFrameNumber;
		protected int throwSparkFrameNumber;
		protected Vector3 shootOffset;
		protected Vector2 forceMaxRatio;
		protected Vector2 traceForceMaxRatio;
		protected Vector2 traceAngleMaxRatio;
		protected int knockBackByThrowFrames;
		protected int knockBackByDamageFrames;
		protected int throwAttackTimer;
		protected float changingBulletsFiringTimer;

		/// <summary>
		/// Weapon table numbers used when a random extra throw type is chosen. Each needs a valid
		/// entry in every table read in IncreasedStatus and Shoot.
		/// </summary>
		private static List<int> ThrowTypes = new List<int>() { 146, 220, 244, 256, 291, 116 };
		/// <summary>
		/// Null unless additionalWeaponNumbers is above zero; holds one child state per entry in
		/// ThrowTypes, passed to spawned objects as their owner.
		/// </summary>
		private Dictionary<int, PlayerWithThrow> additionalStates;

		public PlayerWithThrow (Animation anim, Transform modelTransform, BasicPlayer player, GameObject shootBornEffect, int star, int levelNo, int weaponNo, int weaponTableNo, int[] weaponEffectMask, int[] traceEffectWeaponTableNumbers) : base(anim, modelTransform, player, star, levelNo, weaponNo, weaponTableNo, weaponEffectMask, traceEffectWeaponTableNumbers)
		{
			animationWalkToThrow = WeaponGeneralLogicV2.SpecificWeaponMotion [weaponTableNo];
			animationWalkThrowLoop = WeaponGeneralLogicV2.SpecificWeaponIdleLoop [weaponTableNo];
			animationWalkThrowStart = WeaponGeneralLogicV2.SpecificWeaponAttackStart [weaponTableNo];
			animationWalkThrowAttack = WeaponGeneralLogicV2.SpecificWeaponAttack [weaponTableNo];
			animationWalkThrowEnd = WeaponGeneralLogicV2.SpecificWeaponEnd [weaponTableNo];
			animationBackThrowAttack = WeaponGeneralLogicV2.SpecificWeaponBackAttack [weaponTableNo];
			animationBackThrowAttackOut = WeaponGeneralLogicV2.SpecificWeaponBackLoopOut [weaponTableNo];
			animationBoostAttackOut = WeaponGeneralLogicV2.SpecificWeaponSkillEnd [weaponTableNo];
			animationDie = "All_Die";
			baseCoolDownTime = new SafeFloat (1f / WeaponGeneralLogicV2.GetCombatRating (weaponTableNo, levelNo));
			attackSpeed = new SafeFloat (WeaponGeneralLogicV2.SpecificBaseSpeed [weaponTableNo]);
			loadTime = new SafeFloat (WeaponGeneralLogicV2.SpecificBaseLoading [weaponTableNo]);
			energyIncreased = new SafeInt ((int)(WeaponGeneralLogicV2.SpecificEnergyCharge [weaponTableNo] * (1f - player.energyRestraint.value)));
			traceFrameNumber = (int)WeaponGeneralLogicDataV2.GetFrameNumbers (weaponTableNo).x;
			throwSparkFrameNumber = (int)WeaponGeneralLogicDataV2.GetFrameNumbers (weaponTableNo).y;
			shootOffset = WeaponGeneralLogicDataV2.GetBulletPosition (weaponTableNo);
			forceMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForceMax (weaponTableNo);
			traceForceMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForce (weaponTableNo);
			traceAngleMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForceUpDown (weaponTableNo);
			knockBackByThrowFrames = WeaponGeneralLogicDataV2.GetKnockBackFramesByThrow (weaponTableNo);
			knockBackByDamageFrames = WeaponGeneralLogicDataV2.GetKnockBackFramesByDamage (weaponTableNo);
			alertThrowStance = false;
			coolDownCounter = new Counter ((int)Mathf.Max (baseMagazineSize.value * (1f + player.extraMagazineSize.value), 1f));
			coolDownTime = new SafeFloat (0f);
			throwAttackTimer = 3;
			changingBulletsFiringTimer = 0.0f;
			SetSpecificWeaponState ();
			// Child states are built only by this constructor. If any ThrowTypes entry itself has
			// additionalWeaponNumbers above zero, construction would recurse for every child.
			if (additionalWeaponNumbers.value > 0f) {
				additionalStates = new Dictionary<int, PlayerWithThrow> ();
				foreach (int id in ThrowTypes) {
					additionalStates.Add (id, new PlayerWithThrow (anim, modelTransform, player, shootBornEffect, star, levelNo, weaponNo, id, WeaponGeneralLogicV2.GetEffectMask (id), traceEffectWeaponTableNumbers));
				}
			}
		}

		public override void SetSpecificWeaponState ()
		{
			animationInstance [animationWalkThrowAttack].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationWalkThrowStart].layer = 1;
			animationInstance [animationWalkThrowStart].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationWalkThrowEnd].layer = 1;
			animationInstance [animationWalkThrowEnd].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationWalkThrowEnd].speed = 1.5f;
			animationInstance [animationBackThrowAttack].layer = 1;
			animationInstance [animationBackThrowAttack].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationBackThrowAttack].speed = 2f;
			animationInstance [animationBackThrowAttackOut].layer = 2;
			animationInstance [animationBackThrowAttackOut].blendMode = AnimationBlendMode.Blend;
			animationInstance [animationBoostAttackOut].layer = 1;
			animationInstance [animationBoostAttackOut].time = 0.1f;
			animationInstance [animationBoostAttackOut].blendMode = AnimationBlendMode.Additive;
			animationInstance [animationDie].wrapMode = WrapMode.ClampForever;
			animationInstance [animationDie].layer = 10;
			animationInstance [animationDie].blendMode = AnimationBlendMode.Blend;

			randomDuration = UnityEngine.Random.value * 7f;
		}

		public override void ShootMiniBullet ()
		{
			base.ShootMiniBullet ();
			if (MonoBasicLevel.levelManager.WeaponLocked ()) {
				return;
			}
			if (MonoBasicLevel.levelManager.DisableFiring () == false) {
				if (!player.isInvincible ()) {
					Attack ();
				}
			}
			AnimationFight ();
		}

		public override int GetMagazineSize ()
		{
			return coolDownCounter.getMaxCounter ();
		}

		public override int GetRemainingAmmunition ()
		{
			return coolDownCounter.getCurCounter ();
		}

		public override void SetCurrentAmmunition (int counter)
		{
			coolDownCounter.setMaxCounter (counter);
		}

		public override void SetCoolDownTime (float time)
		{
			coolDownCounter.setCurCounter (time);
		}

		public override void ControlAmmunition ()
		{
			coolDownCounter.setCurCounter (coolDownCounter.getMaxCounter ());
		}

		protected void AnimationFight ()
		{
			if (animationLocked) {
				return;
			}
			if (weaponStance == THROW_ANIMATION_COUNT) {
				if (!animationInstance.IsPlaying (animationDie)) {
					animationInstance.Stop ();
					animationInstance.Play (animationDie);
					player.GetFaceAnimator ().SetExpression (6);
				}
				return;
			}
			// Same stance logic as the spray weapon but with a single attack clip and no in/out
			// clips.
			if (weaponStance == 1) {
				if (animationInstance.IsPlaying (animationWalkThrowLoop) == false) {
					animationInstance.CrossFadeQueued (animationWalkToThrow, 0, QueueMode.CompleteOthers);
				} else {
					animationInstance.CrossFade (animationWalkToThrow);
				}
			} else if (weaponStance == 2) 
			{
				if (animationInstance.IsPlaying (animationWalkThrowAttack)) {
					animationInstance.Stop (animationWalkThrowAttack);
				}
				if (animationInstance.IsPlaying (animationBackThrowAttackOut)) {
					animationInstance.Stop (animationBackThrowAttackOut);
				}

				animationInstance.CrossFade (animationWalkThrowLoop, 0.0f);
			}

			if (randomDuration >= 0) {
				randomDuration -= Time.deltaTime;
			} else {
				randomDuration = UnityEngine.Random.value * 7f;
				if (UnityEngine.Random.value < 0.5f) {
					player.GetFaceAnimator ().SetExpression (3);
				} else {
					player.GetFaceAnimator ().SetExpression (2);
				}
			}

			if (player.isInRunState ()) {
				animationInstance [animationWalkThrowLoop].speed = 2.5f;
				player.GetFaceAnimator ().SetExpression (5);

			} else {
				animationInstance [animationWalkThrowLoop].speed = 1.3f;
				if (animationInstance.IsPlaying (animationWalkThrowEnd) == true) {
					if (animationInstance [animationWalkThrowEnd].normalizedTime >= 1) {
						animationInstance.Stop (animationWalkThrowEnd);
					}
				}
			}

			if (alertThrowStance) {
				if (weaponStance == 1) {
					// Stops all clips and cuts straight to the throw attack with no fade.
					animationInstance.Stop ();
					animationInstance.CrossFade (animationWalkThrowAttack, 0f);
				} else if (weaponStance == 2) {
					if (animationInstance.IsPlaying (animationWalkThrowStart)) {
						animationInstance [animationWalkThrowStart].time = 0;
					} else {
						animationInstance.Play (animationWalkThrowStart);
					}
				}
			}

			if (player.isRunAttackTapped ()) {
				if (weaponStance == 1) {
					if (!animationInstance.IsPlaying (animationWalkThrowEnd)) {
						animationInstance.Play (animationWalkThrowEnd);
					}
				} else if (weaponStance == 2) {
					if (!animationInstance.IsPlaying (animationBackThrowAttack)) {
						animationInstance.Play (animationBackThrowAttack);
					}
				}
				player.GetFaceAnimator ().SetExpression (5);
			}

			if (isHitReacting) {
				isHitReacting = false;
				if (weaponStance == 1) {
					if (animationInstance.IsPlaying (animationBackThrowAttackOut) == false) {
						animationInstance.Play (animationBackThrowAttackOut);
					}
				} else if (weaponStance == 2) {
					if (animationInstance.IsPlaying (animationBoostAttackOut) == false) {
						animationInstance.Play (animationBoostAttackOut);
					}
				}
			}
		}

		/// <summary>
		/// Fires once per cooldown while the attack input reads 2; an empty magazine can still fire
		/// if energy covers the cost.
		/// </summary>
		private void Attack ()
		{
			if (weaponStance == THROW_ANIMATION_COUNT || !player.IsWeaponAction ()) {
				return;
			}
			coolDownTime.value -= Time.deltaTime;
			alertThrowStance = false;
			IController controller = player.GetController ();
			bool bulletsAvailable;
			// Energy-paid shot check. With attack 200, extraPowerSkillThrowNumbers 0, magazine 4
			// and MaxEnergyIncreasedTime 2, the cost is 200/100/4/2 = 0.25, and the shot is
			// allowed when energy exceeds that.
			if (!isFreeBullet && coolDownCounter.isCounterZero ()) {
				if (player.MaxEnergyIncreasedTime.value > 0f) {
					bulletsAvailable = (1 + player.extraPowerSkillThrowNumbers.value) * player.attack () / 100.0
						/ coolDownCounter.getMaxCounter () / player.MaxEnergyIncreasedTime.value < player.energy ();
				} else {
					// Without a positive energy time no energy-paid shot is possible, which also
					// avoids dividing by zero below.
					bulletsAvailable = false;
				}
			} else {
				bulletsAvailable = true;
			}
			if (controller.GetAttackState (playerIndex + 1) == 2) {
				if (coolDownTime.value <= 0 && !isHitReacting) {
					if (!bulletsAvailable) {
						PlayWeaponAction (2);
						player.weaponCore ().scrollReload ();
						// The forced fire-mode change after three empty pulls only counts when
						// energy-paid shots are disabled.
						if (player.MaxEnergyIncreasedTime.value <= 0) {
							if ((throwAttackTimer = throwAttackTimer - 1) <= 0) {
								player.scrollChangeFire ();
								throwAttackTimer = 3;
							}
						}
					} else {
						coolDownTime.value = baseCoolDownTime.value;
						// The counter is overwritten with the progress value rather than
						// decremented.
						int currentProgress = CalculateThrowProgress (coolDownCounter.getCurCounter (), coolDownCounter.getMaxCounter ());
						if (coolDownCounter.isCounterZero () && !isFreeBullet) {
							// Energy-paid path: the attack value is set to progress times attack
							// over 100, divided by magazine size and energy time, and no
							// ammunition is used.
							player.scrollAttackTo (currentProgress * player.attack () / 100f / coolDownCounter.getMaxCounter () / player.MaxEnergyIncreasedTime.value);
							player.scrollEnergyIncrease (3, 5);
						} else {
							coolDownCounter.setCurCounter (currentProgress);
							PlayReplacementMole ();
						}
						alertThrowStance = true;
						Gun ();
						// The projectile spawns through IncreasedStatus after this short timer,
						// not in this frame.
						changingBulletsFiringTimer = CHANGE_BULLETS_FIRING_INTERVAL;
						PlayWeaponAction (0);
					}
				}
			}

			// Runs even when the attack input is not held, so a shot already decided still spawns
			// after release.
			if (changingBulletsFiringTimer > 0) {
				changingBulletsFiringTimer -= Time.deltaTime;
				if (changingBulletsFiringTimer <= 0) {
					IncreasedStatus ();
				}
			}
		}

		/// <summary>
		/// Spawns the shot. With extra weapons, the current tuning is replaced by a random
		/// ThrowTypes entry's values, and those values stay until the next shot.
		/// </summary>
		protected void IncreasedStatus ()
		{
			int weaponTableNumbers = weaponTableNumber.value;
			float rand = 1.0f;
			if (additionalWeaponNumbers.value > 0f) {
				weaponTableNumbers = CollectionExtension.aopo (ThrowTypes);
				// With random extra throws the damage multiplier becomes additionalWeaponNumbers
				// instead of 1.
				rand = additionalWeaponNumbers.value;
				baseCoolDownTime = new SafeFloat (1f / WeaponGeneralLogicV2.GetCombatRating (weaponTableNumbers, weaponLevel.value));
				attackSpeed = new SafeFloat (WeaponGeneralLogicV2.SpecificBaseSpeed [weaponTableNumbers]);
				loadTime = new SafeFloat (WeaponGeneralLogicV2.SpecificBaseLoading [weaponTableNumbers]);
				energyIncreased = new SafeInt ((int)(WeaponGeneralLogicV2.SpecificEnergyCharge [weaponTableNumbers] * (1f - player.energyRestraint.value)));
				traceFrameNumber = (int)WeaponGeneralLogicDataV2.GetFrameNumbers (weaponTableNumbers).x;
				throwSparkFrameNumber = (int)WeaponGeneralLogicDataV2.GetFrameNumbers (weaponTableNumbers).y;
				shootOffset = WeaponGeneralLogicDataV2.GetBulletPosition (weaponTableNumbers);
				forceMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForceMax (weaponTableNumbers);
				traceForceMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForce (weaponTableNumbers);
				traceAngleMaxRatio = WeaponGeneralLogicDataV2.GetOnHitForceUpDown (weaponTableNumbers);
				knockBackByThrowFrames = WeaponGeneralLogicDataV2.GetKnockBackFramesByThrow (weaponTableNumbers);
				knockBackByDamageFrames = WeaponGeneralLogicDataV2.GetKnockBackFramesByDamage (weaponTableNumbers);
				// Ammunition and baseMagazineSize are replaced here, but the magazine counter
				// keeps its existing maximum.
				ammunition = new SafeInt (WeaponGeneralLogicV2.GetAmmunition (weaponTableNumbers, 
                                                                     weaponLevel.value, weaponEvolveLevel.value));
				baseMagazineSize = new SafeInt (WeaponGeneralLogicV2.GetMagazineSize (weaponTableNumbers, 
				                                                                     weaponLevel.value, weaponEvolveLevel.value));
			}
			Shoot (weaponTableNumbers, rand);
		}

		private void Shoot (int weaponTableNumbers, float rand)
		{
			// The shot offset is copied before mirroring, so the stored offset stays unmirrored.
			Vector3 pos = shootOffset;
			Vector2 force = forceMaxRatio;
			float baseForce = WeaponGeneralLogicV2.SpecificBaseForce [weaponTableNumbers];
			float extraAttackSpeed = (WeaponGeneralLogicV2.SpecificExtraAttackSpeed [weaponTableNumbers] + bonusAttackSpeed.value) * (1f + player.extraAttackSpeedRatio.value);
			float forwardSpeed = WeaponGeneralLogicV2.SpecificForwardSpeed [weaponTableNumbers] * extraAttackSpeed;
			float effectProb = WeaponGeneralLogicV2.SpecificExtraEffectProb [weaponTableNumbers];
			float attackProgressTimes = WeaponGeneralLogicV2.GetAttackProgressTimes (weaponTableNumbers, weaponLevel.value);
			float unForceTimes = WeaponGeneralLogicV2.GetUnForceObjectBySpikeTimes (weaponTableNumbers, weaponLevel.value);
			float forceTimes = WeaponGeneralLogicV2.GetForceObjectBySpikeTimes (weaponTableNumbers, weaponLevel.value);
			float recoH = WeaponGeneralLogicV2.SpecificRecoh [weaponTableNumbers];
			float randomFireStepDeg = WeaponGeneralLogicV2.SpecificRandomFireStepDeg [weaponTableNumbers];
			float ballRound = WeaponGeneralLogicV2.SpecificBallRound [weaponTableNumbers];
			// In stance 2 both force components rise by a quarter of the player's extra angle: an
			// extra angle of 8 adds 2 to each.
			if (weaponStance == 2) {
				force.x = force.x + player.extraAngle () * 0.25f;
				force.y = force.y + player.extraAngle () * 0.25f;
			}
			if (player.IsFacingLeft ()) {
				pos.x = -pos.x;
			}
			// Damage is the ammunition value times the final attack ratio times the multiplier: 40
			// ammunition, ratio 1.5 and multiplier 1 give 60.
			float Damage = ammunition.value * player.finalAttackRatio (playerIndex + 1) * rand;
			PlayerWithThrow state = this;
			// Spawned objects get the matching child state as their owner when a random type was
			// picked; otherwise they get this state.
			if (weaponTableNumber.value != weaponTableNumbers) {
				if (additionalWeaponNumbers.value > 0f && additionalStates.ContainsKey (weaponTableNumbers)) {
					state = additionalStates [weaponTableNumbers];
				}
			}
			// Only the first four characters of the weapon type pick the spawn kind, so every type
			// string must be at least four characters long and begin with one of these prefixes.
			switch (WeaponGeneralLogicV2.SpecificWeaponType [weaponTableNumbers].Substring (0, 4)) {
			case "indu":
				MonoBasicLevel.levelManager.bulletFactory ().BirthInductionObject ((player.GetPosition () + pos), 
				                                                                         player.IsFacingLeft (), force, 
				                                                                         traceForceMaxRatio, traceAngleMaxRatio, 
				                                                                         knockBackByThrowFrames, knockBackByDamageFrames, 
				                                                                         player, player.GetPlayerSpikeSpeed (), 
				                                                                         (int)attackProgressTimes, unForceTimes, forceTimes, 
				                                                                         (int)recoH, randomFireStepDeg, 
				                                                                         weaponTableNumbers, state);
				break;
			case "bomb":
				MonoBasicLevel.levelManager.bulletFactory ().BirthGrenadeBomb ((player.GetPosition () + pos), 
				                                                                         player.IsFacingLeft (), force, 
				                                                                         traceForceMaxRatio, traceAngleMaxRatio, 
				                                                                         knockBackByThrowFrames, knockBackByDamageFrames, 
				                                                                         player, player.GetPlayerSpikeSpeed (), 
				                                                                         Damage, attackSpeed.value, 
				                                                                         baseForce + player.extraForce.value, 
				                                                                         extraAttackSpeed, forwardSpeed, effectProb, 
				                                                                         weaponTableNumbers, state);
				break;
			case "trap":

				// Only these two exact stalker types spawn the player-tracking mine; all other
				// trap types spawn a plain mine.
				if (WeaponGeneralLogicV2.SpecificWeaponType[weaponTableNumbers] == "trap_stalker_5" || 
				    WeaponGeneralLogicV2.SpecificWeaponType[weaponTableNumbers] == "trap_stalker_6"){
					MonoBasicLevel.levelManager.bulletFactory ().BirthMinePlayer ((player.GetPosition () + pos), 
					                                                                       player.IsFacingLeft (), force, 
					                                                                       traceForceMaxRatio, traceAngleMaxRatio, 
					                                                                       knockBackByThrowFrames, knockBackByDamageFrames, 
					                                                                       player, player.GetPlayerSpikeSpeed (), 
					                                                                       Damage, attackSpeed.value, 
					                                                                       baseForce + player.extraForce.value, 
					                                                                       extraAttackSpeed, forwardSpeed, effectProb, 
					                                                                       (int)recoH, weaponTableNumbers, unForceTimes, state);
				} else {
					MonoBasicLevel.levelManager.bulletFactory ().BirthMine ((player.GetPosition () + pos), 
					                                                                       player.IsFacingLeft (), force, 
					                                                                       traceForceMaxRatio, traceAngleMaxRatio, 
					                                                                       knockBackByThrowFrames, knockBackByDamageFrames, 
					                                                                       player, player.GetPlayerSpikeSpeed (), 
					                                                                       Damage, attackSpeed.value, 
					                                                                       baseForce + player.extraForce.value, 
					                                                                       extraAttackSpeed, forwardSpeed, effectProb, 
					                                                                       (int)recoH, weaponTableNumbers, unForceTimes, state);
				}
				break;
			case "plac":
				// Turret types add the player's hot collection value to recoH before it is
				// truncated to an int.
				recoH += player.maxHotCollection.value;
				if (WeaponGeneralLogicV2.SpecificWeaponType [weaponTableNumbers].StartsWith ("place_rpg_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryAutoGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerSpikeSpeed (), 
					                                                                                                      unForceTimes, 
					                                                                                                      (int)recoH, 
					                                                                                                      ballRound, 
					                                                                                                      Damage, 
					                                                                                                      baseCoolDownTime.value, 
					                                                                                                      attackSpeed.value, 
					                                                                                                      baseForce, 
					                                                                                                      extraAttackSpeed, 
					                                                                                                      forwardSpeed, 
					                                                                                                      effectProb, 
					                                                                                                      weaponTableNumbers, 
					                                                                                                      state);
				} else if (WeaponGeneralLogicV2.SpecificWeaponType [weaponTableNumbers].StartsWith ("place_autogun_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryAdjustAutoGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerSpikeSpeed (), 
					                                                                                                      unForceTimes, 
					                                                                                                      (int)recoH, 
					                                                                                                      Damage, 
					                                                                                                      baseCoolDownTime.value, 
					                                                                                                      attackSpeed.value, 
					                                                                                                      loadTime.value, 
					                                                                                                      energyIncreased.value, 
					                                                                                                      weaponTableNumbers, state);
				} else if (WeaponGeneralLogicV2.SpecificWeaponType [weaponTableNumbers].StartsWith ("place_field_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryHighSpeedMageGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerSpikeSpeed (), 
					                                                                                                      unForceTimes, 
					                                                                                                      Damage, 
					                                                                                                      effectProb, 
					                                                                                                      baseForce, 
					                                                                                                      forwardSpeed, 
					                                                                                                      extraAttackSpeed, 
					                                                                                                      attackSpeed.value, 
					                                                                                                      (int)recoH, 
					                                                                                                      weaponTableNumbers, 
					                                                                                                      state);
				} else {
					// A place type matching none of the three battery prefixes throws instead of
					// firing.
					throw new MoleExceptions.InvalidStateException ();
				}
				break;
			default:
				// An unknown type prefix throws rather than silently skipping the shot.
				throw new MoleExceptions.InvalidStateException ();
			}
		}

		public override void Initialize (Vector3 orientationVec3, bool isFreeEnergy)
		{
			base.Initialize (orientationVec3, isFreeEnergy);
			// Cooldown is cleared on initialize so the first shot is not delayed by a previous
			// session.
			coolDownTime.value = 0;
			SetSpecificWeaponState ();
		}

		public override void AnimationStill ()
		{
			base.AnimationStill ();
			AnimationFight ();
		}

		public override void SetBaseWeaponLoad (float f)
		{
			baseCoolDownTime.value = f;
		}

		public override float GetBaseWeaponLoad ()
		{
			return baseCoolDownTime.value;
		}
	}
}
