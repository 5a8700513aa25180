namespace QuavaVan
{
	/// <summary>
	/// Bridge to the 2144 channel's SDK.
	/// </summary>
	public class The2144AccountDelegate : TheBaseAccountDelegate
	{
		public The2144AccountDelegate() : base("2144")
		{
		}
	}
}
