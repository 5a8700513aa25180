namespace QuavaVan
{
	/// <summary>
	/// A passive field the player's properties switch on, with its interval, range and ratio; it stays while the player lives.
	/// </summary>
	public class KokoroFieldBuff : BasePlayerBuff
	{
		private SafeFloat interval;
		private SafeFloat range;
		private SafeFloat ratio;

		public KokoroFieldBuff(BasicPlayer player, float interval, float range, float ratio) : base(9999999f, player, 57)
		{
			this.interval = new SafeFloat(interval);
			this.range = new SafeFloat(range);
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
