namespace QuavaVan
{
	/// <summary>
	/// Bridge to the youku channel's SDK.
	/// </summary>
	public class TheYoukuAccountDelegate : TheBaseAccountDelegate
	{
		public TheYoukuAccountDelegate() : base("youku")
		{
		}
	}
}
