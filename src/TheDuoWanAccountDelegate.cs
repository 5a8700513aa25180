namespace QuavaVan
{
	/// <summary>
	/// Bridge to the Duowan channel's SDK, which is also told the player's level and when a
	/// session starts and stops; it keeps no record of them here.
	/// </summary>
	public class TheDuoWanAccountDelegate : TheBaseAccountDelegate
	{
		public TheDuoWanAccountDelegate() : base("duowan")
		{
		}

		public void setLevel(int level, string playerId)
		{
		}

		public void sessionStarted()
		{
		}

		public void sessionStopped()
		{
		}
	}
}
