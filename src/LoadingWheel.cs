/*
 * Shows, hides and checks named loading wheels. Each wheel is found by a tag equal to its name, so
 * the name must be a tag defined in the project. Show reuses an existing wheel and only moves it.
 */
using UnityEngine;

namespace QuavaVan
{
	public class LoadingWheel
	{
		public const string prefabPath = "MenusV2/General/LoadingWheel";

		public static void Show(string name = "LoadingWheel")
		{
            Show(0f, 0f, name);
		}

		/// <summary>
		/// A wheel is instantiated from the asset cache only when none with this tag exists. It is
		/// then placed at the given local x and y; both default to 0.
		/// </summary>
		public static void Show(float loadingLabelX, float loadingLabelY, string name = "LoadingWheel")
		{
			GameObject wheel = GameObject.FindWithTag(name);
			if (wheel == null)
			{
				wheel = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetCache("MenusV2/General/LoadingWheel")) as GameObject;
				wheel.name = name;
				wheel.tag = name;
			}
			TransformExtension.SetLocalPositionX(wheel.transform, loadingLabelX);
			TransformExtension.SetLocalPositionY(wheel.transform, loadingLabelY);
		}

		public static void Hide(string name = "LoadingWheel")
		{
			GameObject gameObject = GameObject.FindWithTag(name);
			if (gameObject != null)
			{
				// FindWithTag returns one match, so only one wheel with this tag is destroyed per
				// call.
				UnityEngine.Object.Destroy(gameObject);
			}
		}

		public static bool IsShowing(string name = "LoadingWheel")
		{
            return GameObject.FindWithTag(name) != null;
		}
	}
}
