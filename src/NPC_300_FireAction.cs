/*
 * Fires one bullet through NPC_300.okv 0.75 s after the start call. By default it aims 600 units
 * ahead along x at the boss's own z, and aims at the target only when the target is ahead within
 * the band checked below. ols cancels a pending shot.
 */
using UnityEngine;

namespace QuavaVan
{
	public class NPC_300_FireAction : BaseBossAction
	{
		private float fireDelay = 0f;

		public NPC_300_FireAction(BaseBoss boss) : base(boss)
		{
		}

		public override void __nbd4fc42a21f1f860a1030e6e()
		{
			this.fireDelay = 0.75f;
		}

		public override void __nca358758f6d27e6cf4527293()
		{
			if ((double)this.fireDelay > 0.0)
			{
				this.fireDelay -= Time.deltaTime;
				if ((double)this.fireDelay <= 0.0)
				{
					this.Fire();
				}
			}
		}

		private void Fire()
		{
			// The offset is -600 when __n1f18d650d205d71d934c3646 is true and +600 otherwise, so
			// that flag also gives the side counted as ahead in the band check.
			float targetX = this.oiw.__nbd4fc42a21f1f860a1030e6e().x + ((!this.oiw.__n1f18d650d205d71d934c3646()) ? 600f : -600f);
			float targetZ = this.oiw.__nbd4fc42a21f1f860a1030e6e().z;
			if (this.oiw.HasMoveTarget())
			{
				IAttackeeV2 target = this.oiw.apiy();
				float dx = target.__nbd4fc42a21f1f860a1030e6e().x - this.oiw.apiw().position.x;
				// With the flag true and the boss at x 0, a target at -400 is in the (-1000, -250)
				// band and gets aimed at directly. A target at -100 is too close, so the shot goes
				// to -600 instead.
				if (((double)dx > -1000.0 && (double)dx < -250.0 && this.oiw.__n1f18d650d205d71d934c3646()) || ((double)dx < 1000.0 && (double)dx > 250.0 && !this.oiw.__n1f18d650d205d71d934c3646()))
				{
					targetX = target.__nbd4fc42a21f1f860a1030e6e().x;
					targetZ = target.__nbd4fc42a21f1f860a1030e6e().z;
				}
			}
			(this.oiw as NPC_300).okv(targetX, targetZ);
		}

		public override void __n452ba1ddef80246c48be7690()
		{
		}

		public void ols()
		{
			this.fireDelay = 0f;
		}
	}
}
