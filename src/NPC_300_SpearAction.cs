/*
 * After the start call, schedules three timed events along the facing direction: at 2.033 s a
 * 500-unit dash begins, at 2.05 s the spear effect and hit checks run, and at 2.067 s a further
 * 100-unit move begins. Both moves set x through apiw().aopq each frame from a Lerp. omi zeroes
 * every timer, which stops all of them.
 */
using UnityEngine;

namespace QuavaVan
{
	public class NPC_300_SpearAction : BaseBossAction
	{
		/// <summary>
		/// Time until oky and okz run; they fire once, on the frame it crosses zero.
		/// </summary>
		private float thunderDelay = 0f;

		private float dashDelay = 0f;

		private float dashTimer = 0f;

		private float dashStartX = 0f;

		private float dashEndX = 0f;

		/// <summary>
		/// Dash length in seconds, which is about two frames at 60 fps.
		/// </summary>
		private float dashDuration = 0f;

		private float recoilDelay = 0f;

		private float recoilTimer = 0f;

		private float recoilStartX = 0f;

		private float recoilEndX = 0f;

		private float recoilDuration = 0f;

		public NPC_300_SpearAction(BaseBoss boss) : base(boss)
		{
		}

		public override void __nbd4fc42a21f1f860a1030e6e()
		{
			this.thunderDelay = 2.05f;
			this.dashDelay = 2.033f;
			this.dashTimer = 0f;
			this.recoilDelay = 2.067f;
			this.recoilTimer = 0f;
		}

		public override void __nca358758f6d27e6cf4527293()
		{
			if (this.thunderDelay > 0f)
			{
				this.thunderDelay -= Time.deltaTime;
				if (this.thunderDelay <= 0f)
				{
					(this.oiw as NPC_300).oky();
					(this.oiw as NPC_300).okz();
				}
			}
			if (this.dashDelay > 0f)
			{
				this.dashDelay -= Time.deltaTime;
				if (this.dashDelay <= 0f)
				{
					// Start and end are read when the delay expires, so the dash begins from
					// wherever the boss stands at that moment.
					this.dashStartX = this.oiw.apiw().position.x;
					this.dashEndX = this.dashStartX + ((!this.oiw.__n1f18d650d205d71d934c3646()) ? 500f : -500f);
					this.dashDuration = 0.03399992f;
					this.dashTimer = this.dashDuration;
				}
			}
			if (this.dashTimer > 0f)
			{
				this.dashTimer -= Time.deltaTime;
				if (this.dashTimer > 0f)
				{
					// t runs from 1 down to 0 as the timer drains, so x moves from start to end;
					// halfway through a 0.034 s dash, x is 250 for a dash from 0 to 500.
					this.oiw.apiw().aopq(Mathf.Lerp(this.dashEndX, this.dashStartX, this.dashTimer / this.dashDuration));
				}
				else
				{
					// On the last frame x is snapped to the end point and the timer is clamped to
					// 0, so the move ends exactly there.
					this.dashTimer = 0f;
					this.oiw.apiw().aopq(this.dashEndX);
				}
			}
			if (this.recoilDelay > 0f)
			{
				this.recoilDelay -= Time.deltaTime;
				if (this.recoilDelay <= 0f)
				{
					// Read from the current x, so the 100-unit move chains on from where the dash
					// left the boss.
					this.recoilStartX = this.oiw.apiw().position.x;
					this.recoilEndX = this.recoilStartX + ((!this.oiw.__n1f18d650d205d71d934c3646()) ? 100f : -100f);
					// About 0.416 s, so the move ends roughly 2.48 s after the start call.
					this.recoilDuration = 0.41600013f;
					this.recoilTimer = this.recoilDuration;
				}
			}
			if (this.recoilTimer > 0f)
			{
				this.recoilTimer -= Time.deltaTime;
				if (this.recoilTimer > 0f)
				{
					this.oiw.apiw().aopq(Mathf.Lerp(this.recoilEndX, this.recoilStartX, this.recoilTimer / this.recoilDuration));
				}
				else
				{
					this.recoilTimer = 0f;
					// Snaps to the end point and clamps the timer, as the dash does.
					this.oiw.apiw().aopq(this.recoilEndX);
				}
			}
		}

		public override void __n452ba1ddef80246c48be7690()
		{
		}

		public void omi()
		{
			this.thunderDelay = 0f;
			this.dashDelay = 0f;
			this.dashTimer = 0f;
			this.recoilDelay = 0f;
			this.recoilTimer = 0f;
		}
	}
}
