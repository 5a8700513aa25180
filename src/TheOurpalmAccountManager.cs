namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 10: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheOurpalmAccountManager : TheChannelAccountManager
	{
		public TheOurpalmAccountManager() : base(new TheOurpalmAccountDelegate(), "/ourpalm") { }
	}
}
