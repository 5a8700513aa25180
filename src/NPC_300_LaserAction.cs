using UnityEngine;

namespace QuavaVan
{
	public class NPC_300_LaserAction : BaseBossAction
	{
		private float laserDelay = 0f;

		private float hitTimer = 0f;

		private int hitCount = 0;

		public NPC_300_LaserAction(BaseBoss boss) : base(boss)
		{
		}

		public override void __nbd4fc42a21f1f860a1030e6e()
		{
			// The beam visual appears after 0.7 s. Damage ticks start at 1.2 s and repeat every
			// 0.3 s for 10 ticks, with the last at about 3.9 s.
			this.laserDelay = 0.7f;
			this.hitTimer = 1.2f;
			this.hitCount = 0;
		}

		public override void __nca358758f6d27e6cf4527293()
		{
			if (this.laserDelay > 0f)
			{
				this.laserDelay -= Time.deltaTime;
				if (this.laserDelay <= 0f)
				{
					(this.oiw as NPC_300).okw();
				}
			}
			if (this.hitCount < 10)
			{
				this.hitTimer -= Time.deltaTime;
				if (this.hitTimer < 0f)
				{
					(this.oiw as NPC_300).okx();
					this.hitTimer = 0.3f;
					this.hitCount++;
				}
			}
		}

		public override void __n452ba1ddef80246c48be7690()
		{
		}

		public void olw()
		{
			// Sets hitTimer to 0 and hitCount to its limit, so no further ticks fire. This only
			// holds while no start call follows.
			this.laserDelay = 0f;
			this.hitTimer = 0f;
			this.hitCount = 10;
		}
	}
}
