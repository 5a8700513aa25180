/*
 * Shows a loading picture while the scene named by SceneGeneralLogic loads asynchronously. Awake
 * picks a random picture, preferring entries whose id matches a map template id of the current
 * levels, and finds the progress dot. Start frees unused assets, then LoadLevelWithProgress moves
 * the dot as progress rises and removes this component once loading is done.
 */
using System.Collections;
using System.Collections.Generic;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
	public class MonoTheLoading : MonoBehaviour
	{
		private const int TEXTURE_WIDTH = 1136;

		private const int TEXTURE_HEIGHT = 640;

		private const int TOTAL_STEP = 3;

		private const float TOTAL_LOADING_SECONDS = 2f;

		private const string DOT_NAME = "MenusV2/Loading/LoadingDot";

		private const int DOT_RIGHT_INTERVAL = 37;

		private string m_SceneName;

		private GameObject mBGObj;

		private Transform mLoadingDot;

		private int mCurrentStep;

		private float mDotPosX;

		public MonoTheLoading()
		{
		}

		public void Awake()
		{
			m_SceneName = SceneGeneralLogic.GetSceneName();
			mBGObj = GameObject.Find("LoadingCG");
			int peRealmLevelTemplateID = LevelGeneralLogicV2.GetPeRealmLevelTemplateID();
			int peBarrierLevelTemplateID = LevelGeneralLogicV2.GetPeBarrierLevelTemplateID();
			List<int> mapTemplateIDs = MapGeneralLogicDataV2.GetMapTemplateIDs(peRealmLevelTemplateID, peBarrierLevelTemplateID);
			List<int> loadingIndexIds = LoadingIndexData.GetLoadingIndexIds();
			List<int> list = new List<int>();
			// Keeps map ids that also appear among the loading ids; the inner break stops each map
			// id from being added more than once.
			foreach (int current in mapTemplateIDs)
			{
				foreach (int current2 in loadingIndexIds)
				{
					if (current == current2)
					{
						list.Add(current);
						break;
					}
				}
			}
			// With no match, every loading picture is a candidate.
			if (list.Count == 0)
			{
				list = loadingIndexIds;
			}
			// The integer Range excludes its upper bound, so the index always falls inside the
			// list.
			int index = UnityEngine.Random.Range(0, list.Count);
			string localFilePath = LoadingIndexData.GetLoadingIndex(list[index]).LocalFilePath;
			Texture2D mainTexture = AssetBundleManager.GetInstance().LoadAsset(localFilePath) as Texture2D;
			GeneralUIHelper.CreateRect(mBGObj, mainTexture, 1136, 640);
			mBGObj.transform.localScale = GlobalVars.GetBgScaleVector();
			mLoadingDot = mBGObj.transform.Find("LoadDot");
			mDotPosX = mLoadingDot.position.x;
		}

		public IEnumerator Start()
		{
			AssetBundleManager.GetInstance().Cleanup();
			yield return Resources.UnloadUnusedAssets();
			System.GC.Collect();
			yield return StartCoroutine(LoadLevelWithProgress());
		}

		public IEnumerator LoadLevelWithProgress()
		{
			AsyncOperation downOp = Application.LoadLevelAsync(m_SceneName);
            Vector3 bgScaleVector = GlobalVars.GetBgScaleVector();

			while (!downOp.isDone)
			{
                // Each 0.15 of progress is one step, clamped to 0..2: progress 0.2 gives step 1,
                // and 0.45 gives 3, clamped to 2. The dot moves 37 units per step, scaled by the
                // background's x scale, from its position in Awake.
                mCurrentStep = (int)(downOp.progress / 0.15f);
                mCurrentStep = Mathf.Clamp(mCurrentStep, 0, 2);

				mLoadingDot.transform.SetPositionX(mDotPosX + (mCurrentStep * 37) * bgScaleVector.x);
                yield return null;
			}
			Destroy(this);
			yield return Resources.UnloadUnusedAssets();
		}
	}
}
