namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 20: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheLenovoAccountManager : TheChannelAccountManager
	{
		public TheLenovoAccountManager() : base(new TheLenovoAccountDelegate(), "/lenovo") { }
	}
}
