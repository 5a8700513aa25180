/*
 * Runs a throw-type weapon state that launches grenades, mines, induction objects or placed guns
 * through the bullet factory. Attack checks ammunition, pays for or spends the shot, and starts a
 * 0.001-second timer; when the timer expires, IncreasedStatus picks the weapon table number and
 * Shoot spawns the object. When tfc is above zero, IncreasedStatus picks randomly from ThrowTypes
 * and overwrites the state's weapon fields with that entry's values. Shoot then passes the
 * matching child state from additionalStates to the factory as owner. AnimationFight mirrors the
 * spray state's clip handling with fewer clips, and the counter overrides expose coolDownCounter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaVan
{
	public class PlayerWithThrow : BasePlayerState
	{
		/// <summary>
		/// Compared with weaponStance in both AnimationFight and Attack; in stance 3 the die clip
		/// plays and no throw is attempted.
		/// </summary>
		protected const int THROW_ANIMATION_COUNT = 3;

		/// <summary>
		/// With a frame time near 0.0167 seconds this interval is used up in the same Attack call
		/// that sets it, so the throw spawns that call. When deltaTime is 0 the timer waits for a
		/// later call.
		/// </summary>
		protected const float CHANGE_BULLETS_FIRING_INTERVAL = 0.001f;

		/// <summary>
		/// Set true only in Attack after a throw, and cleared at the top of each update and each
		/// Attack, so AnimationFight reacts only in the call where the throw happened.
		/// </summary>
		protected bool alertThrowStance;
		protected Counter coolDownCounter;
		/// <summary>
		/// Seconds before the next throw. In this class it changes only in Attack, by subtracting
		/// deltaTime, and in the shot and reset paths.
		/// </summary>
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
		/// <summary>
		/// These two frame counts, with the vectors above, are passed unchanged to every factory
		/// call in Shoot.
		/// </summary>
		protected int knockBackByThrowFrames;
		protected int knockBackByDamageFrames;
		/// <summary>
		/// Counts failed throws down from 3, but only while player.tlz is zero or below; the third
		/// such failure calls player.ubc.
		/// </summary>
		protected int throwAttackTimer;
		/// <summary>
		/// Positive only between a successful throw and the IncreasedStatus call it triggers.
		/// </summary>
		protected float changingBulletsFiringTimer;

		/// <summary>
		/// Six weapon table numbers. They are used both as the keys for child states and as the
		/// pool from which IncreasedStatus picks at random.
		/// </summary>
		private static List<int> ThrowTypes = new List<int>() { 146, 220, 244, 256, 291, 116 };
		/// <summary>
		/// Null unless tfc (the seven_trial value) is above zero; holds one child state per entry in
		/// ThrowTypes, passed to spawned objects as their owner.
		/// </summary>
		private Dictionary<int, PlayerWithThrow> additionalStates;

		public PlayerWithThrow (Animation anim, Transform modelTransform, BasicPlayer player, GameObject shootBornEffect, int star, int levelNo, int weaponNo, int weaponTableNo, int[] weaponEffectMask, int[] traceEffectWeaponTableNumbers) : base(anim, modelTransform, player, star, levelNo, weaponNo, weaponTableNo, weaponEffectMask, traceEffectWeaponTableNumbers)
		{
			animationWalkToThrow = WeaponGeneralLogicV2.aaqy [weaponTableNo];
			animationWalkThrowLoop = WeaponGeneralLogicV2.aaqz [weaponTableNo];
			animationWalkThrowStart = WeaponGeneralLogicV2.aara [weaponTableNo];
			animationWalkThrowAttack = WeaponGeneralLogicV2.aarb [weaponTableNo];
			animationWalkThrowEnd = WeaponGeneralLogicV2.aarg [weaponTableNo];
			animationBackThrowAttack = WeaponGeneralLogicV2.aari [weaponTableNo];
			animationBackThrowAttackOut = WeaponGeneralLogicV2.aaqx [weaponTableNo];
			animationBoostAttackOut = WeaponGeneralLogicV2.aark [weaponTableNo];
			animationDie = "All_Die";
			// The throw interval is the reciprocal of the table rate; for example, a rate of 2
			// gives 0.5 seconds.
			baseCoolDownTime = new SafeFloat (1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2 (weaponTableNo, levelNo));
			attackSpeed = new SafeFloat (WeaponGeneralLogicV2.aapr [weaponTableNo]);
			loadTime = new SafeFloat (WeaponGeneralLogicV2.aaps [weaponTableNo]);
			// Scaled by (1 - player.tns) and truncated; for example, 10 with tns 0.3 gives 7.
			energyIncreased = new SafeInt ((int)(WeaponGeneralLogicV2.aapt [weaponTableNo] * (1f - player.tns.value)));
			// The x and y of one vector become two truncated frame numbers.
			traceFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNo).x;
			throwSparkFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNo).y;
			shootOffset = WeaponGeneralLogicDataV2.getSkillInitAngle (weaponTableNo);
			forceMaxRatio = WeaponGeneralLogicDataV2.getSkillCrosshairSensitivity (weaponTableNo);
			traceForceMaxRatio = WeaponGeneralLogicDataV2.getSkillCrosshairInitDistance (weaponTableNo);
			traceAngleMaxRatio = WeaponGeneralLogicDataV2.getSkillGunpointOffset (weaponTableNo);
			knockBackByThrowFrames = WeaponGeneralLogicDataV2.getSkillTotalAmmo (weaponTableNo);
			knockBackByDamageFrames = WeaponGeneralLogicDataV2.getSkillBulletPerBullet (weaponTableNo);
			alertThrowStance = false;
			// For example, a baseMagazineSize of 10 with tjp 0.5 gives a maximum of 15; any
			// product below 1 is raised to 1.
			coolDownCounter = new Counter ((int)Mathf.Max (baseMagazineSize.value * (1f + player.tjp.value), 1f));
			coolDownTime = new SafeFloat (0f);
			throwAttackTimer = 3;
			changingBulletsFiringTimer = 0.0f;
			// Configures the clips before any child states are built.
			__n30f3eb204192f8496e6b3b83 ();
			// Child states are built only by this constructor. If any ThrowTypes entry itself has
			// tfc above zero, construction would recurse for every child.
			if (tfc.value > 0f) {
				additionalStates = new Dictionary<int, PlayerWithThrow> ();
				foreach (int id in ThrowTypes) {
					// Each child is built with its ThrowTypes id as weapon table number. The six
					// ids are distinct, so Dictionary.Add does not throw on a duplicate key.
					additionalStates.Add (id, new PlayerWithThrow (anim, modelTransform, player, shootBornEffect, star, levelNo, weaponNo, id, WeaponGeneralLogicV2.GetAmmoLoadTypeID (id), traceEffectWeaponTableNumbers));
				}
			}
		}

		/// <summary>
		/// Start, end, back-attack and boost-out clips are additive on layer 1, so they add on top
		/// of the loop. The back-attack-out clip blends on layer 2. The die clip sits on layer 10
		/// and holds its last frame through ClampForever.
		/// </summary>
		public override void __n30f3eb204192f8496e6b3b83 ()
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

		/// <summary>
		/// Same order as the spray state, without a gunFirer: base update, an early return when
		/// arpa() is true, the attack unless arnc() or appo() blocks it, then animation.
		/// </summary>
		public override void __nc555eab45d08845ae9f10d45 ()
		{
			base.__nc555eab45d08845ae9f10d45 ();
			if (MonoBasicLevel.levelManager.arpa ()) {
				return;
			}
			alertThrowStance = false;
			if (MonoBasicLevel.levelManager.arnc () == false) {
				if (!player.appo ()) {
					Attack ();
				}
			}
			AnimationFight ();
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

		public override void __n7d2862621c8bd4880d60e30b ()
		{
			// Sets the current count back to the maximum.
			coolDownCounter.setCurCounter (coolDownCounter.getMaxCounter ());
		}

		/// <summary>
		/// Returns at once while animationLocked is set; stance 3 starts the die clip once and
		/// skips everything else.
		/// </summary>
		protected void AnimationFight ()
		{
			if (animationLocked) {
				return;
			}
			if (weaponStance == THROW_ANIMATION_COUNT) {
				if (!animationInstance.IsPlaying (animationDie)) {
					animationInstance.Stop ();
					animationInstance.Play (animationDie);
					player.apoc ().kji (6);
				}
				return;
			}
			// In stance 1 the clip is queued after the playing clips if the loop is not running,
			// and crossfades at once if it is.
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

			// The idle timer counts down; when it goes negative it is re-rolled to 0–7 seconds and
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

			// apoq() selects loop speed 2.5 with kji(5); otherwise the speed is 1.3, and the end
			// clip is stopped once it has played through.
			if (player.apoq ()) {
				animationInstance [animationWalkThrowLoop].speed = 2.5f;
				player.apoc ().kji (5);

			} else {
				animationInstance [animationWalkThrowLoop].speed = 1.3f;
				if (animationInstance.IsPlaying (animationWalkThrowEnd) == true) {
					if (animationInstance [animationWalkThrowEnd].normalizedTime >= 1) {
						animationInstance.Stop (animationWalkThrowEnd);
					}
				}
			}

			// Unlike the spray state, stance 1 snaps straight to the single attack clip with no
			// queued follow-ups; stance 2 restarts the start clip from 0 on each throw.
			if (alertThrowStance) {
				if (weaponStance == 1) {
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

			// Starts the end clip or back-attack clip for the stance only if it is not already
			// playing, then calls kji(5).
			if (player.apou ()) {
				if (weaponStance == 1) {
					if (!animationInstance.IsPlaying (animationWalkThrowEnd)) {
						animationInstance.Play (animationWalkThrowEnd);
					}
				} else if (weaponStance == 2) {
					if (!animationInstance.IsPlaying (animationBackThrowAttack)) {
						animationInstance.Play (animationBackThrowAttack);
					}
				}
				player.apoc ().kji (5);
			}

			// Clearing the flag here limits each hit reaction to one play.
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
		/// Returns early in stance 3 or when uat() is false; then neither the cooldown nor the
		/// pending throw timer advances in that call.
		/// </summary>
		private void Attack ()
		{
			if (weaponStance == THROW_ANIMATION_COUNT || !player.uat ()) {
				return;
			}
			coolDownTime.value -= Time.deltaTime;
			alertThrowStance = false;
			IController controller = player.apnz ();
			// When the counter still has rounds, or the shot is free, a throw is available.
			// Otherwise availability depends on tlz. For example, with trj 0.5, apni() 200, a
			// maximum of 10 and tlz 2, the cost is 1.5 * 200 / 100 / 10 / 2 = 0.15, and the throw
			// is available if apnn() exceeds 0.15. A tlz of zero or below leaves it unavailable.
			bool bulletsAvailable;
			if (!isFreeBullet && coolDownCounter.isCounterZero ()) {
				if (player.tlz.value > 0f) {
					bulletsAvailable = (1 + player.trj.value) * player.apni () / 100.0
						/ coolDownCounter.getMaxCounter () / player.tlz.value < player.apnn ();
				} else {
					bulletsAvailable = false;
				}
			} else {
				bulletsAvailable = true;
			}
			// The controller is asked with the 1-based index playerIndex + 1, and only a result of
			// 2 leads on to a throw.
			if (controller.__nbd4fc42a21f1f860a1030e6e (playerIndex + 1) == 2) {
				if (coolDownTime.value <= 0 && !isHitReacting) {
					// The failure path calls tgn(2) and ugu(), and does not reset coolDownTime, so
					// every call in which the controller returns 2 repeats it.
					if (!bulletsAvailable) {
						tgn (2);
						player.apny ().ugu ();
						if (player.tlz.value <= 0) {
							// Decrements and tests in one expression: 3 becomes 2, then 1, then 0
							// on the third failure, which triggers ubc and a reset to 3.
							if ((throwAttackTimer = throwAttackTimer - 1) <= 0) {
								player.ubc ();
								throwAttackTimer = 3;
							}
						}
					} else {
						coolDownTime.value = baseCoolDownTime.value;
						// Progress is computed from the current and maximum counts by tgo; the
						// result is used as the payment factor or as the value passed to
						// setCurCounter.
						int currentProgress = tgo (coolDownCounter.getCurCounter (), coolDownCounter.getMaxCounter ());
						// Reaching this branch with an empty counter and no free shot means
						// bulletsAvailable was true, which needs tlz above zero, so the division
						// by tlz is on a positive value. For example, progress 1, apni() 200, a
						// maximum of 10 and tlz 2 pass 0.1 to uay, and the counter is left
						// unchanged.
						if (coolDownCounter.isCounterZero () && !isFreeBullet) {
							player.uay (currentProgress * player.apni () / 100f / coolDownCounter.getMaxCounter () / player.tlz.value);
							player.uca (3, 5);
						} else {
							coolDownCounter.setCurCounter (currentProgress);
							apnd ();
						}
						// Arms the animation flag, runs the fire override, and starts the short
						// timer that leads to IncreasedStatus.
						alertThrowStance = true;
						__nb526b58ea54eb5e51923aaa2 ();
						changingBulletsFiringTimer = CHANGE_BULLETS_FIRING_INTERVAL;
						tgn (0);
					}
				}
			}

			// Runs in every call that passes the early return, even without input, so a timer left
			// pending ticks down and fires on a later call.
			if (changingBulletsFiringTimer > 0) {
				changingBulletsFiringTimer -= Time.deltaTime;
				if (changingBulletsFiringTimer <= 0) {
					IncreasedStatus ();
				}
			}
		}

		/// <summary>
		/// By default it shoots the state's own weapon table number with a damage multiplier of 1.
		/// When tfc is above zero it picks a ThrowTypes entry through aopo and reloads the weapon
		/// fields from it.
		/// </summary>
		protected void IncreasedStatus ()
		{
			int weaponTableNumbers = weaponTableNumber.value;
			float rand = 1.0f;
			if (tfc.value > 0f) {
				weaponTableNumbers = CollectionExtension.aopo (ThrowTypes);
				// With random extra throws the damage multiplier becomes tfc
				// instead of 1.
				rand = tfc.value;
				// These assignments replace the state's own fields, so later cooldowns, forces and
				// damage use the picked entry's values until the next pick. ammunition and
				// baseMagazineSize also take weaponLevel and weaponEvolveLevel into account.
				baseCoolDownTime = new SafeFloat (1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2 (weaponTableNumbers, weaponLevel.value));
				attackSpeed = new SafeFloat (WeaponGeneralLogicV2.aapr [weaponTableNumbers]);
				loadTime = new SafeFloat (WeaponGeneralLogicV2.aaps [weaponTableNumbers]);
				energyIncreased = new SafeInt ((int)(WeaponGeneralLogicV2.aapt [weaponTableNumbers] * (1f - player.tns.value)));
				traceFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNumbers).x;
				throwSparkFrameNumber = (int)WeaponGeneralLogicDataV2.getSkillShootOffset (weaponTableNumbers).y;
				shootOffset = WeaponGeneralLogicDataV2.getSkillInitAngle (weaponTableNumbers);
				forceMaxRatio = WeaponGeneralLogicDataV2.getSkillCrosshairSensitivity (weaponTableNumbers);
				traceForceMaxRatio = WeaponGeneralLogicDataV2.getSkillCrosshairInitDistance (weaponTableNumbers);
				traceAngleMaxRatio = WeaponGeneralLogicDataV2.getSkillGunpointOffset (weaponTableNumbers);
				knockBackByThrowFrames = WeaponGeneralLogicDataV2.getSkillTotalAmmo (weaponTableNumbers);
				knockBackByDamageFrames = WeaponGeneralLogicDataV2.getSkillBulletPerBullet (weaponTableNumbers);
				ammunition = new SafeInt (WeaponGeneralLogicV2.aarw (weaponTableNumbers, 
                                                                     weaponLevel.value, weaponEvolveLevel.value));
				baseMagazineSize = new SafeInt (WeaponGeneralLogicV2.aarx (weaponTableNumbers, 
				                                                                     weaponLevel.value, weaponEvolveLevel.value));
			}
			Shoot (weaponTableNumbers, rand);
		}

		/// <summary>
		/// Gathers launch values for the given weapon table number and calls the factory method
		/// chosen by the name prefix. pos and force are struct copies of the fields, so the stance
		/// and facing adjustments never change the stored vectors.
		/// </summary>
		private void Shoot (int weaponTableNumbers, float rand)
		{
			Vector3 pos = shootOffset;
			Vector2 force = forceMaxRatio;
			// This local force value is added to player.extraForce for bombs and traps, but passed
			// without it to placed guns.
			float baseForce = WeaponGeneralLogicV2.aapx [weaponTableNumbers];
			// For example, aapu 2, syq 0.5 and tlv 0.2 give (2 + 0.5) * 1.2 = 3.0; forwardSpeed is
			// then aaqf times 3.0.
			float extraAttackSpeed = (WeaponGeneralLogicV2.aapu [weaponTableNumbers] + syq.value) * (1f + player.tlv.value);
			float forwardSpeed = WeaponGeneralLogicV2.aaqf [weaponTableNumbers] * extraAttackSpeed;
			float effectProb = WeaponGeneralLogicV2.aaqg [weaponTableNumbers];
			float attackProgressTimes = WeaponGeneralLogicV2.GetWeaponAmmoMaxV2 (weaponTableNumbers, weaponLevel.value);
			float unForceTimes = WeaponGeneralLogicV2.GetWeaponOriginAmmoTakenTypeCount (weaponTableNumbers, weaponLevel.value);
			float forceTimes = WeaponGeneralLogicV2.GetForceObjectBySpikeTimes (weaponTableNumbers, weaponLevel.value);
			float recoH = WeaponGeneralLogicV2.aapv [weaponTableNumbers];
			float randomFireStepDeg = WeaponGeneralLogicV2.aaqe [weaponTableNumbers];
			float ballRound = WeaponGeneralLogicV2.aapy [weaponTableNumbers];
			// In stance 2 both force components grow by a quarter of apow(); for example, apow() 4
			// adds 1 to each.
			if (weaponStance == 2) {
				force.x = force.x + player.apow () * 0.25f;
				force.y = force.y + player.apow () * 0.25f;
			}
			// Mirrors the horizontal offset so the object spawns on the side the player faces.
			if (player.IsFacingLeft ()) {
				pos.x = -pos.x;
			}
			// For example, ammunition 100, appy() 1.2 and rand 2 give a damage of 240.
			float Damage = ammunition.value * player.appy (playerIndex + 1) * rand;
			PlayerWithThrow state = this;
			// A child state replaces this one only when a different table number was picked.
			// Testing tfc first relies on short-circuit evaluation, because additionalStates stays
			// null when tfc is not above zero.
			if (weaponTableNumber.value != weaponTableNumbers) {
				if (tfc.value > 0f && additionalStates.ContainsKey (weaponTableNumbers)) {
					state = additionalStates [weaponTableNumbers];
				}
			}
			// Chooses the spawner by the first four characters of the aapf name. Substring throws
			// if the name is shorter than four characters, and a prefix with no case throws
			// InvalidStateException.
			switch (WeaponGeneralLogicV2.aapf [weaponTableNumbers].Substring (0, 4)) {
			// Induction objects receive integer progress times and the two force counts but no
			// damage, speeds or probability.
			case "indu":
				MonoBasicLevel.levelManager.bulletFactory ().BirthInductionObject ((player.GetPosition () + pos), 
				                                                                         player.IsFacingLeft (), force, 
				                                                                         traceForceMaxRatio, traceAngleMaxRatio, 
				                                                                         knockBackByThrowFrames, knockBackByDamageFrames, 
				                                                                         player, player.GetPlayerID (), 
				                                                                         (int)attackProgressTimes, unForceTimes, forceTimes, 
				                                                                         (int)recoH, randomFireStepDeg, 
				                                                                         weaponTableNumbers, state);
				break;
			case "bomb":
				MonoBasicLevel.levelManager.bulletFactory ().BirthGrenadeBomb ((player.GetPosition () + pos), 
				                                                                         player.IsFacingLeft (), force, 
				                                                                         traceForceMaxRatio, traceAngleMaxRatio, 
				                                                                         knockBackByThrowFrames, knockBackByDamageFrames, 
				                                                                         player, player.GetPlayerID (), 
				                                                                         Damage, attackSpeed.value, 
				                                                                         baseForce + player.extraForce.value, 
				                                                                         extraAttackSpeed, forwardSpeed, effectProb, 
				                                                                         weaponTableNumbers, state);
				break;
			case "trap":

				// Only these two exact names use BirthMinePlayer; every other trap name goes to
				// BirthMine with the same arguments.
				if (WeaponGeneralLogicV2.aapf [weaponTableNumbers] == "trap_stalker_5" || 
				    WeaponGeneralLogicV2.aapf [weaponTableNumbers] == "trap_stalker_6"){
					MonoBasicLevel.levelManager.bulletFactory ().BirthMinePlayer ((player.GetPosition () + pos), 
					                                                                       player.IsFacingLeft (), force, 
					                                                                       traceForceMaxRatio, traceAngleMaxRatio, 
					                                                                       knockBackByThrowFrames, knockBackByDamageFrames, 
					                                                                       player, player.GetPlayerID (), 
					                                                                       Damage, attackSpeed.value, 
					                                                                       baseForce + player.extraForce.value, 
					                                                                       extraAttackSpeed, forwardSpeed, effectProb, 
					                                                                       (int)recoH, weaponTableNumbers, unForceTimes, state);
				} else {
					MonoBasicLevel.levelManager.bulletFactory ().BirthMine ((player.GetPosition () + pos), 
					                                                                       player.IsFacingLeft (), force, 
					                                                                       traceForceMaxRatio, traceAngleMaxRatio, 
					                                                                       knockBackByThrowFrames, knockBackByDamageFrames, 
					                                                                       player, player.GetPlayerID (), 
					                                                                       Damage, attackSpeed.value, 
					                                                                       baseForce + player.extraForce.value, 
					                                                                       extraAttackSpeed, forwardSpeed, effectProb, 
					                                                                       (int)recoH, weaponTableNumbers, unForceTimes, state);
				}
				break;
			case "plac":
				// Adds player.tpm before the int cast in the placed-gun calls; for example, 3.0 +
				// 1.5 = 4.5 is passed as 4.
				recoH += player.tpm.value;
				// Each placed-gun kind is matched by a name prefix and takes a different argument
				// set; a plac name matching none of the three prefixes throws.
				if (WeaponGeneralLogicV2.aapf [weaponTableNumbers].StartsWith ("place_rpg_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryAutoGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerID (), 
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
				} else if (WeaponGeneralLogicV2.aapf [weaponTableNumbers].StartsWith ("place_autogun_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryAdjustAutoGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerID (), 
					                                                                                                      unForceTimes, 
					                                                                                                      (int)recoH, 
					                                                                                                      Damage, 
					                                                                                                      baseCoolDownTime.value, 
					                                                                                                      attackSpeed.value, 
					                                                                                                      loadTime.value, 
					                                                                                                      energyIncreased.value, 
					                                                                                                      weaponTableNumbers, state);
				} else if (WeaponGeneralLogicV2.aapf [weaponTableNumbers].StartsWith ("place_field_battery")) {
					MonoBasicLevel.levelManager.bulletFactory ().BirthBatteryHighSpeedMageGun_2015 (
					                                                                                                 (player.GetPosition () + pos), 
					                                                                                                      player.IsFacingLeft (), 
					                                                                                                      force, 
					                                                                                                      traceForceMaxRatio, 
					                                                                                                      traceAngleMaxRatio, 
					                                                                                                      knockBackByThrowFrames, 
					                                                                                                      knockBackByDamageFrames, 
					                                                                                                      player, 
					                                                                                                      player.GetPlayerID (), 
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
					throw new MoleExceptions.InvalidStateException ();
				}
				break;
			default:
				throw new MoleExceptions.InvalidStateException ();
			}
		}

		/// <summary>
		/// Besides the base handling, zeroes coolDownTime so the next trigger can throw at once,
		/// then reapplies the clip configuration.
		/// </summary>
		public override void __n58f7b0780592032e4d8602a3 (Vector3 orientationVec3, bool isFreeEnergy)
		{
			base.__n58f7b0780592032e4d8602a3 (orientationVec3, isFreeEnergy);
			coolDownTime.value = 0;
			__n30f3eb204192f8496e6b3b83 ();
		}

		public override void __na06c8553813cf53188d73c1b ()
		{
			base.__na06c8553813cf53188d73c1b ();
			AnimationFight ();
		}

		public override void __n12200e3db252eac7e87be072 (float f)
		{
			// Takes effect from the next throw, since Attack copies baseCoolDownTime into
			// coolDownTime only then; IncreasedStatus may later overwrite it when tfc is above
			// zero.
			baseCoolDownTime.value = f;
		}

		public override float __n471c3cec4a5849072570e14a ()
		{
			return baseCoolDownTime.value;
		}
	}
}
