namespace QuavaVan
{
	/// <summary>
	/// Bridge to the huawei channel's SDK.
	/// </summary>
	public class TheHuaweiAccountDelegate : TheBaseAccountDelegate
	{
		public TheHuaweiAccountDelegate() : base("huawei")
		{
		}

		/// <summary>
		/// The SDK would call the named method when the player switches account in its own page;
		/// no such page is shown here.
		/// </summary>
		public void setSwitchAccountListener(string callbackObject, string callbackMethod)
		{
		}
	}
}
