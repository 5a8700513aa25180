namespace QuavaVan
{
	/// <summary>
	/// Bridge to the baomihua channel's SDK.
	/// </summary>
	public class TheBaomihuaAccountDelegate : TheBaseAccountDelegate
	{
		public TheBaomihuaAccountDelegate() : base("baomihua")
		{
		}
	}
}
