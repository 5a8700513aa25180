namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 16: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class ThePPSAccountManager : TheChannelAccountManager
	{
		public ThePPSAccountManager() : base(new ThePPSAccountDelegate(), "/pps") { }
	}
}
