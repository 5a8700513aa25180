namespace QuavaVan
{
	/// <summary>
	/// Bridge to the oppo channel's SDK.
	/// </summary>
	public class TheOppoAccountDelegate : TheBaseAccountDelegate
	{
		public TheOppoAccountDelegate() : base("oppo")
		{
		}
	}
}
