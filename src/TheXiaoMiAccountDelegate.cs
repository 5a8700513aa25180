namespace QuavaVan
{
	/// <summary>
	/// Bridge to the xiaomi channel's SDK.
	/// </summary>
	public class TheXiaoMiAccountDelegate : TheBaseAccountDelegate
	{
		public TheXiaoMiAccountDelegate() : base("xiaomi")
		{
		}
	}
}
