namespace QuavaVan
{
	/// <summary>
	/// The short window after a block in which the player strikes back; the player's own logic
	/// reads that it is there.
	/// </summary>
	public class BlockCounterBuff : BasePlayerBuff
	{
		private const float BLOCK_COUNTER_TIME = 1f;

		public BlockCounterBuff(BasicPlayer player) : base(BLOCK_COUNTER_TIME, player, 61)
		{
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
