/*
 * Drives a wheeled ground enemy that rolls toward the player and makes short high-speed dashes.
 * The constructor sets stats, partly from NPC_150_Data for the current level, and calls Init. It
 * then runs ResetState and starts a looping engine sound. The per-frame overrides share
 * _visualMode. UpdateVisualMode moves it from waiting (0) to an entry run (2), cruising (1) and a
 * dash (4, AttackBlock) and back, and it plays out mode 3 as the dying phase. UpdateAnimator
 * mirrors that mode into the Animator's "State" integer and hit flags and spins the wheel bones.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class NPC_150 : BaseNPCG
	{
		protected const int FirstBlock = 2;

		protected const int SecondBlock = 4;

		/// <summary>
		/// The value 4 is used three ways: as the dash _visualMode, as the Animator "State" sent
		/// when a dash starts, and as the index into _attackStateSpeedArr that gives the dash
		/// length of 1.167 seconds.
		/// </summary>
		protected const int AttackBlock = 4;

		protected const int DieBlock = 5;

		protected const float AccelerateTime = 5f;

		/// <summary>
		/// Set as the Animator speed at the start of every UpdateAnimator call, so a per-clip speed
		/// lasts only until the next call.
		/// </summary>
		protected const float FirstBlockScale = 1f;

		protected const float SecondBlockScale = 1.2f;

		protected int _npcTypeFlag;

		/// <summary>
		/// Countdown in seconds, reseeded to a random value in [0, 5). It only ticks while the
		/// Animator is in the run, start or accelerate clip, and each time it goes below zero the
		/// brain state gets kji(2).
		/// </summary>
		protected float _attackTimer;

		/// <summary>
		/// Taken once in the constructor: true when spawned to the right of the player. Only mode 0
		/// reads it, to set the initial mirroring.
		/// </summary>
		protected bool _faceLeft;

		/// <summary>
		/// Per-second rotation added to both wheel bones; _attackSpeedScale replaces it while the
		/// accelerate clip plays.
		/// </summary>
		protected float _normalSpeedScale = 400f;

		protected float _attackSpeedScale = 1200f;

		/// <summary>
		/// Throttles the close-range radar check in UpdateRadar to at most once per second.
		/// </summary>
		protected float _raceAccelerateTimer;

		/// <summary>
		/// Cooldown between dash rolls in mode 1. It is set to 1.2 seconds on every roll, whether
		/// or not the 70% roll picks a dash.
		/// </summary>
		protected float _raceAccelerateTimer_Cd;

		protected string _stateStartStringHashName;

		protected string _stateAcceStringHashName;

		/// <summary>
		/// ResetState must come after the _attackStateSpeedArr assignment because it reads index 0.
		/// </summary>
		public NPC_150(GameObject npcVisualObject, int spawnFlag, int groupId, bool canDrop, int featureBits, List<int> globalFeatureBits, List<int> globalFeatureValues, List<int> runEvents, List<int> dieEvents, List<int> onceBornEvents, bool dieOnScreenFar, bool dieOutsideLevel, int dieDelayFrames)
		{
			int levelId = MonoBasicLevel.levelManager.GetLevelId();
			this._npcTypeFlag = 805309952;
			this._HPPointMax = 60;
			this._attackAtkValue = NPC_150_Data.GetAttackAtkValue(levelId);
			this._bodyAtkValue = 100;
			this._runTorque = 500f;
			this._runMaxSpeed = 500f;
			this._trackingMaxSpeed = 120f;
			this._trackingMaxSpeedScale = 1f;
			this._gravity = 866f;
			this._onHitImpactEnergyLoseSpeed = NPC_150_Data.GetOnHitImpactEnergyLoseSpeed(levelId);
			this._onHitFixedCounterSpeedFactor = NPC_150_Data.GetOnHitFixedCounterSpeedFactor(levelId);
			Init(npcVisualObject, 805309952, spawnFlag, groupId, featureBits, globalFeatureBits, globalFeatureValues, runEvents, dieEvents, onceBornEvents, dieOnScreenFar, dieOutsideLevel, dieDelayFrames);
			this.bodyWidth = NPC_150_Data.GetBodyWidth(levelId);
			this._attackKnockOff = 150;
			this._onScreenFarDistance = 100f;
			// Durations in seconds, indexed by _visualMode: index 2 is the 0.583 s entry run and
			// index 4 the 1.167 s dash.
			this._attackStateSpeedArr = new float[]
			{
				0f,
				0f,
				0.583f,
				3.4f,
				1.167f
			};
			ResetState(canDrop);
			this._bornStateStringHashName = "BaseLayer.NPC_150Born";
			this._runStateStringHashName = "BaseLayer.NPC_150Run";
			this._dieStateStringHashName = "BaseLayer.NPC_150Die";
			this._stateStartStringHashName = "BaseLayer.NPC_150Start";
			this._stateAcceStringHashName = "BaseLayer.NPC_150Acc";
			this._faceLeft = (this._body.position.x > MonoBasicLevel.levelManager.GetPlayer().GetPosition().x);
			this._raceAccelerateTimer = 0f;
			this._raceAccelerateTimer_Cd = 0f;
			// The engine loop joins _m_aAudioSource and starts at once unless audio is globally
			// paused; the accelerate clip below is added without playing.
			AudioSource audioSource = (Object.Instantiate(AssetBundleManager.Instance.LoadBaseAsset("Audio/Sound/NPCEffect/MotoLoop")) as GameObject).GetComponent<AudioSource>();
			audioSource.loop = true;
			if (!AudioGeneralLogicV2.IsPaused())
			{
				audioSource.Play();
			}
			this._m_aAudioSource.Add(audioSource);
			AudioSource item = (Object.Instantiate(AssetBundleManager.Instance.LoadBaseAsset("Audio/Sound/NPCEffect/MotoAccelerate")) as GameObject).GetComponent<AudioSource>();
			item.loop = false;
			this._m_aAudioSource.Add(item);
		}

		/// <summary>
		/// The result depends on the mode. With _runMaxSpeed 500 and globalSpeedScale 1, modes 2
		/// and 1 give 550 and the dash gives 2500; modes 0 and 3 give 0.
		/// </summary>
		public override float moveSpeed()
		{
			if (this._visualMode == 2)
			{
				return this._runMaxSpeed * 1.1f * this.globalSpeedScale;
			}
			if (this._visualMode == 1)
			{
				return this._runMaxSpeed * 1.1f * this.globalSpeedScale;
			}
			if (this._visualMode == AttackBlock)
			{
				return this._runMaxSpeed * 5f * this.globalSpeedScale;
			}
			return 0f;
		}

		/// <summary>
		/// Clears movement and hit impulses, returns to waiting mode 0 and starts the attack timer
		/// at a random point in [0, 5) seconds.
		/// </summary>
		protected override void ResetState(bool awakeFromPool)
		{
			this._runTorqueCurVal = 0f;
			this._runTorqueCurValZ = 0f;
			this._onHitImpulseX = 0f;
			this._onHitImpulseY = 0f;
			this._visualMode = 0;
			this._visualModeMaxDuration = this._attackStateSpeedArr[0];
			this.ResetHitState();
			this.PlayAudio(1, false);
			this._attackTimer = Random.value * 5f;
		}

		protected override void UpdateAnimator()
		{
			if (this.IsAnimatorPaused() || this.IsAnimatorLocked())
			{
				return;
			}
			this._animator.speed = FirstBlockScale;
			AnimatorStateInfo currentAnimatorStateInfo = this._animator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._bornStateStringHashName))
			{
				if (this._visualMode == 2)
				{
					this._animator.SetInteger("State", 2);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._runStateStringHashName))
			{
				// With _runMaxSpeed and _runTorque both 500, the run clip plays at 1.0, or at
				// 0.7692308 (1/1.3) when ready() is true.
				this._animator.speed = (this._runMaxSpeed / this._runTorque) * ((!this.ready()) ? 1f : 0.7692308f);
				// State 1 is not forced during the dash or the dying phase, so those transitions
				// are not undone each frame.
				if (this._visualMode != AttackBlock && this._visualMode != 3)
				{
					this._animator.SetInteger("State", 1);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateStartStringHashName) || currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateAcceStringHashName))
			{
				if (this._visualMode == 3)
				{
					// In the dying phase the start and accelerate clips play at an extreme speed,
					// so they end almost at once.
					this._animator.speed = 99999f;
				}
				this._animator.SetInteger("State", 1);
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._dieStateStringHashName))
			{
				// If the die clip is reached before the brain is in its die state, kji(4) is sent.
				// State -1 is then set on every frame spent in that clip.
				if (!this.IsInDieState())
				{
					this._actorBrainState.kji(4);
				}
				this._animator.SetInteger("State", -1);
			}
			// Hit flags and the attack timer are handled only in the moving clips, so the timer is
			// frozen during the born and die clips.
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._runStateStringHashName) || currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateStartStringHashName) || currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateAcceStringHashName))
			{
				if (this._bodyBeingHit)
				{
					if (this._onHitDirectionRetreat)
					{
						this._animator.SetBool("OnHitRetreat", true);
					}
					else
					{
						this._animator.SetBool("OnHit", true);
					}
					this._actorBrainState.kji(3);
				}
				else
				{
					this._animator.SetBool("OnHit", false);
					this._animator.SetBool("OnHitRetreat", false);
				}
				if (this._attackTimer >= 0.0)
				{
					this._attackTimer -= Time.deltaTime;
				}
				// For example, a timer at 0.3 with a 0.5 s frame drops to -0.2, is reseeded in the
				// same call and sends kji(2).
				if (this._attackTimer < 0.0)
				{
					this._attackTimer = Random.value * 5f;
					this._actorBrainState.kji(2);
				}
			}
			// The bones are looked up by path on every call.
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateAcceStringHashName))
			{
				this._body.Find("WholeBody/FrontWheel/JWheelFront").AddLocalRotationZ(Time.deltaTime * this._attackSpeedScale);
				this._body.Find("WholeBody/BackWheel/JWheelBack").AddLocalRotationZ(Time.deltaTime * this._attackSpeedScale);
			}
			else
			{
				this._body.Find("WholeBody/FrontWheel/JWheelFront").AddLocalRotationZ(Time.deltaTime * this._normalSpeedScale);
				this._body.Find("WholeBody/BackWheel/JWheelBack").AddLocalRotationZ(Time.deltaTime * this._normalSpeedScale);
			}
		}

		protected override void UpdateVisualMode()
		{
			switch (this._visualMode)
			{
			case 0:
				Transform body = this._body;
				// Mirrors the body using localScale.z as the magnitude: positive when facing left,
				// negative when facing right.
				body.SetLocalScaleX((!this._faceLeft) ? (-body.localScale.z) : body.localScale.z);
				if (this.IsPlayerValid())
				{
					Vector3 localScale = this._body.localScale;
					// The run starts when the player is within 800 units horizontally, or at any
					// distance in a LevelDesignV3B level. A zero X scale blocks it.
					if (localScale.x != 0f && (Mathf.Abs(this._player.GetPosition().x - this._body.position.x) <= 800f || MonoBasicLevel.levelManager.GetLevelDesign() is LevelDesignV3B))
					{
						this._visualMode = 2;
						this._visualModeMaxDuration = this._attackStateSpeedArr[2];
					}
				}
				break;
			case 2:
				this.UpdateRunMove();
				this.UpdateRadar();
				this._visualModeMaxDuration -= Time.deltaTime;
				if (this._visualModeMaxDuration <= 0f)
				{
					this._visualMode = 1;
				}
				break;
			case 1:
				// Cruising restarts every frame from full speed in the facing direction, before
				// UpdateRunMove adjusts it.
				this._runTorqueCurVal = ((!this.IsFaceLeft()) ? 1 : -1) * this.moveSpeed();
				if (this._raceAccelerateTimer_Cd > 0f)
				{
					this._raceAccelerateTimer_Cd -= Time.deltaTime;
				}
				this.UpdateRunMove();
				this.UpdateRadar();
				if (!this.IsOnLevelDoor() && !this.IsBodyOnLadder() && this.IsPlayerValid())
				{
					// A dash is rolled only when the player is ahead in the facing direction,
					// within 550 units horizontally, and the cooldown has run out.
					if ((this.IsFaceLeft() && this._player.GetPosition().x < this._body.position.x) || (!this.IsFaceLeft() && this._player.GetPosition().x >= this._body.position.x))
					{
						if (Mathf.Abs(this._player.GetPosition().x - this._body.position.x) <= 550f && this._raceAccelerateTimer_Cd <= 0f)
						{
							this._raceAccelerateTimer_Cd = 1.2f;
							if (Random.value < 0.7)
							{
								this._visualMode = AttackBlock;
								this._visualModeMaxDuration = this._attackStateSpeedArr[AttackBlock];
								this._animator.SetInteger("State", AttackBlock);
								// The accelerate sound is not restarted while it is still playing
								// from an earlier dash.
								if (!this._m_aAudioSource[5].isPlaying)
								{
									this.PlayAudio(5, false);
								}
							}
						}
					}
				}
				// At 1000 units or more horizontally, the enemy turns toward the player and takes
				// the player's Y and Z. On a level door it takes a random Z between DownLineZ and
				// UpLineZ instead, with Y derived from that Z. X is left unchanged.
				if (this.IsPlayerValid() && Mathf.Abs(this._player.GetPosition().x - this._body.position.x) >= 1000f)
				{
					Vector3 position = this._body.position;
					if (position.x > this._player.GetPosition().x)
					{
						this._body.SetLocalScaleX(this._body.localScale.z);
					}
					else
					{
						this._body.SetLocalScaleX(-this._body.localScale.z);
					}
					if (!this.IsOnLevelDoor())
					{
						this._body.SetPositionY(this._player.GetPosition().y);
						this._body.SetPositionZ(this._player.GetPosition().z);
					}
					else
					{
						this._body.SetPositionZ(MonoBasicLevel.levelManager.DownLineZ() + Random.value * (MonoBasicLevel.levelManager.UpLineZ() - MonoBasicLevel.levelManager.DownLineZ()));
						this._body.SetPositionY(this._body.position.z * LevelConstants.VERTICAL_PATH_MULTIPLIER);
					}
				}
				break;
			case AttackBlock:
				this.UpdateRunMove();
				this.UpdateRadar();
				this._visualModeMaxDuration -= Time.deltaTime;
				if (this._visualModeMaxDuration <= 0f)
				{
					this._visualMode = 1;
				}
				break;
			case 3:
				// Dying phase: only hit movement runs and the remaining duration counts down. The
				// Animator and brain are pushed into the die state if they are not there yet.
				this.UpdateHitMove();
				this._visualModeMaxDuration -= Time.deltaTime;
				// The death blink starts once the remaining time falls to 0.72s or below,
				// and is not restarted while it is flashing.
				if (this._visualModeMaxDuration <= 0.72f)
				{
					if (!dieFadeOut.IsFlashing())
					{
						dieFadeOut.StartFlash(6);
					}
				}
				if (!this.IsInDieState())
				{
					this._animator.SetInteger("State", 3);
					this._actorBrainState.kji(4);
				}
				this.UpdateTowardRatioZ(4);
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		protected override void UpdateRadar()
		{
			int[] collisionMatrix = (!this.PlayerIsGod()) ? EntityData.nvh : EntityData.nuz;
			if (this._raceAccelerateTimer > 0f)
			{
				this._raceAccelerateTimer -= Time.deltaTime;
			}
			// Runs when the throttle has expired, the player is within _onScreenFarDistance (100)
			// in 3D distance and the body is not on a ladder. Mask 21 is added only when
			// CanHitSummons() is true.
			if (this._raceAccelerateTimer <= 0f && this.IsPlayerValid() && Vector3.Distance(this._player.GetPosition(), this._body.position) < this._onScreenFarDistance && !this.IsBodyOnLadder())
			{
				this._raceAccelerateTimer = 1f;
				List<int> aRadarBitMask = new List<int>
				{
					1
				};
				if (this.CanHitSummons())
				{
					aRadarBitMask.Add(21);
				}
				InteractiveManager.DetectCollisions(this, collisionMatrix, aRadarBitMask.ToArray());
			}
			// This second check runs on every call, with fixed flags and no throttle.
			InteractiveManager.DetectCollisions(this, new int[]
			{
				269484288,
				269484544,
				269484800
			}, new int[]
			{
				1
			});
		}

		protected override void InitReferences()
		{
			base.InitReferences();
			if (this._player == null)
			{
				this._player = MonoBasicLevel.levelManager.GetPlayer();
			}
		}

		/// <summary>
		/// Moves the body along X only. The speed value is forced to the facing sign, pushed by
		/// moveSpeed()*dt, damped by (1 - 2*dt) and clamped to moveSpeed(). Example, facing right
		/// in mode 1 with moveSpeed 550 and dt 0.02: 550 + 11 = 561, times 0.96 gives 538.56. That
		/// is under the cap, so the body moves 10.77 units when there is no hit slowdown.
		/// </summary>
		protected void UpdateRunMove()
		{
			if (this.IsStopByFreeze())
			{
				return;
			}
			if ((this.IsFaceLeft() && this._runTorqueCurVal > 0f) || (!this.IsFaceLeft() && this._runTorqueCurVal < 0f))
			{
				this._runTorqueCurVal *= -1f;
			}
			if (this.IsFaceLeft())
			{
				this._runTorqueCurVal -= this.moveSpeed() * Time.deltaTime;
				this._runTorqueCurVal *= 1f - 2f * Time.deltaTime;
			}
			else
			{
				this._runTorqueCurVal += this.moveSpeed() * Time.deltaTime;
				this._runTorqueCurVal *= 1f - 2f * Time.deltaTime;
			}
			if (Mathf.Abs(this._runTorqueCurVal) > this.moveSpeed())
			{
				this._runTorqueCurVal = this.moveSpeed() * Mathf.Sign(this._runTorqueCurVal);
			}
			float num = this._runTorqueCurVal * Time.deltaTime * (1f - (1f - this.GetHitImpactEnergy()) * this.GetHorizontalImpactPower()) * (1f - this._dynamicSpeedFactor);
			this._body.AddPositionX(num);
			if (CollisionManager.CheckCollision(this, new int[]
			{
				271581184
			}, 2) != null)
			{
				// A step that lands in a blocking collision is undone in full, so the body stops
				// instead of sliding.
				this._body.SubPositionX(num);
			}
		}

		public override void OnHit(int power, float angle)
		{
			if (this.IsDead())
			{
				return;
			}
			// Ignored when dead. Power is scaled by both resistance values, by 0.3 and by the
			// level's hit scale, then truncated: 100 with all factors at 1 becomes 30, and 29.9
			// would become 29.
			power = (int)((float)power * (this._hitResistanceFactor * this._onHitResistance * 0.3f * NPCData.GetHitScale(MonoBasicLevel.levelManager.GetLevelId(), this.GetDifficultyLevel((List<int>)null))));
			// No impulse is added in the dying phase. Otherwise power is split along angle, so
			// angle 0 adds 30 to _onHitImpulseX and nothing to Y.
			if (this._visualMode != 3)
			{
				if (this._onHitHasNoDirection)
				{
					this._onHitHasNoDirection = false;
					this.ResetHitDirection();
				}
				this._onHitImpulseX += (float)power * Mathf.Cos(angle);
				this._onHitImpulseY += (float)power * Mathf.Sin(angle);
				this._onHitDirectionRetreat = true;
			}
		}

		protected override bool IsElite()
		{
			return false;
		}

		public override void destroySelf(bool playDie, bool playDust)
		{
			MonoBasicLevel.levelManager.GetPlayerController().SetLastKilledMeObject(this._body.position);
			base.destroySelf(playDie, playDust);
		}

		/// <summary>
		/// Angle in the X-Z plane from the body to v, with the Z gap pushed 50 units further from
		/// zero. A target at the same Z takes the second branch, so a Z gap of 0 and an X gap of
		/// 100 give atan2(-50, 100).
		/// </summary>
		public float GetAttackAngle(Vector3 v)
		{
			if (v.z - this._body.position.z > 0f)
			{
				return Mathf.Atan2(v.z - this._body.position.z + 50f, v.x - this._body.position.x);
			}
			return Mathf.Atan2(v.z - this._body.position.z - 50f, v.x - this._body.position.x);
		}

		public float GetAttackKnockOff(Vector3 v)
		{
			// With _attackKnockOff 150, the dash gives 180 and every other mode gives 105.
			if (this._visualMode == AttackBlock)
			{
				return this._attackKnockOff * 1.2f;
			}
			return this._attackKnockOff * 0.7f;
		}
	}
}
