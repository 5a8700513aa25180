using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The loading screen's artwork, read once from the "LoadingCGData" list of the same
	/// Data/LoadingIndex asset the title screen takes its "IndexCGData" from: each entry's Id is the
	/// map template id it belongs to, its Path the texture to load.
	/// </summary>
	public class LoadingIndexData
	{
		public const string ASSET_NAME = "Data/LoadingIndex";

		private static Dictionary<int, FileMeta> loadingIndexes;

		private static void Load()
		{
			loadingIndexes = new Dictionary<int, FileMeta>();
			TextAsset textAsset = AssetBundleData.aaj(ASSET_NAME) as TextAsset;
			JSONNode list = JSON.Parse(textAsset.text)["LoadingCGData"];
			for (int i = 0; i < list.Count; i++)
			{
				int id = list[i]["Id"].AsInt;
				loadingIndexes[id] = new FileMeta(id, 0, list[i]["Path"], i);
			}
		}

		/// <summary>The ids of every artwork entry, in the order the asset lists them.</summary>
		public static List<int> GetLoadingIndexIds()
		{
			if (loadingIndexes == null)
			{
				Load();
			}
			return new List<int>(loadingIndexes.Keys);
		}

		public static FileMeta GetLoadingIndex(int id)
		{
			if (loadingIndexes == null)
			{
				Load();
			}
			return loadingIndexes[id];
		}
	}
}
