/*
 * Shared update and hit handling for NPCs driven by an Animator. Setup goes through
 * InitializeNPCG, which the full constructor calls and subclasses using the empty constructor must
 * call themselves. It runs BaseNPC setup, fetches the Animator, sets the animation layers and sets
 * a six-value HP bar layout. OnUpdate pauses and resumes animation and sound like the boss loop,
 * but drives the standard BaseNPC steps, the message queue, shields and status effects. Being
 * affected while moving arms m_AoEChargePrepare, and any nonzero hit clears it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan {
	public abstract class BaseNPCG : BaseNPC{
		protected Animator m_AnimationController;
		protected const int ANIMATION_LAYER_B_GUN = 3;
		protected const int ANIMATION_LAYER_B_MELEE = 4;
		protected const int ANIMATION_LAYER_B_MELEE_HIGH = 5;

		/// <summary>
		/// Not set in this class. IsIdle hashes m_stateNameIdle to compare with the animator.
		/// </summary>
		protected string m_stateNameIdle;
		protected string m_stateNameFlyingMove;
		protected string m_stateNameWalkingToFly;
		protected string m_stateNameFlyingToWalk;
		protected string m_stateNameMelee;
		protected string m_stateNameRange;

		protected bool m_AoEChargePrepare;

		public BaseNPCG(GameObject _entity, int _id, int _serverid, int _entityId, int _level, List<int> boundBoxTransform, List<int> actuatorTransform, List<int> attackTransform, List<int> damageTransform, List<int> controllerTransform, bool _isFlipped, bool _hpbar, int _targetpole) {
			InitializeNPCG(_entity, _id, _serverid, _entityId, _level, boundBoxTransform, actuatorTransform, attackTransform, damageTransform, controllerTransform, _isFlipped, _hpbar, _targetpole);
		}
		protected BaseNPCG() {
		}
		protected void InitializeNPCG(GameObject _entity, int _id, int _serverid, int _entityId, int _level, List<int> boundBoxTransform, List<int> actuatorTransform, List<int> attackTransform, List<int> damageTransform, List<int> controllerTransform, bool _isFlipped, bool _hpbar, int _targetpole) {
			Initialize(_entity, _id, _serverid, _entityId, _level, boundBoxTransform, actuatorTransform, attackTransform, damageTransform, controllerTransform, _isFlipped, _hpbar, _targetpole);
			m_AnimationController = animatedModel.GetComponent<Animator>();
			SetAnimationLayerWeight();
			m_AnimationController.SetInteger("State", 0);

			m_HPBarLayout = new float[6] {0.6f, 0f, 0f, 3.4f, 3.4f, 3.4f};
		}
		public void SetAnimationLayerWeight() {
			if (m_AnimationController.layerCount >= 2) {
				m_AnimationController.SetLayerWeight(1, 1.0f);
			}
			if (m_AnimationController.layerCount >= 3) {
				m_AnimationController.SetLayerWeight(2, 1.0f);
			}
		}
		/// <summary>
		/// Unlike the boss loop, a hidden entity is restored to m_size only when it is neither
		/// charging nor in action, and no mirroring is applied.
		/// </summary>
		public override void OnUpdate() {
			if (!m_initFlag) {
				m_initFlag = true;
			} else {
				if (m_entity.transform.localScale == Vector3.zero) {
					if (!IsCharging()) {
						if (!IsInAction()) {
							m_entity.transform.localScale = Vector3.one * m_size;
						}
					}
				}
			}
			if (MonoBasicLevel.levelManager.IsPause()) {
				if (m_AnimationController.speed != 0) {
					m_AnimationController.speed = 0;
					for (int i = 0; i < m_Sound.Count; i++) {
						if (m_Sound[i].isPlaying) {
							m_Sound[i].Pause();
						}
					}
				}
			} else {
				if (!IsDie() && !IsCharging() && !IsInAttack()) {
					//Resume Animation
					if (m_AnimationController.speed == 0) {
						m_AnimationController.speed = 1;
						SetAnimationLayerWeight();
						for (int i = 0; i < m_Sound.Count; i++) {
							if (m_Sound[i].time != 0) {
								ResumeAudioWithPitch(i, false);
							}
						}
					}
				} else {
					//Pause Animation
					if (m_AnimationController.speed != 0) {
						m_AnimationController.speed = 0;
						for (int i = 0; i < m_Sound.Count; i++) {
							if (m_Sound[i].isPlaying) {
								m_Sound[i].Pause();
							}
						}
					}
				}
				LayerUpdate();
				// Movement logic in BaseUpdate runs only when not overboard and free to act. A
				// charging, dead or attacking NPC is reset to its position if active, and an
				// overboard one gets neither.
				if (!m_overBoard && !IsCharging() && !IsDie() && !IsInAttack()) {
					BaseUpdate();
				} else if (IsCharging() || IsDie() || IsInAttack()) {
					if (m_isActive)
						ResetPosition();
				}
				BossAdditionalUpdate();

				MessageQueueUpdate();
				UpdateHPBar();

				if (keepTime > 0) {
					keepTime -= Time.deltaTime;
				} else if (keepTime == float.MinValue) {
					keepTime = .5f;
				}

				m_Buff.Update();

				if (m_Shield != null) {
					m_Shield.TimeUpdate();
				}
				if (m_Challenge != null) {
					m_Challenge.OnUpdate();
				}
				if (m_hpBarSys != null) {
					HpBarFlow();
				}
				if (m_statusEffect != null) {
					m_statusEffect.OnUpdate();
				}

				OtherEffectUpdate();
			}
		}
		public override bool IsIdle() {
			// Compares the base layer's current state hash with the hash of m_stateNameIdle.
			// During a transition Unity reports the state being left.
			return m_AnimationController.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash(m_stateNameIdle);
		}
		protected override void OnBeAttacked(bool isPlayer, float value, AttackData.AttackFeature attackFeature, AttackData.AttackType attackType, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode attackMode, IEntity _attacker) {
			// Caged NPCs and zero-value hits are ignored entirely. Any other hit goes to BaseNPC
			// handling and then cancels a prepared AoE charge.
			if (m_NPCStateMachine.inCage() || value == 0) {
				return;
			}
			base.OnBeAttacked(isPlayer, value, attackFeature, attackType, attackLevel, attackRange, attackMode, _attacker);
			m_AoEChargePrepare = false;
		}
		public override void OnBeAffected(int _index, float _time) {
			if (m_NPCStateMachine.inCage()) {
				return;
			}
			base.OnBeAffected(_index, _time);
			// Only while moving (state 1) does being affected arm m_AoEChargePrepare.
			if (m_currentState == 1) {
				m_AoEChargePrepare = true;
			}
		}
	}
}
