namespace QuavaVan
{
	/// <summary>
	/// Account manager for distribution channel 2: the player signs in through the channel's
	/// SDK; bind and switch hooks are empty, as the channel keeps its accounts itself.
	/// </summary>
	public class TheBiliAccountManagerV2 : TheChannelAccountManager
	{
		public TheBiliAccountManagerV2() : base(new TheBiliAccountDelegate(), "/bili") { }
	}
}
