/*
 * Defines a component whose methods all have empty bodies, Awake included, so calls and callbacks
 * to it have no effect; only the AdWall constant carries a value.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoImmobPlugin : MonoBehaviour
	{
		public const string AdWall = "AdWall";

		public void Awake()
		{
		}

		public void RequestAdWall()
		{
		}

		public void ScoreQuery()
		{
		}

		public void ImmobViewDidReceiveAd(string adunitID)
		{
		}

		public void ImmobOnDismissScreen(string adInfo)
		{
		}

		public void ImmobOnPresentScreen()
		{
		}

		public void ImmobViewDidFailReceiveError(string adInfo)
		{
		}

		public void ImmobViewQueryScore(string adInfo)
		{
		}

		public void ImmobViewReduceScore(string adInfo)
		{
		}
	}
}
