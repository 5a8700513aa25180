namespace QuavaVan
{
	/// <summary>
	/// Bridge to the 37wan channel's SDK.
	/// </summary>
	public class The37WanAccountDelegate : TheBaseAccountDelegate
	{
		public The37WanAccountDelegate() : base("37wan")
		{
		}
	}
}
