namespace QuavaVan
{
	/// <summary>
	/// Bridge to the Taiwan channel's SDK, which also shows its own toolbar, invite page and
	/// sharing page; those pages belong to the SDK and show nothing here.
	/// </summary>
	public class TheTaiwanAccountDelegate : TheBaseAccountDelegate
	{
		public TheTaiwanAccountDelegate() : base("taiwan")
		{
		}

		public void showToolBar(string serverCode, string playerId, string playerLevel)
		{
		}

		public void showInviteView(string appId, string playerId, string playerLevel)
		{
		}

		public void fBShare(string title, string text, string url, string callbackObject, string callbackMethod)
		{
		}
	}
}
