namespace QuavaVan
{
	/// <summary>
	/// Bridge to the yyh channel's SDK.
	/// </summary>
	public class TheYYHAccountDelegate : TheBaseAccountDelegate
	{
		public TheYYHAccountDelegate() : base("yyh")
		{
		}
	}
}
