namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 14: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheOppoAccountManager : TheChannelAccountManager
	{
		public TheOppoAccountManager() : base(new TheOppoAccountDelegate(), "/oppo") { }
	}
}
