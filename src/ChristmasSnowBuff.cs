namespace QuavaVan
{
	/// <summary>
	/// A passive buff the player's costume or passive properties switch on; it stays while the
	/// player lives, and the player's own logic reads that it is there.
	/// </summary>
	public class ChristmasSnowBuff : BasePlayerBuff
	{
		public ChristmasSnowBuff(BasicPlayer player) : base(9999999f, player, 33)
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
