namespace QuavaVan
{
	/// <summary>
	/// The player is in chaos for the given time; the player's own logic reads that it is there
	/// and ends it early through its id.
	/// </summary>
	public class ChaosBuff : BasePlayerBuff
	{
		public ChaosBuff(BasicPlayer player, float duration) : base(duration, player, 67)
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
