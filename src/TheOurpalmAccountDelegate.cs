namespace QuavaVan
{
	/// <summary>
	/// Bridge to the Ourpalm channel's SDK; its customer service and fan pages (mode 1 and 2)
	/// belong to the SDK and show nothing here.
	/// </summary>
	public class TheOurpalmAccountDelegate : TheBaseAccountDelegate
	{
		public TheOurpalmAccountDelegate() : base("ourpalm")
		{
		}

		public void setGameInfo(int mode, string serverUrl, string playerId, string playerLevel)
		{
		}
	}
}
