using UnityEngine;

namespace QuavaVan {
	/// <summary>
	/// Runs one handler per boss state each frame. StateCheck runs first so that it can act before
	/// the state is dispatched.
	/// </summary>
	public class BaseBossAI {
		protected BaseBoss m_BaseBoss;
		public BaseBossAI(BaseBoss _base) {
			m_BaseBoss = _base;
		}
		public virtual void OnUpdate() {
			StateCheck();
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
		}
		public virtual void StateCheck() {
		}
		public virtual void UpdateInIdle() {
		}
	}
	/// <summary>
	/// A boss skill with a cooldown. The timer counts down to zero, and the skill is usable as a
	/// normal attack once the timer is zero or less.
	/// </summary>
	public class BaseBossSkill : BaseBossAction {
		protected int m_skillIndex;
		protected global::SafeFloat m_cd;
		protected global::SafeFloat m_timer;
		protected float m_range;

		public BaseBossSkill(BaseBoss _base, int _idx, float _cd, float _timer, float _range) : base(_base) {
			m_skillIndex = _idx;
			m_cd = new global::SafeFloat(_cd);
			// Both timer values are kept in SafeFloat and read through .value.
			m_timer = new global::SafeFloat(_timer);
			m_range = _range;
		}
		public int GetSkillIndex() {
			return m_skillIndex;
		}
		public void UpdateCDTimer() {
			// The timer may end slightly below zero. IsNormalAttack still treats that as ready.
			if (m_timer.value > 0) {
				m_timer.value -= Time.deltaTime;
			}
		}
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
		public void ResetTimer() {
			m_timer.value = 0;
		}
		public float GetRange() {
			return m_range;
		}
		/// <summary>
		/// Each call restarts the cooldown to its full length, so it must run only when the skill
		/// is actually used.
		/// </summary>
		public override void OnUpdate() {
			m_timer.value = m_cd.value;
		}
		public virtual void UpdateEffect() {
		}
	}
}
