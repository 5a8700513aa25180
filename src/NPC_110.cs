/*
 * Drives an archer-type enemy through a state machine keyed by curState: 0 plays its entrance, 1
 * moves and picks an attack, 2 runs the close-range attack, 5 draws and fires an arrow, 3 handles
 * dying. _processActiveStateState changes state and does the logic. _processInActiveStateState
 * plays the animation and audio for whatever state that logic left. The constructor fills stats
 * from NPC_110_Data for the current level, then calls _resetBaseNPC, which needs the animation
 * names already set. Both attacks share the mIntervalTime cooldown. Any state value outside 0, 1,
 * 2, 3 and 5 throws InvalidStateException.
 */
using System;
using System.Collections.Generic;
using QuavaVan;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace QuavaVan
{
	public class NPC_110 : BaseNPC
	{
		/// <summary>
		/// Spawn point of the arrow relative to the body. Its x is added or subtracted depending on
		/// facing. It is an instance field, so the 1.3 scale applied in the constructor for
		/// enlarged NPCs affects only that NPC.
		/// </summary>
		protected Vector3 SHOT_FIRE_OFFSET = new Vector3(-63.3631f, 137.6214f, 0f);
		protected float SHOT_FIRE_OFFSET_Y = 30f;
		protected const int RUN_ANI = 2;
		protected const int HIT_ANI = 5;
		protected const int TAKE_ARROW_ANI = 4;
		protected const float B_FACE_SPEED = 0.5f;
		protected const int FAR_ATTACK_ANI = 5;
		/// <summary>
		/// Point in the far-attack clip, measured within the current loop, where the arrow-shot
		/// sound may start; the window runs from 1.45 to 1.55 seconds.
		/// </summary>
		protected const float SHOT_DELAY = 1.45f;
		protected const float LEASTATTACKRANG = 5f;
		protected int stateID;
		protected string runAnimationName;
		protected string hitAnimationName;
		protected string nearAttackAnimationName;
		protected string farAttackAnimationName;
		protected string takeArrowAnimationName;
		protected string dieAnimationName;
		protected string born;
		protected float mInterval;
		protected bool _attack;
		protected float mIntervalTime;
		protected bool mbAttack;
		protected bool _takeArrow;
		protected bool _arrowFired;
		private int oriQ;
		protected float mAttackDelay;
		protected float mNearAttackDis;
		protected float maxFarDis;
		protected float nearAttackRange;
		protected float depthScale;
		protected float approachSpeed;
		public float AttackFactor;
		/// <summary>
		/// These statics are shared by every NPC_110, and each constructor overwrites them, so the
		/// values from the most recently built instance apply to all of them.
		/// </summary>
		protected static float COUNT_DOWN_TIME;
		protected static float SHAKED_COEF;
		public float SHOOTING_FACTOR;
		protected static float S_FAR_ATTACK_DIS;
		protected static float S_NEAR_ATTACK_DIS;
		/// <summary>The model's animation, under the name this enemy uses.</summary>
		protected new Animation animationState { get { return oaq; } set { oaq = value; } }
		// The values above under the names NPC_240 uses.
		protected static float qtu { get { return COUNT_DOWN_TIME; } set { COUNT_DOWN_TIME = value; } }
		protected static float qtv { get { return SHAKED_COEF; } set { SHAKED_COEF = value; } }
		protected float qtw { get { return SHOOTING_FACTOR; } set { SHOOTING_FACTOR = value; } }
		protected static float qtx { get { return S_FAR_ATTACK_DIS; } set { S_FAR_ATTACK_DIS = value; } }
		protected static float qty { get { return S_NEAR_ATTACK_DIS; } set { S_NEAR_ATTACK_DIS = value; } }
		/// <summary>
		/// Random 0–5 second timer counted down in state 1; when it drops below zero it is
		/// re-rolled and odx.kji(2) is called.
		/// </summary>
		protected float _farAttackCountDownTime;

		public NPC_110(GameObject actorRef, int id, int currentTime, bool isBornRightOne, int seed, List<int> refreshHPPercentages, List<int> refreshSkillCDPercentages, List<int> refreshHPValues, List<int> refreshSkillCDValues, List<int> refreshAbilities, bool originalSet, bool needRefreshEquipments, int masterID)
			: base()
		{
			// This level id keys every NPC_110_Data lookup below.
			int n110_Id = MonoBasicLevel.levelManager.getNPC_LevelId();
			
			// fields
			stateID = 805308928;
			runAnimationName = "NPC_110Run";
			hitAnimationName = "NPC_110Hit";
			nearAttackAnimationName = "NPC_110NearAttack";
			farAttackAnimationName = "NPC_110FarAttack";
			takeArrowAnimationName = "NPC_110TakeArrow";
			
			// Picks the death clip: r below 0.1 gives Die_3 (about 10%), below 0.55 gives Die_2
			// (about 45%), otherwise Die_1.
			var r = Random.value;
			if (r < .1f) {
				dieAnimationName = "NPC_110Die_3";				
			} else if (r < .55) {
				dieAnimationName = "NPC_110Die_2";
			} else {
				dieAnimationName = "NPC_110Die_1";
			}
			
			born = "NPC_110Born";
			HP_MAX = 60;
			HP = NPC_110_Data.getHP(n110_Id);
			energyPerNormalHit = 100;
			runSpeed = 50f;
			movingSpeed = 50f;
			energyMax = 120;
			energyRecoverPerSecond = 1f;
			radiusForDetect = 866;
			armorValue = NPC_110_Data.getArmor(n110_Id);
			mAttackDelay = 0.11f;
			mNearAttackDis = 90f;
			maxFarDis = 65f;
			nearAttackRange = 100f;
			depthScale = 0.8f;
			approachSpeed = 800f;
			AttackFactor = NPC_110_Data.getAttackFactor(n110_Id);
			COUNT_DOWN_TIME = NPC_110_Data.getCountDownTime(n110_Id);
			NPC_110.SHAKED_COEF = 0.834f;
			SHOOTING_FACTOR = NPC_110_Data.getShootingFactor(n110_Id);
			S_FAR_ATTACK_DIS = 800f;
			S_NEAR_ATTACK_DIS = 300f;
			rewardValue = NPC_110_Data.getRewardValue(n110_Id);
			// Runs after the stat fields are assigned and before the two audio sources below are
			// appended to audioObjectList.
			initBaseNPC(actorRef, 805308928, id, currentTime, seed, refreshHPPercentages, refreshSkillCDPercentages, refreshHPValues, refreshSkillCDValues, refreshAbilities, originalSet, needRefreshEquipments, masterID);
			
			// create bow draw audio
			var audioPrefab = Object.Instantiate(AssetBundleManager.getInstance().loadResource("Audio/Sound/NPC/BowDraw")) as GameObject;
			var prefabComponent = audioPrefab.GetComponent<AudioSource>();
			prefabComponent.loop = false;
			audioObjectList.Add(prefabComponent);
			
			// create arrow shot audio
			audioPrefab = Object.Instantiate(AssetBundleManager.getInstance().loadResource("Audio/Sound/NPC/ArrowShot")) as GameObject;
			prefabComponent = audioPrefab.GetComponent<AudioSource>();
			prefabComponent.loop = false;
			audioObjectList.Add(prefabComponent);
			
			// state delays
			stateDelayArray = new float[6] { 0.6f, 0f, 0f, 3.4f, 0f, 0f };
			stateDelayArray[5] = 1.916f;
			
			// Must follow the animation-name assignments, because it calls initAnimations, which
			// indexes clips by those names.
			_resetBaseNPC(isBornRightOne);
			
			// Enlarged NPCs also get their run clip slowed by 10/13 in initAnimations, the inverse
			// of this 1.3.
			if (isEnlarged())
			{
				SHOT_FIRE_OFFSET *= 1.3f;
			}
		}

		protected NPC_110()
		{
		}

		protected void initNPC_110(GameObject actorRef, int baseId, int id, int currentTime, int seed, List<int> refreshHPPercentages, List<int> refreshSkillCDPercentages, List<int> refreshHPValues, List<int> refreshSkillCDValues, List<int> refreshAbilities, bool originalSet, bool needRefreshEquipments, int masterID)
		{
			initBaseNPC(actorRef, baseId, id, currentTime, seed, refreshHPPercentages, refreshSkillCDPercentages, refreshHPValues, refreshSkillCDValues, refreshAbilities, originalSet, needRefreshEquipments, masterID);
		}

		public override void initAnimations()
		{
			animationState.wrapMode = WrapMode.Loop;
			// With the constructor values movingSpeed/runSpeed is 1, so the run clip plays at 1.0,
			// or about 0.77 when enlarged.
			animationState[runAnimationName].speed = movingSpeed / runSpeed * (isEnlarged() ? (10f / 13f) : 1f);
			// Hit and take-arrow sit on layer 3, additive and play-once, so they overlay the run
			// clip instead of replacing it.
			animationState[hitAnimationName].layer = 3;
			animationState[hitAnimationName].blendMode = AnimationBlendMode.Additive;
			animationState[hitAnimationName].weight = 1f;
			animationState[hitAnimationName].wrapMode = WrapMode.Once;
			animationState[hitAnimationName].speed = 1f;
			// ClampForever holds the last death frame once the clip ends.
			animationState[dieAnimationName].speed = 1.2f;
			animationState[dieAnimationName].wrapMode = WrapMode.ClampForever;
			animationState[takeArrowAnimationName].layer = 3;
			animationState[takeArrowAnimationName].blendMode = AnimationBlendMode.Additive;
			animationState[takeArrowAnimationName].weight = 1f;
			animationState[takeArrowAnimationName].wrapMode = WrapMode.Once;
			animationState[born].wrapMode = WrapMode.ClampForever;
		}

		protected override void _resetBaseNPC(bool isBornRightOne)
		{
			curStateDelayTime = 0f;
			curStateTime = 0f;
			initAnimations();
			mInterval = 0f;
			_attack = false;
			mIntervalTime = COUNT_DOWN_TIME;
			mbAttack = false;
			_takeArrow = false;
			_arrowFired = false;
			// Saved so state 0 can restore the skin's render queue when the entrance delay runs
			// out.
			oriQ = ((Component)actorObject.transform.Find("NPC_Skin")).renderer.materials[0].renderQueue;
			blowUpSpeedX = 0f;
			blowUpSpeedY = 0f;
			// An NPC born "right one" skips the entrance state and its delay and starts moving at
			// once.
			if (!isBornRightOne) {
				curState = 0;
				curStateDelay = stateDelayArray[0];
				_switchCurAnimationState();
			} else {
				curState = 1;
			}
			
			// Staggers the first timer event so NPCs spawned together don't act in step.
			_farAttackCountDownTime = Random.value * 5f;
			((Component)npcBody.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle")).renderer.materials[0].renderQueue = 3100;
			((Component)npcBody.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle")).particleEmitter.emit = false;
		}

		/// <summary>
		/// Animation side of the state machine; it reads the flags the logic side sets (isBeHit,
		/// _takeArrow, mbAttack).
		/// </summary>
		protected override void _processInActiveStateState()
		{
			switch (curState) {
				case 0:
					animationState.CrossFade(born);
					break;
				case 1:
					animationState.CrossFade(this.runAnimationName);
					if (_farAttackCountDownTime >= 0) {
						_farAttackCountDownTime -= Time.deltaTime;
					}
					if (isBeHit) {
						animationState.Play(hitAnimationName);
						odx.kji(3);
					}
					
					if (_farAttackCountDownTime < 0) {
						_farAttackCountDownTime = Random.value * 5f;
						odx.kji(2);
					}
					
					// _takeArrow is set when a far attack finishes and cleared in
					// _processForActiveState; while it is true the clip is restarted at 0.02 s.
					if (_takeArrow) {
						bool flag = animationState.Play(takeArrowAnimationName);
						animationState[takeArrowAnimationName].time = 0.02f;
					}
					break;
				case 2:
					animationState.CrossFade(nearAttackAnimationName, 0.1f);
					break;
				case 5:
					if (mbAttack) {
						animationState.CrossFade(farAttackAnimationName, 0.1f);
					}
					// num1 counts completed loops and num2 is the time inside the current loop.
					// Example: time 3.0 and length 2.0 give num1 1 and num2 1.0.
					int num1 = (int)(animationState[farAttackAnimationName].time / animationState[farAttackAnimationName].length);
					float num2 = animationState[farAttackAnimationName].time - animationState[farAttackAnimationName].length * num1;
					// Bow-draw sound window from 0.5 to 0.6 s; the isPlaying check keeps it from
					// restarting on each frame of the window.
					if (num2 > .5f && num2 < .6f) {
						if (!audioObjectList[4].isPlaying && !isFrozen() && !isPetrified()) {
							if (!isDead()) {
								if (!isHugging()) {
									_activeAudioClip(4, false);
								}
							}
						}
					}
					if (num2 > SHOT_DELAY && num2 < SHOT_DELAY + .1f) {
						if (!audioObjectList[5].isPlaying) {
							if (!isFrozen()) {
								if (!isPetrified() && !isDead()) {
									if (!isHugging()) {
										_activeAudioClip(5, false);
									}
								}
							}
						}
					}
					break;
				case 3:
					// _changeDieAnimationRandomly overrides the die clip picked in the constructor
					// with Die_2.
					if (!isDead()) {
						if (_changeDieAnimationRandomly) {
							dieAnimationName = "NPC_110Die_2";
						}
						bool flag2 = animationState.Play(dieAnimationName);
						odx.kji(4);
					}
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// Logic side of the state machine: counts down delays and chooses the next state.
		/// </summary>
		protected override void _processActiveStateState()
		{
			switch (curState) {
				case 0:
					// The exact match holds only on the first frame, before any decrement, so
					// audio clip 1 plays once per entrance.
					if (curStateDelay == stateDelayArray[0]) {
						_activeAudioClip(1, false);
					}
					curStateDelay -= Time.deltaTime;
					// When the entrance ends, the saved render queue is put back and the NPC
					// starts moving.
					if (curStateDelay <= 0f) {
						((Component)actorObject.transform.Find("NPC_Skin")).renderer.materials[0].renderQueue = oriQ;
						curState = 1;
					}
					break;
				case 1:
					// The target and skill position are refreshed every frame before the range
					// checks use them.
					_updateTarget();
					_resetSkill();
					if (!isBlurred()) {
						if (!isHugging()) {
							if (!isBackingUp()) {
								// Near range is checked first, so it wins. Its distance of about
								// 90 plus the target radius normally stays under the 300 minimum
								// of the far band.
								if (_skillNearAttackInRange()) {
									curState = 2;
									curStateDelay = stateDelayArray[2];
								} else if (_skillFarAttackInRange()) {
									// While chasing the player, a target whose collision type
									// matches the given type gets no arrow, and the NPC stays in
									// state 1.
									if (!isChasingPlayer() || !EntityClassifier.isColliderType((targetEntity as ICollision).collisionType(), 1073741824)) {
										curState = 5;
										curStateDelay = stateDelayArray[5];
									}
								}
							}
						}
					}
					break;
				case 2:
					_skillNearAttackInvoke();
					break;
				case 5:
					_skillFarAttackInvoke();
					break;
				case 3:
					_processDying();
					// Counts down from the 3.4 s dying delay.
					curStateDelay -= Time.deltaTime;
					// The death blink starts once the death delay has fallen to about 0.72
					// seconds, and only if it is not already flashing.
					if (curStateDelay <= 0.71999997f) {
						if (!dieFadeOut.IsFlashing()) {
							dieFadeOut.StartFlash(6);
						}
					}
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}

		/// <summary>
		/// Depth is shrunk by depthScale before measuring. Example: dx 60 and dz 50 give 60 and 40,
		/// a distance of about 72.1, which is in range since 72.1 &lt; 90 plus the target radius.
		/// </summary>
		protected bool _skillNearAttackInRange()
		{
			if (!hasTarget()) {
				return false;
			}
			Vector3 position = targetEntity.getPositionXYZ();
			float x = position.x - npcBody.position.x;
			float num = (position.z - npcBody.position.z) * depthScale;
			float num2 = Mathf.Sqrt(x * x + num * num);
			if (num2 < mNearAttackDis + targetEntity.getTargetRadius()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Has two phases. First it closes in at approachSpeed until within maxFarDis plus the
		/// target radius. Then it strikes every mAttackDelay until the target leaves
		/// nearAttackRange plus the radius, and returns to state 1 with the cooldown restarted.
		/// </summary>
		protected void _skillNearAttackInvoke()
		{
			if (!hasTarget()) {
				return;
			}
			Vector3 position = targetEntity.getPositionXYZ();
			if (_attack) {
				float x = position.x - npcBody.position.x;
				// Positive localScale.x is treated as facing −x, here and in the far attack, so
				// the body flips only when the target is behind it.
				if (x > 0f) {
					if (npcBody.localScale.x > 0f) {
						TransformExtension.setFacing(npcBody, -npcBody.localScale.z);
					}
				} else if (x < 0f && npcBody.localScale.x < 0f) {
					TransformExtension.setFacing(npcBody, npcBody.localScale.z);
				}
				// Entry sets mInterval to mAttackDelay, so the first hit lands 0.11 s after
				// contact and then every 0.11 s.
				mInterval -= Time.deltaTime;
				if (mInterval <= 0f) {
					mInterval = mAttackDelay;
					_nearAttackHit();
					if (!audioObjectList[2].isPlaying) {
						_activeAudioClip(2, false);
					}
				}
				// The leave distance (100) is larger than the engage distance (65), so the NPC
				// does not flicker between phases at the edge.
				if (!hasTarget() || Vector2.Distance(new Vector2(0f, 0f), new Vector2(position.x - npcBody.position.x, (position.z - npcBody.position.z) * depthScale)) > nearAttackRange + targetEntity.getTargetRadius()) {
					_attack = false;
					mInterval = 0f;
					stopSkillA();
					curState = 1;
					curStateDelay = stateDelayArray[1];
					mIntervalTime = NPC_110.COUNT_DOWN_TIME;
				}
			} else {
				// Direction uses raw depth, but both distance checks use depth scaled by 0.8.
				Vector2 vector = new Vector2(position.x - npcBody.position.x, (position.z - npcBody.position.z));
				Vector2 vector2 = vector.normalized;
				float num = vector2.x * approachSpeed * Time.deltaTime;
				float num2 = vector2.y * approachSpeed * Time.deltaTime;
				// y is rebuilt from the new z so height stays tied to depth.
				npcBody.position = new Vector3(npcBody.position.x + num, (npcBody.position.z + num2) * LevelConstants.Z_TO_Y_FACTOR, npcBody.position.z + num2);
				if (Vector2.Distance(new Vector2(0f, 0f), new Vector2(position.x - npcBody.position.x, (position.z - npcBody.position.z) * depthScale)) < maxFarDis + targetEntity.getTargetRadius()) {
					_attack = true;
					mInterval = mAttackDelay;
					gotoSkillA();
				}
			}
		}

		/// <summary>
		/// Chooses a point and passes it to CollisionManager.kjs: the target, else the player while
		/// chasing, else itself. Hugging, blurred and backing-up replace it with an offset from the
		/// body, in that order of priority.
		/// </summary>
		protected void _resetSkill()
		{
			if (isSkillLocked()) {
				return;
			}
			Vector3 position = npcBody.position;
			if (hasTarget()) {
				position = targetEntity.getPositionXYZ();
			} else if (isChasingPlayer()) {
				position = MonoBasicLevel.levelManager.getPlayerEntity().getPositionXYZ();
			}
			if (isHugging()) {
				position = npcBody.position + HugArrayOffset;
			} else if (isBlurred()) {
				position = npcBody.position + BlurArrayOffset;
			} else if (isBackingUp()) {
				position = npcBody.position + BackUpArrayOffset;
			}
			CollisionManager.kjs(this, position);
		}

		/// <summary>
		/// Ends this class's own near attack before the base interrupt runs.
		/// </summary>
		public override void interruptAttack(bool mode, bool isNormalAttack)
		{
			if (_attack) {
				_attack = false;
				stopSkillA();
			}
			base.interruptAttack(mode, isNormalAttack);
		}

		protected override void _lightOnHitted(bool mode, float backForce, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode atkMode, IEntity attackerEntity)
		{
			if (IsDead()) {
				return;
			}
			base._lightOnHitted(mode, backForce, feature, type, level, range, atkMode, attackerEntity);
			animationState[hitAnimationName].speed = 1f;
		}

		public override void beAttacked(int damage, float facetoAttacker)
		{
			if (IsDead()) {
				return;
			}
			// The incoming damage is scaled by the special-attack factor, the portrayer value and
			// the level's difficulty damage factor.
			damage = (int)(damage * (specialAtkFactor * monsterPortrayer * NPCData.getDamageFactor(MonoBasicLevel.levelManager.getNPC_LevelId(), getDifficultyLevel((List<int>)null))));
			// Any hit outside dying forces state 1, which abandons a near or far attack in
			// progress.
			if (curState != 3) {
				curState = 1;
				if (_attack) {
					_attack = false;
					stopSkillA();
				}
				// The cooldown is restarted only if it had already run out, so a cooldown still
				// running is not extended.
				if (mIntervalTime <= 0d) {
					mIntervalTime = NPC_110.COUNT_DOWN_TIME;
				}
				// Knock-back grows with damage along the attacker angle. Example: damage 10 at
				// angle 0 adds 10 to X and 0 to Y.
				blowUpSpeedX += damage * Mathf.Cos(facetoAttacker);
				blowUpSpeedY += damage * Mathf.Sin(facetoAttacker);
				// The slowed hit clip is set back to 1 in _lightOnHitted.
				animationState[hitAnimationName].speed = .3f;
			}
		}

		/// <summary>
		/// Uses unscaled distance and needs 300 ≤ d ≤ 800. The cooldown only counts down while the
		/// target is inside that band, so this check also advances the cooldown each frame it is
		/// called.
		/// </summary>
		protected bool _skillFarAttackInRange()
		{
			if (!hasTarget()) {
				return false;
			}
			Vector3 position = targetEntity.getPositionXYZ();
			float x = position.x - npcBody.position.x;
			float y = position.z - npcBody.position.z;
			float num = Mathf.Sqrt(x * x + y * y);
			if (num <= S_FAR_ATTACK_DIS) {
				if (num >= S_NEAR_ATTACK_DIS) {
					if (mIntervalTime > 0d) {
						mIntervalTime -= Time.deltaTime;
					}
					if (mIntervalTime <= 0d) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The first frame arms the draw and lights the arrow particle. The arrow leaves once, when
		/// the delay drops below 1.916 × (1 − 0.834) ≈ 0.318 s. When the delay is used up the NPC
		/// returns to state 1, restarts the cooldown and flags the take-arrow clip.
		/// </summary>
		protected virtual void _skillFarAttackInvoke()
		{
			if (!hasTarget()) {
				return;
			}
			Vector3 position = targetEntity.getPositionXYZ();
			if (curStateDelay == stateDelayArray[5]) {
				mbAttack = true;
				_arrowFired = false;
				((Component)npcBody.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle")).particleEmitter.emit = true;
			}
			curStateDelay -= Time.deltaTime;
			float num = stateDelayArray[5] * (1f - NPC_110.SHAKED_COEF);
			if (curStateDelay < num && !_arrowFired) {
				_arrowFired = true;
				if (npcBody.localScale.x > 0f) {
					Vector3 position2 = targetEntity.getPositionXYZ();
					// A target more than S_NEAR_ATTACK_DIS ahead in the facing direction is aimed
					// at. Otherwise the arrow goes to a point 300 ahead at the NPC's own depth.
					if (position2.x - npcBody.position.x + S_NEAR_ATTACK_DIS < 0f) {
						MonoBasicLevel.levelManager.getBulletManager().fireArrow((int)npcBody.position.x + (int)SHOT_FIRE_OFFSET.x, (int)SHOT_FIRE_OFFSET.y, npcBody.position.z + SHOT_FIRE_OFFSET.z, SHOT_FIRE_OFFSET_Y, (int)position.x, (int)position.z, SHOOTING_FACTOR, attackPortrayer, this, isArmorHostility);
					} else {
						MonoBasicLevel.levelManager.getBulletManager().fireArrow((int)npcBody.position.x + (int)SHOT_FIRE_OFFSET.x, (int)SHOT_FIRE_OFFSET.y, npcBody.position.z + SHOT_FIRE_OFFSET.z, SHOT_FIRE_OFFSET_Y, (int)npcBody.position.x - (int)S_NEAR_ATTACK_DIS, (int)npcBody.position.z, SHOOTING_FACTOR, attackPortrayer, this, isArmorHostility);
					}
				} else {
					Vector3 position3 = targetEntity.getPositionXYZ();
					if (position3.x - npcBody.position.x - S_NEAR_ATTACK_DIS > 0f) {
						MonoBasicLevel.levelManager.getBulletManager().fireArrow(npcBody.position.x - SHOT_FIRE_OFFSET.x, SHOT_FIRE_OFFSET.y, npcBody.position.z + SHOT_FIRE_OFFSET.z, SHOT_FIRE_OFFSET_Y, (int)position.x, (int)position.z, SHOOTING_FACTOR, attackPortrayer, this, isArmorHostility);
					} else {
						MonoBasicLevel.levelManager.getBulletManager().fireArrow(npcBody.position.x - SHOT_FIRE_OFFSET.x, SHOT_FIRE_OFFSET.y, npcBody.position.z + SHOT_FIRE_OFFSET.z, SHOT_FIRE_OFFSET_Y, (int)npcBody.position.x + (int)S_NEAR_ATTACK_DIS, (int)npcBody.position.z, SHOOTING_FACTOR, attackPortrayer, this, isArmorHostility);
					}
				}
			}
			if (curStateDelay <= 0d) {
				((Component)npcBody.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle")).particleEmitter.emit = false;
				curState = 1;
				curStateDelay = stateDelayArray[1];
				mIntervalTime = NPC_110.COUNT_DOWN_TIME;
				_takeArrow = true;
			}
		}

		/// <summary>
		/// The per-frame flags are cleared after the base processing so they last a single pass.
		/// </summary>
		protected override void _processForActiveState()
		{
			base._processForActiveState();
			mbAttack = false;
			_takeArrow = false;
		}

		public override void stopSkillA()
		{
			// While drawing an arrow the base stop is skipped, so the far attack is not cancelled
			// through this call.
			if (curState != 5) {
				base.stopSkillA();
			}
		}

		public override float getDepthScale()
		{
			return depthScale;
		}

		public override int getTrackedRadius()
		{
			// Example: nearAttackRange 100 and a target radius of 20 give 120; with no target it
			// is 100.
			return (int)nearAttackRange + (hasTarget() ? targetEntity.getTargetRadius() : 0);
		}

		public override AttackData monsterAttack(ICollision collisionRef)
		{
			Vector3 position = collisionRef.getPositionXYZ();
			// The hit angle comes from Atan2 of the depth and x differences between this NPC and
			// the collider.
			return DataLogicV2.adjustAttackData(new AttackData(getAttackerID(), AttackFactor, getAttackerCamp(), true, attackPortrayer, Mathf.Atan2(position.z - npcBody.position.z, position.x - npcBody.position.x), AttackData.AttackFeature.NORMAL, AttackData.AttackType.PROJECTILE, AttackData.AttackSource.NPC, AttackData.AttackRange.BLAST, AttackData.AttackMode.SOLO, AttackData.AttackLevel.COMMON));
		}

		public override void adjustBossLifeAndScale(float scaleX, float scaleZ)
		{
			base.adjustBossLifeAndScale(scaleX, scaleZ);
			// Only the z scale changes damage and arrow strength here.
			AttackFactor *= scaleZ;
			SHOOTING_FACTOR *= scaleZ;
		}
	}
}
