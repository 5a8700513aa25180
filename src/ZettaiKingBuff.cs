namespace QuavaVan
{
	/// <summary>
	/// A buff the player's properties switch on for the given time, with its interval, ratio and limit.
	/// </summary>
	public class ZettaiKingBuff : BasePlayerBuff
	{
		private SafeFloat interval;
		private SafeFloat ratio;
		private SafeFloat limit;

		public ZettaiKingBuff(BasicPlayer player, float interval, float ratio, float limit, float time) : base(time, player, 60)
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
