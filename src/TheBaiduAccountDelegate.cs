namespace QuavaVan
{
	/// <summary>
	/// Bridge to the baidu channel's SDK.
	/// </summary>
	public class TheBaiduAccountDelegate : TheBaseAccountDelegate
	{
		public TheBaiduAccountDelegate() : base("baidu")
		{
		}
	}
}
