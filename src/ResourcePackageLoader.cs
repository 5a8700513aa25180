using System.IO;

namespace QuavaVan
{
	/// <summary>
	/// Readies the resource packages at start. A package's files are downloaded on demand by the
	/// pages that show them (DownloadTask), so the sync only makes sure the bundle folder they go
	/// to exists, and fails when it can't be made.
	/// </summary>
	public class ResourcePackageLoader
	{
		private static ResourcePackageLoader _instance;

		public static ResourcePackageLoader getInstance()
		{
			if (ResourcePackageLoader._instance == null)
			{
				ResourcePackageLoader._instance = new ResourcePackageLoader();
			}
			return ResourcePackageLoader._instance;
		}

		public void Sync(OnResourcePackageSyncComplete onComplete)
		{
			bool result = true;
			try
			{
				Directory.CreateDirectory(A.o.agz());
			}
			catch (IOException e)
			{
				SuperDebug.Log(3, "Resource package folder: " + e.Message);
				result = false;
			}
			onComplete(result);
		}
	}
}
