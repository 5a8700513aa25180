namespace QuavaVan
{
	/// <summary>
	/// A passive buff the player's properties switch on, with its interval, ratio and limit; it stays while the player lives.
	/// </summary>
	public class SecondEternalEngineBuff : BasePlayerBuff
	{
		private SafeFloat interval;
		private SafeFloat ratio;
		private SafeFloat limit;

		public SecondEternalEngineBuff(BasicPlayer player, float interval, float ratio, float limit) : base(9999999f, player, 59)
		{
			this.interval = new SafeFloat(interval);
			this.ratio = new SafeFloat(ratio);
			this.limit = new SafeFloat(limit);
		}

		protected override void OnUpdate()
		{
			if (!player.IsAlive())
			{
				Remove();
			}
		}
	}
}
