namespace QuavaVan
{
	/// <summary>
	/// Bridge to the wandou channel's SDK.
	/// </summary>
	public class TheWandouAccountDelegate : TheBaseAccountDelegate
	{
		public TheWandouAccountDelegate() : base("wandou")
		{
		}
	}
}
