/*
 * Defines a component whose methods all have empty bodies, Awake included, so calls and callbacks
 * to it have no effect.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoDomobPlugin : MonoBehaviour
	{
		public void Awake()
		{
		}

		public void RequestAdWallDomob()
		{
		}

		public void ScoreQuery()
		{
		}

		public void FinishedLoading(string nonSense)
		{
		}

		public void DomobOnDismissScreen(string adInfo)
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
