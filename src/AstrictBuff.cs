namespace QuavaVan
{
	/// <summary>
	/// A passive buff the player's properties switch on, with its interval and ratio; it stays while the player lives.
	/// </summary>
	public class AstrictBuff : BasePlayerBuff
	{
		private SafeFloat interval;
		private SafeFloat ratio;

		public AstrictBuff(float interval, float ratio, BasicPlayer player) : base(9999999f, player, 53)
		{
			this.interval = new SafeFloat(interval);
			this.ratio = new SafeFloat(ratio);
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
