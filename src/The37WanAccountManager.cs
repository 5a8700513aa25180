namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 13: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class The37WanAccountManager : TheChannelAccountManager
	{
		public The37WanAccountManager() : base(new The37WanAccountDelegate(), "/37wan") { }
	}
}
