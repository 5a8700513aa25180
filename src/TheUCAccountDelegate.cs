namespace QuavaVan
{
	/// <summary>
	/// Bridge to the uc channel's SDK.
	/// </summary>
	public class TheUCAccountDelegate : TheBaseAccountDelegate
	{
		public TheUCAccountDelegate() : base("uc")
		{
		}
	}
}
