namespace QuavaVan
{
	/// <summary>
	/// Bridge to the dandle channel's SDK.
	/// </summary>
	public class TheDandleAccountDelegate : TheBaseAccountDelegate
	{
		public TheDandleAccountDelegate() : base("dandle")
		{
		}
	}
}
