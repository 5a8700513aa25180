namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 3: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class The2144AccountManagerV2 : TheChannelAccountManager
	{
		public The2144AccountManagerV2() : base(new The2144AccountDelegate(), "/2144") { }
	}
}
