namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 5: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheQihooAccountManager : TheChannelAccountManager
	{
		public TheQihooAccountManager() : base(new TheQihooAccountDelegate(), "/qihoo") { }
	}
}
