namespace QuavaVan
{
	/// <summary>
	/// One sharing platform offered on the invite page; its key names the page's
	/// "ShareButton" + key child.
	/// </summary>
	public class BasePlatform
	{
		private global::OpenPlatformBase _openPlatform;

		public BasePlatform(global::OpenPlatformBase openPlatform)
		{
			this._openPlatform = openPlatform;
		}

		/// <summary>
		/// The platform's key.
		/// </summary>
		public string arva()
		{
			return this._openPlatform.name;
		}

		public void ShareText(string text)
		{
			this._openPlatform.ShareText(text);
		}
	}
}
