namespace QuavaVan
{
	/// <summary>
	/// Bridge to the amigo channel's SDK.
	/// </summary>
	public class TheAmigoAccountDelegate : TheBaseAccountDelegate
	{
		public TheAmigoAccountDelegate() : base("amigo")
		{
		}
	}
}
