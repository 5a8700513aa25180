namespace QuavaVan
{
	/// <summary>
	/// Bridge to the pps channel's SDK.
	/// </summary>
	public class ThePPSAccountDelegate : TheBaseAccountDelegate
	{
		public ThePPSAccountDelegate() : base("pps")
		{
		}
	}
}
