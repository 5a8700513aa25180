using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A mini game of the map: the manager starts it on a stage's view, steps it every frame and
	/// ends it; the game asks the manager about touches and tells it when it is done.
	/// </summary>
	public abstract class BaseMiniGame
	{
		protected MiniGameManager miniGameMgr;

		protected BaseMiniGame(MiniGameManager miniGameMgr)
		{
			this.miniGameMgr = miniGameMgr;
		}

		/// <summary>
		/// Builds the game's objects under the given view.
		/// </summary>
		public abstract void Init(Transform relativeView);

		public abstract void Update();

		public abstract void Destroy();

		// The manager starts, steps and ends the game under these names.
		public void __nbd4fc42a21f1f860a1030e6e(Transform relativeView)
		{
			this.Init(relativeView);
		}

		public void __n452ba1ddef80246c48be7690()
		{
			this.Update();
		}

		public void __nca358758f6d27e6cf4527293()
		{
			this.Destroy();
		}
	}
}
