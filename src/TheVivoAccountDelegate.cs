namespace QuavaVan
{
	/// <summary>
	/// Bridge to the vivo channel's SDK.
	/// </summary>
	public class TheVivoAccountDelegate : TheBaseAccountDelegate
	{
		public TheVivoAccountDelegate() : base("vivo")
		{
		}
	}
}
