namespace QuavaVan
{
	/// <summary>
	/// Bridge to the qihoo channel's SDK.
	/// </summary>
	public class TheQihooAccountDelegate : TheBaseAccountDelegate
	{
		public TheQihooAccountDelegate() : base("qihoo")
		{
		}
	}
}
