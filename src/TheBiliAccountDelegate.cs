namespace QuavaVan
{
	/// <summary>
	/// Bridge to the bili channel's SDK.
	/// </summary>
	public class TheBiliAccountDelegate : TheBaseAccountDelegate
	{
		public TheBiliAccountDelegate() : base("bili")
		{
		}
	}
}
