/*
 * Delays the claw hit 0.2 s after the start call. After that delay, if the boss still has a target
 * with dx at or below 0 when __n1f18d650d205d71d934c3646 is true, or at or above 0 when it is
 * false, the target goes to NPC_300.okr(target). olp zeroes the delay, which drops a pending hit.
 */
using UnityEngine;

namespace QuavaVan
{
	public class NPC_300_ClawAction : BaseBossAction
	{
		private float clawDelay = 0f;

		public NPC_300_ClawAction(BaseBoss boss) : base(boss)
		{
		}

		public override void __nbd4fc42a21f1f860a1030e6e()
		{
			this.clawDelay = 0.2f;
		}

		public override void __nca358758f6d27e6cf4527293()
		{
			// Acts only on the frame the delay crosses zero; with a delay already at 0 nothing
			// happens, which is how olp cancels.
			if ((double)this.clawDelay > 0.0)
			{
				this.clawDelay -= Time.deltaTime;
				if ((double)this.clawDelay <= 0.0)
				{
					this.TryClaw();
				}
			}
		}

		private void TryClaw()
		{
			if (!this.oiw.HasMoveTarget())
			{
				return;
			}
			IAttackeeV2 target = this.oiw.apiy();
			float dx = target.__nbd4fc42a21f1f860a1030e6e().x - this.oiw.apiw().position.x;
			if (((double)dx <= 0.0 && this.oiw.__n1f18d650d205d71d934c3646()) || ((double)dx >= 0.0 && !this.oiw.__n1f18d650d205d71d934c3646()))
			{
				(this.oiw as NPC_300).okr(target);
			}
		}

		public override void __n452ba1ddef80246c48be7690()
		{
		}

		public void olp()
		{
			this.clawDelay = 0f;
		}
	}
}
