/*
 * Per-frame brain and skill bases for bosses. BaseBossAI wraps one BaseBoss. Each frame its
 * OnUpdate runs StateCheck, which walks a chain of overridable hooks ending in
 * _MovementTargetReset, then picks one of four per-state hooks by the boss's state number.
 * BaseBossAction gives actions the same pattern, where each public update, start and stop entry
 * calls an overridable body. BaseBossSkill adds an index, a cooldown, a countdown timer and a
 * range, and its many alias methods forward to these few members.
 */
using UnityEngine;

namespace QuavaVan {
	public class BaseBossAI {
		protected BaseBoss m_BaseBoss;
		public BaseBossAI(BaseBoss _base) {
			m_BaseBoss = _base;
		}
		public virtual void OnUpdate() {
			// StateCheck runs before GetBossState is read, so anything the check chain changes on
			// the boss is seen by this frame's dispatch.
			StateCheck();
			// States 0 to 3 go to the idle, move, action and stunned hooks. Any other number
			// throws, the same range BaseBoss.UpdateStateMachine accepts.
			switch (m_BaseBoss.GetBossState()) {
				case 0: {
					UpdateInIdle();
					break;
				}
				case 1: {
					UpdateInMove();
					break;
				}
				case 2:
				{
					UpdateInAction();
					break;
				}
				case 3: {
					UpdateInStuned();
					break;
				}
				default: {
					throw new MoleExceptions.InvalidStateException();
				}
			}
		}
		protected virtual void StateCheck() {
			__nca358758f6d27e6cf4527293();
		}

		// The boss under the names the AIs use.
		protected BaseBoss theBoss { get { return m_BaseBoss; } }
		protected BaseBoss oiv { get { return m_BaseBoss; } }
		protected BaseBoss _owner { get { return m_BaseBoss; } }
		protected BaseBoss _npc { get { return m_BaseBoss; } }

		// Names the AIs give their per-frame checks; StateCheck hands on to the first and each to
		// the next.
		protected virtual void __nca358758f6d27e6cf4527293() { __ne77b9a9ae9e30b0dbdb6f510(); }
		protected virtual void __ne77b9a9ae9e30b0dbdb6f510() { __n2b4c342f5433ebe591a1da77(); }
		protected virtual void __n2b4c342f5433ebe591a1da77() { UpdateAI(); }
		/// <summary>
		/// Each hook in the chain ends by calling the next one, so an override that skips the base
		/// call cuts off every later hook. The last hook, _MovementTargetReset, does nothing by
		/// default.
		/// </summary>
		protected virtual void UpdateAI() { UpdateSkillsCD(); }
		protected virtual void UpdateSkillsCD() { SelectSkill(); }
		protected virtual void SelectSkill() { _AIUpdateAction(); }
		protected virtual void _AIUpdateAction() { _MovementTargetReset(); }
		protected virtual void _MovementTargetReset() {
		}

		protected virtual void CastSkillOnDeath() {
		}

		public virtual void AddMoreRandomAttack(int count) {
		}
		protected virtual void UpdateInIdle() {
		}
		protected virtual void UpdateInMove() {
		}
		protected virtual void UpdateInAction() {
		}
		protected virtual void UpdateInStuned() {
		}
	}
	public class BaseBossAction {
		protected BaseBoss m_BaseBoss;
		public BaseBossAction(BaseBoss _base) {
			m_BaseBoss = _base;
		}
		public virtual void OnUpdate() {
			__nca358758f6d27e6cf4527293();
		}

		// The boss under the names the actions use.
		protected BaseBoss oiw { get { return m_BaseBoss; } }
		protected BaseBoss _currentNPC { get { return m_BaseBoss; } }
		protected BaseBoss theBoss { get { return m_BaseBoss; } }

		// Names the actions give their update, start and stop; each hands on to the next.
		public virtual void __nca358758f6d27e6cf4527293() { OnUpdateAction(); }
		public virtual void OnUpdateAction() {
		}
		/// <summary>
		/// Start and stop follow the same pattern as update: the public alias calls the overridable
		/// body.
		/// </summary>
		public virtual void __nbd4fc42a21f1f860a1030e6e() { OnStartAction(); }
		public virtual void OnStartAction() {
		}
		public virtual void __n452ba1ddef80246c48be7690() { StopAction(); }
		public virtual void StopAction() {
		}
		public virtual void StateCheck() {
		}
		public virtual void UpdateInIdle() {
		}
	}
	public class BaseBossSkill : BaseBossAction {
		protected int m_skillIndex;
		protected global::SafeFloat m_cd;
		protected global::SafeFloat m_timer;
		protected float m_range;

		/// <summary>
		/// The timer passed in is the starting countdown. A value of zero or less makes the skill
		/// ready at once, as IsNormalAttack reads it.
		/// </summary>
		public BaseBossSkill(BaseBoss _base, int _idx, float _cd, float _timer, float _range) : base(_base) {
			m_skillIndex = _idx;
			m_cd = new global::SafeFloat(_cd);
			m_timer = new global::SafeFloat(_timer);
			m_range = _range;
		}
		public int GetSkillIndex() {
			return m_skillIndex;
		}
		/// <summary>
		/// Counts down only while positive, so the timer stops at the first value at or below zero.
		/// For example, 0.01 with a 0.016 frame ends at -0.006 and stays there.
		/// </summary>
		public void UpdateCDTimer() {
			if (m_timer.value > 0) {
				m_timer.value -= Time.deltaTime;
			}
		}
		/// <summary>
		/// True once the countdown has run out, meaning the skill is ready. Every readiness alias
		/// below returns this.
		/// </summary>
		public virtual bool IsNormalAttack() {
			if (m_timer.value > 0) {
				return false;
			}
			return true;
		}
		public float GetCD() {
			return m_cd.value;
		}
		public float GetTimer() {
			return m_timer.value;
		}
		/// <summary>
		/// Zeroing the timer makes the skill ready at once without waiting out the cooldown.
		/// </summary>
		public void ResetTimer() {
			m_timer.value = 0;
		}
		public float GetRange() {
			return m_range;
		}

		// The members above under the names the bosses and AIs use.
		public bool isOK() { return IsNormalAttack(); }
		public virtual bool _IsReady() { return IsNormalAttack(); }
		public bool IsSkillAvailable() { return _IsReady(); }
		public bool __ne77b9a9ae9e30b0dbdb6f510() { return _IsReady(); }
		public int GetID() { return GetSkillIndex(); }
		public int GetSkillId() { return GetSkillIndex(); }
		public int getSkillRuleID() { return GetSkillIndex(); }
		/// <summary>
		/// Runs OnUpdate, which for a skill restarts the cooldown rather than advancing anything.
		/// </summary>
		public void UpdateAI() { OnUpdate(); }
		public void castSkillOnDeathClientOnly() { castSkill(); }
		public float GetSkillCooldown() { return GetCD(); }
		/// <summary>A skill reaches its range around its boss: the centre and reach a boss's purify check reads.</summary>
		public Vector3 centerPos() { return m_BaseBoss.archorPos(); }
		public float charge() { return GetRange(); }
		public float _GetSelfCDTime() { return GetCD(); }
		public float getMyWatingTimeAfterReleaseSkill() { return GetTimer(); }
		public virtual void OnSkillReset() { ResetTimer(); }
		public void ResetSkillCD() { OnSkillReset(); }
		public void UpdateSkill() { UpdateCDTimer(); }
		public void updateCDsClientOnly() { UpdateCDTimer(); }
		public void AIUpdate() { UpdateCDTimer(); }
		public virtual void __nca358758f6d27e6cf4527293() {
		}
		public virtual void __nbd4fc42a21f1f860a1030e6e() {
		}
		public virtual void castSkill() {
		}
		public virtual void destroySkill() {
		}
		public virtual void apju() {
		}
		public virtual void _OnArmorBreakOver() {
		}
		/// <summary>
		/// Restarts the cooldown. With m_cd at 5 the timer becomes 5, and at 60 frames a second
		/// UpdateCDTimer needs about 300 frames before IsNormalAttack turns true again.
		/// </summary>
		public override void OnUpdate() {
			m_timer.value = m_cd.value;
		}
		public virtual void UpdateEffect() {
		}
	}
}
