/*
 * Unity component that stores an InsideWorldInfiniteLevelButton and relays DoRefresh to its
 * UpdateInfo and DoPassingRefresh to its showTempMaxMapText.
 */
using UnityEngine;

namespace QuavaVan {
public class MonoInsideWorldInfiniteButtonScript : MonoBehaviour {
		
		[System.NonSerialized]
		private InsideWorldInfiniteLevelButton infiniteLevelButton;

		public void Awake() {
		
		}

		// Use this for initialization
		public void Start () {
			
		}
		
		// Update is called once per frame
		public void Update () {
						
		}
	
		/// <summary>
		/// Must be called before DoRefresh or DoPassingRefresh, since both call through the stored
		/// button.
		/// </summary>
		public void Init(InsideWorldInfiniteLevelButton baseBtn) {
			infiniteLevelButton = baseBtn;
		}
	
		public void DoRefresh() {
			infiniteLevelButton.UpdateInfo();
		}
		
		public void DoPassingRefresh() {
			infiniteLevelButton.showTempMaxMapText();
		}
	}
}
