namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 27: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheBaiduAccountManager : TheChannelAccountManager
	{
		public TheBaiduAccountManager() : base(new TheBaiduAccountDelegate(), "/baidu") { }
	}
}
