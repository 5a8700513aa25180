/*
 * Defines a component whose methods all have empty bodies, Awake included, so any call or callback
 * to it has no effect.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoDianruPlugin : MonoBehaviour
	{
		public void Awake()
		{
		}

		public void RequestAdWall()
		{
		}

		public void ScoreQuery()
		{
		}

		public void DianruOnDismissScreen(string adInfo)
		{
		}

		public void DidReceiveGetScoreResult(string scoreStr)
		{
		}

		public void DidReceiveSpendScoreResult(string successStr)
		{
		}
	}
}
