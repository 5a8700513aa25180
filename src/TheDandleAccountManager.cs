namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 9: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheDandleAccountManager : TheChannelAccountManager
	{
		public TheDandleAccountManager() : base(new TheDandleAccountDelegate(), "/dandle") { }
	}
}
