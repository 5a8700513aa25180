namespace QuavaVan
{
	/// <summary>
	/// Bridge to the buka channel's SDK.
	/// </summary>
	public class TheBukaAccountDelegate : TheBaseAccountDelegate
	{
		public TheBukaAccountDelegate() : base("buka")
		{
		}
	}
}
