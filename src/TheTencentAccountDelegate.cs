namespace QuavaVan
{
	/// <summary>
	/// Bridge to the tencent channel's SDK.
	/// </summary>
	public class TheTencentAccountDelegate : TheBaseAccountDelegate
	{
		public TheTencentAccountDelegate() : base("tencent")
		{
		}
	}
}
