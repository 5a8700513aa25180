/*
 * Drives a wheeled ground enemy that rides toward the player. When the player is behind it at mid
 * range, it throws a projectile backward through the game item manager. The constructor reads
 * level stats and throw speeds from NPC_160_Data, calls Init, builds a CharacterFaceManager over
 * the skin mesh with four face variants, runs ResetState and starts an engine loop sound.
 * UpdateVisualMode steps _visualMode from waiting (0) through an entry run (4) to cruising (1),
 * opens a one-second throw window (2) from cruising, and plays out mode 3 as the dying phase. Each
 * kji call to the brain state here is paired with a face change, and OnUpdate advances the face
 * manager after the base update.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class NPC_160 : BaseNPCG
	{
		protected const int FirstBlock = 2;

		protected const int SecondBlock = 4;

		/// <summary>
		/// The value 4 is the entry-run mode here, and it indexes the 1.167 s duration in
		/// _attackStateSpeedArr.
		/// </summary>
		protected const int AttackBlock = 4;

		protected const float AccelerateTime = 5f;

		protected const float GroundSpeedScale = 1.5f;

		/// <summary>
		/// Set as the Animator speed at the start of each UpdateAnimator call.
		/// </summary>
		protected const float FirstSpeedScale = 1f;

		/// <summary>
		/// Reused as the 0.25 s delay between opening the throw window and the throw.
		/// </summary>
		protected const float SecondSpeedScale = 0.25f;

		protected const float ThrowCoolDown = 2f;

		protected int _npcTypeFlag;

		/// <summary>
		/// Countdown in [0, 5) seconds that ticks only in the run and start clips. Each time it
		/// goes below zero it is reseeded, and kji(2) and face state 2 are sent.
		/// </summary>
		protected float _attackTimer;

		protected bool _faceLeft;

		/// <summary>
		/// Per-second rotation for both wheel bones, the same in every clip.
		/// </summary>
		protected float _normalSpeedScale = 300f;

		/// <summary>
		/// Length of the throw window: set to 1 s on entry to mode 2 and counted down there.
		/// </summary>
		protected float _attackModeTimer;

		/// <summary>
		/// Throttles the close-range radar check to at most once every 1.5 s.
		/// </summary>
		protected float _raceAccelerateTimer;

		/// <summary>
		/// Cooldown before a throw window may open. It starts at 2 s and is reset to 2 s whenever a
		/// window opens. It counts down only while cruising off doors and ladders, and it keeps
		/// falling below zero while the player is out of range, so a window opens on the first
		/// frame that qualifies.
		/// </summary>
		protected float _raceAccelerateTimer_Cd;

		protected CharacterFaceManager _faceManager;

		protected string _stateStringHashName;

		/// <summary>
		/// Projectile spawn offset: X is applied against the facing direction, Y is used as an
		/// absolute height, and Z is added to the body's Z.
		/// </summary>
		protected Vector3 _throwOffset = new Vector3(-170f, 128f, 0f);

		/// <summary>
		/// Passed straight to CreateNPC160Throw together with the min and max values, all three
		/// read per level.
		/// </summary>
		protected float _throwSpeed;

		protected float _throwSpeedMax;

		protected float _throwSpeedMin;

		/// <summary>
		/// Counts down the 0.25 s to the throw. At or below zero the window has no pending throw.
		/// </summary>
		protected float _throwTimer;

		public NPC_160(GameObject npcVisualObject, int spawnFlag, int groupId, bool canDrop, int featureBits, List<int> globalFeatureBits, List<int> globalFeatureValues, List<int> runEvents, List<int> dieEvents, List<int> onceBornEvents, bool dieOnScreenFar, bool dieOutsideLevel, int dieDelayFrames)
		{
			int levelId = MonoBasicLevel.levelManager.GetLevelId();
			this._npcTypeFlag = 805310208;
			this._HPPointMax = 60;
			this._attackAtkValue = NPC_160_Data.GetAttackAtkValue(levelId);
			this._bodyAtkValue = 100;
			this._runTorque = 500f;
			this._runMaxSpeed = 350f;
			this._trackingMaxSpeed = 120f;
			this._trackingMaxSpeedScale = 1f;
			this._gravity = 866f;
			this._onHitImpactEnergyLoseSpeed = NPC_160_Data.GetOnHitImpactEnergyLoseSpeed(levelId);
			this._onHitFixedCounterSpeedFactor = NPC_160_Data.GetOnHitFixedCounterSpeedFactor(levelId);
			Init(npcVisualObject, 805310208, spawnFlag, groupId, featureBits, globalFeatureBits, globalFeatureValues, runEvents, dieEvents, onceBornEvents, dieOnScreenFar, dieOutsideLevel, dieDelayFrames);
			Mesh sharedMesh = (this._bodyScaleRoot.transform.Find("NPC_Skin").renderer as SkinnedMeshRenderer).sharedMesh;
			List<BaseCharacterFace> list = new List<BaseCharacterFace>();
			list.Add(new NPCNormalFace(-this._smallMonsterFaceOffset));
			list.Add(new NPCFlapFace(-this._smallMonsterFaceOffset));
			list.Add(new NPCHitFace(-this._smallMonsterFaceOffset));
			list.Add(new NPCDieFace(-this._smallMonsterFaceOffset));
			this._faceManager = new CharacterFaceManager(list, 1, sharedMesh);
			this.bodyWidth = NPC_160_Data.GetBodyWidth(levelId);
			this._attackKnockOff = 150;
			this._onScreenFarDistance = 100f;
			this._attackStateSpeedArr = new float[]
			{
				0f,
				0f,
				0.583f,
				3.4f,
				1.167f
			};
			// ResetState must follow the _attackStateSpeedArr assignment because it reads index 0.
			ResetState(canDrop);
			this._bornStateStringHashName = "BaseLayer.NPC_160Born";
			this._runStateStringHashName = "BaseLayer.NPC_160Run";
			this._dieStateStringHashName = "BaseLayer.NPC_160Die";
			this._stateStringHashName = "BaseLayer.NPC_160Start";
			this._faceLeft = (this._body.position.x > MonoBasicLevel.levelManager.GetPlayer().GetPosition().x);
			this._raceAccelerateTimer = 0f;
			this._attackModeTimer = 0f;
			this._throwTimer = 0f;
			this._raceAccelerateTimer_Cd = 2f;
			this._throwSpeedMax = NPC_160_Data.GetThrowSpeedMax(levelId);
			this._throwSpeedMin = NPC_160_Data.GetThrowSpeedMin(levelId);
			this._throwSpeed = NPC_160_Data.GetThrowSpeed(levelId);
			AudioSource audioSource = (Object.Instantiate(AssetBundleManager.Instance.LoadBaseAsset("Audio/Sound/NPCEffect/MotoLoop")) as GameObject).GetComponent<AudioSource>();
			audioSource.loop = true;
			if (!AudioGeneralLogicV2.IsPaused())
			{
				audioSource.Play();
			}
			this._m_aAudioSource.Add(audioSource);
			// When ready() is true, the offset is scaled once by 1.3: (-170, 128, 0) becomes
			// (-221, 166.4, 0), and Throw truncates Y to 166.
			if (this.ready())
			{
				this._throwOffset *= 1.3f;
			}
		}

		/// <summary>
		/// Modes 4, 1 and 2 all give 1.2 times _runMaxSpeed, which is 420 with globalSpeedScale 1,
		/// so the throw window does not slow the enemy. Modes 0 and 3 give 0.
		/// </summary>
		public override float moveSpeed()
		{
			if (this._visualMode == 4)
			{
				return this._runMaxSpeed * 1.2f * this.globalSpeedScale;
			}
			if (this._visualMode == 1)
			{
				return this._runMaxSpeed * 1.2f * this.globalSpeedScale;
			}
			if (this._visualMode == 2)
			{
				return this._runMaxSpeed * 1.2f * this.globalSpeedScale;
			}
			return 0f;
		}

		/// <summary>
		/// Clears motion and impulses, returns to waiting mode 0 and starts the attack timer at a
		/// random point in [0, 5) seconds.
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
			this._animator.speed = FirstSpeedScale;
			AnimatorStateInfo currentAnimatorStateInfo = this._animator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._bornStateStringHashName))
			{
				// The born clip is held until the entry run (mode 4) starts.
				if (this._visualMode == 4)
				{
					this._animator.SetInteger("State", 4);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateStringHashName))
			{
				// The start clip hands over to the run state at once.
				this._animator.SetInteger("State", 1);
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._runStateStringHashName))
			{
				// 350 / 500 gives 0.7, or 0.7 times 0.7692308, about 0.538, when ready() is true.
				this._animator.speed = (this._runMaxSpeed / this._runTorque) * ((!this.ready()) ? 1f : 0.7692308f);
				// State 1 is not forced while dying, so the die transition is not undone.
				if (this._visualMode != 3)
				{
					this._animator.SetInteger("State", 1);
				}
			}
			else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._dieStateStringHashName))
			{
				// If the die clip is reached before the brain's die state, kji(4) and the die face
				// are applied. State -1 is set on every frame spent in that clip.
				if (!this.IsInDieState())
				{
					this._actorBrainState.kji(4);
					this._faceManager.ChangeState(4);
				}
				this._animator.SetInteger("State", -1);
			}
			// Hit flags and the attack timer are handled only in the run and start clips.
			if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._runStateStringHashName) || currentAnimatorStateInfo.nameHash == Animator.StringToHash(this._stateStringHashName))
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
					this._faceManager.ChangeState(3);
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
				if (this._attackTimer < 0.0)
				{
					this._attackTimer = Random.value * 5f;
					this._actorBrainState.kji(2);
					this._faceManager.ChangeState(2);
				}
			}
			this._body.Find("WholeBody/FrontWheel/JFrontWheel").AddLocalRotationZ(Time.deltaTime * this._normalSpeedScale);
			this._body.Find("WholeBody/BackWheel/JBackWheel").AddLocalRotationZ(Time.deltaTime * this._normalSpeedScale);
		}

		protected override void UpdateVisualMode()
		{
			switch (this._visualMode)
			{
			case 0:
				Transform body = this._body;
				// Mirrors using localScale.z as the magnitude: positive facing left, negative
				// facing right.
				body.SetLocalScaleX((!this._faceLeft) ? (-body.localScale.z) : body.localScale.z);
				if (this.IsPlayerValid())
				{
					Vector3 localScale = this._body.localScale;
					// The entry run starts when the player is within 800 units horizontally, or at
					// any distance in a LevelDesignV3B level, unless the X scale is zero.
					if (localScale.x != 0f && (Mathf.Abs(this._player.GetPosition().x - this._body.position.x) <= 800f || MonoBasicLevel.levelManager.GetLevelDesign() is LevelDesignV3B))
					{
						this._visualMode = 4;
						this._visualModeMaxDuration = this._attackStateSpeedArr[4];
					}
				}
				break;
			case 4:
				// The entry run lasts 1.167 s, then cruising begins.
				this.UpdateRunMove();
				this.UpdateRadar();
				this._visualModeMaxDuration -= Time.deltaTime;
				if (this._visualModeMaxDuration <= 0f)
				{
					this._visualMode = 1;
				}
				break;
			case 1:
				// Cruising restarts from full speed in the facing direction every frame, before
				// UpdateRunMove adjusts it.
				this._runTorqueCurVal = ((!this.IsFaceLeft()) ? 1 : -1) * this.moveSpeed();
				this.UpdateRunMove();
				this.UpdateRadar();
				if (!this.IsOnLevelDoor() && !this.IsBodyOnLadder())
				{
					this._raceAccelerateTimer_Cd -= Time.deltaTime;
					if (this._raceAccelerateTimer_Cd <= 0f && this.IsPlayerValid())
					{
						// The window opens only when the player is behind the enemy, more than 100
						// and at most 400 units away horizontally; there is no random roll. For
						// example, with the player 250 units behind and the cooldown spent, mode 2
						// starts with 1 s to run and the throw 0.25 s away.
						if ((!this.IsFaceLeft() && this._player.GetPosition().x < this._body.position.x) || (this.IsFaceLeft() && this._player.GetPosition().x > this._body.position.x))
						{
							if (Mathf.Abs(this._player.GetPosition().x - this._body.position.x) > 100f)
							{
								if (Mathf.Abs(this._player.GetPosition().x - this._body.position.x) <= 400f)
								{
									this._visualMode = 2;
									this._attackModeTimer = 1f;
									this._throwTimer = SecondSpeedScale;
									this._raceAccelerateTimer_Cd = 2f;
								}
							}
						}
					}
				}
				// At 1000 units or more horizontally, the enemy turns toward the player and takes
				// the player's Y and Z. On a level door it takes a random Z between DownLineZ and
				// UpLineZ instead, with Y derived from that Z. X is unchanged.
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
			case 2:
				this._runTorqueCurVal = ((!this.IsFaceLeft()) ? 1 : -1) * this.moveSpeed();
				this.UpdateRunMove();
				this.UpdateRadar();
				this._attackModeTimer -= Time.deltaTime;
				// When the window ends, the throw timer is still handled in the same call before
				// the mode change takes effect next frame.
				if (this._attackModeTimer < 0f)
				{
					this._visualMode = 1;
				}
				// A window holds at most one throw, because the timer is only set on entry, and
				// once it is spent the else branch clears "Attack". If the player is invalid, the
				// body is on a ladder or door, or the guard below fails on the frame the timer
				// crosses zero, that window throws nothing.
				if (this._throwTimer > 0f)
				{
					this._throwTimer -= Time.deltaTime;
					if (this.IsPlayerValid())
					{
						if (!this.IsBodyOnLadder())
						{
							if (!this.IsOnLevelDoor())
							{
								// The throw is skipped only when PlayerIsGod() is true and the
								// player's entity flag also has the tested bit.
								if (!this.PlayerIsGod() || !EntityClassifier.HasFlag(((object)this._player as ICollision).GetEntityFlag(), 1073741824))
								{
									if (this._throwTimer <= 0f)
									{
										this.Throw();
									}
									else if (this._throwTimer <= 0.08299999999999999)
									{
										this._animator.SetBool("Attack", true);
									}
								}
							}
						}
					}
				}
				else
				{
					this._animator.SetBool("Attack", false);
				}
				break;
			case 3:
				// Dying phase: only hit movement runs and the duration counts down. The Animator,
				// brain and face are pushed into the die state if they are not there yet.
				this.UpdateHitMove();
				this._visualModeMaxDuration -= Time.deltaTime;
				// The death blink starts once 0.72s or less remains.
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
					this._faceManager.ChangeState(4);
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
			// Runs after the 1.5 s throttle, when the player is within _onScreenFarDistance (100)
			// and the body is not on a ladder. Mask 21 is added only when CanHitSummons() is true.
			if (this._raceAccelerateTimer <= 0f && this.IsPlayerValid())
			{
				if (Vector3.Distance(this._player.GetPosition(), this._body.position) < this._onScreenFarDistance)
				{
					if (!this.IsBodyOnLadder())
					{
						this._raceAccelerateTimer = 1.5f;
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
				}
			}
			// Runs on every call, without the throttle.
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
		/// Spawns the projectile behind the body: offset X is -170, so facing left it appears at
		/// body X + 170 and facing right at body X - 170. Y is the offset alone, not the body
		/// height. The target is the player's current X and Z, and all coordinates are truncated to
		/// int.
		/// </summary>
		protected void Throw()
		{
			if (this.IsFaceLeft())
			{
				MonoBasicLevel.levelManager.GetGameItemManager().CreateNPC160Throw((int)(this._body.position.x - this._throwOffset.x), (int)this._throwOffset.y, (int)(this._body.position.z + this._throwOffset.z), (int)this._player.GetPosition().x, (int)this._player.GetPosition().z, this._throwSpeedMax, this._throwSpeedMin, this._throwSpeed, this);
			}
			else
			{
				MonoBasicLevel.levelManager.GetGameItemManager().CreateNPC160Throw((int)(this._body.position.x + this._throwOffset.x), (int)this._throwOffset.y, (int)(this._body.position.z + this._throwOffset.z), (int)this._player.GetPosition().x, (int)this._player.GetPosition().z, this._throwSpeedMax, this._throwSpeedMin, this._throwSpeed, this);
			}
		}

		/// <summary>
		/// Moves along X only. The speed value is forced to the facing sign, pushed by
		/// moveSpeed()*dt, damped by (1 - 2*dt) and clamped to moveSpeed(). With 420 and dt 0.02 in
		/// mode 1: 428.4 times 0.96 gives 411.26, a step of about 8.23 units.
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
			// Hit impact and _dynamicSpeedFactor each scale the step down; with both at zero the
			// full step is taken.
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
			// Ignored when dead. For example, power 100 with every factor at 1 becomes 30 after
			// truncation.
			power = (int)((float)power * (this._hitResistanceFactor * this._onHitResistance * 0.3f * NPCData.GetHitScale(MonoBasicLevel.levelManager.GetLevelId(), this.GetDifficultyLevel((List<int>)null))));
			// No impulse is added in the dying phase. Otherwise power is split along angle into X
			// and Y.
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
		/// Angle in the X-Z plane to v, with the Z gap pushed 50 units further from zero. A target
		/// at equal Z uses -50.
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
			// Always 180 with _attackKnockOff 150, whatever the mode.
			return this._attackKnockOff * 1.2f;
		}

		public override void OnSpawn()
		{
			base.OnSpawn();
			// The face state is set only after the base spawn has run.
			this._faceManager.ChangeState(1);
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			// The face manager advances after the base update on every OnUpdate call.
			this._faceManager.Update();
		}
	}
}
