using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The main menu's tab bar, tagged "MainMenuTab": it owns the menus' UI audio and shows which
    /// tab is active. Callers switching pages light their tab here and open the page themselves.
    /// </summary>
    public class MonoMainMenuTab : MonoBehaviour
    {
        private const int TAB_COUNT = 5;
        private const int MENU_MUSIC_CLIP = 1;

        // Set when a level is left for the map, so the menu opens on the map at once.
        private static bool _showMapDirectly;

        private UIAudioManager _uiAudioManager;
        private int _activeTab;

        public static void SetShowMapDireclty(bool showMapDirectly)
        {
            _showMapDirectly = showMapDirectly;
        }

        public void Awake()
        {
            this._uiAudioManager = new UIAudioManager(MENU_MUSIC_CLIP);
            this._uiAudioManager.LoadUISfx();
            this._activeTab = 0;
        }

        public void Start()
        {
            this._uiAudioManager.PlayAudioBGM();
            this.ChangeActiveTab(this._activeTab);
            if (_showMapDirectly && GameObject.Find("MapPageManager") == null)
            {
                _showMapDirectly = false;
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/MapPageManager")).name = "MapPageManager";
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(MapGeneralLogicV2.aqlu());
            }
        }

        public UIAudioManager GetUIAudioManager()
        {
            return this._uiAudioManager;
        }

        /// <summary>
        /// Shows the pressed face of the given tab and the resting face of every other one.
        /// </summary>
        public void ChangeActiveTab(int index)
        {
            this._activeTab = index;
            for (int i = 0; i < TAB_COUNT; i++)
            {
                Transform up = base.transform.Find("Tab" + i + "/TabUp");
                Transform down = base.transform.Find("Tab" + i + "/TabDown");
                if (up != null && down != null)
                {
                    up.localScale = i == index ? Vector3.zero : Vector3.one;
                    down.localScale = i == index ? Vector3.one : Vector3.zero;
                }
            }
        }

        public void OnDestroy()
        {
            if (this._uiAudioManager != null)
            {
                this._uiAudioManager.Destroy();
            }
        }
    }
}
