using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Makes the game's asset bundles ready at start. With bundles off (GlobalVars.aud) the data
	/// ships in Resources and there is nothing to load; otherwise the shared "Data/all" bundle is
	/// opened from the bundle folder and handed to AssetBundleData.
	/// </summary>
	public class MonoAssetBundleLoader : MonoBehaviour
	{
		public delegate void OnProgressCallBack(string text);

		public delegate void OnCompleteCallBack(bool finish);

		public static MonoAssetBundleLoader GetInstance()
		{
			GameObject gameObject = GameObject.Find("AssetBundleLoader");
			if (gameObject == null)
			{
				gameObject = new GameObject("AssetBundleLoader");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				return gameObject.AddComponent<MonoAssetBundleLoader>();
			}
			return gameObject.GetComponent<MonoAssetBundleLoader>();
		}

		/// <summary>
		/// The folder of the downloaded bundles.
		/// </summary>
		public static string BundlePath()
		{
			return A.o.agz();
		}

		public void Init(OnProgressCallBack onProgress, OnCompleteCallBack onComplete)
		{
			base.StartCoroutine(this.Load(onProgress, onComplete));
		}

		/// <summary>
		/// Reports false when the shared bundle is missing, and the caller tries again.
		/// </summary>
		private IEnumerator Load(OnProgressCallBack onProgress, OnCompleteCallBack onComplete)
		{
			if (GlobalVars.aud)
			{
				onProgress("0%");
				yield return null;
				AssetBundle bundle = AssetBundle.CreateFromFile(MonoAssetBundleLoader.BundlePath() + "/Data/all" + (GlobalVars.ats ? ".enc.unity3d" : ".unity3d"));
				if (bundle == null)
				{
					onComplete(false);
					yield break;
				}
				Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
				bundles["Data/all"] = bundle;
				AssetBundleData.aaj(bundles);
				onProgress("100%");
			}
			onComplete(true);
		}
	}
}
