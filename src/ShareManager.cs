namespace QuavaVan
{
	/// <summary>
	/// Lists the sharing platforms installed on the device and shares the player's invite text
	/// (the "share your code" line and the invite code) through one of them.
	/// </summary>
	public class ShareManager
	{
		private static ShareManager _instance;

		public static ShareManager anna()
		{
			if (ShareManager._instance == null)
			{
				ShareManager._instance = new ShareManager();
			}
			return ShareManager._instance;
		}

		/// <summary>
		/// The installed platforms, in the order the SDK lists them.
		/// </summary>
		public BasePlatform[] arvc()
		{
			global::OpenPlatformBase[] installed = global::OpenPlatformBase.GetInstalledPlatforms();
			BasePlatform[] platforms = new BasePlatform[installed.Length];
			for (int i = 0; i < installed.Length; i++)
			{
				platforms[i] = new BasePlatform(installed[i]);
			}
			return platforms;
		}

		public void ShareText(BasePlatform platform)
		{
			platform.ShareText(LocalizationGeneralLogicData.GetText(10249) + " " + FriendGeneralLogicV2.aqei());
		}
	}
}
