using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The component of the level scene's "BasicLevel" object: it makes the level's manager, which
	/// every in-level class reaches through the static levelManager, and drives it each frame.
	/// </summary>
	public class MonoBasicLevel : MonoBehaviour
	{
		public static LevelManagerV2 levelManager;

		private void Awake() {
			levelManager = new LevelManagerV2();
			levelManager.ahaj = this;
		}

		private void Start() {
			// Players and pets are created once the scene's objects are awake.
			levelManager.ahal();
		}

		private void Update() {
			levelManager.aham();
		}
	}
}
