namespace QuavaVan
{
	/// <summary>
	/// Bridge to the lenovo channel's SDK.
	/// </summary>
	public class TheLenovoAccountDelegate : TheBaseAccountDelegate
	{
		public TheLenovoAccountDelegate() : base("lenovo")
		{
		}
	}
}
