using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The main menu's tab bar, tagged "MainMenuTab": it owns the menus' UI audio and its five tabs
    /// (map, equipment, machine, friend, other; the scene's Tab0 to Tab4), which it runs each frame.
    /// </summary>
    public class MonoMainMenuTab : MonoBehaviour
    {
        private const int TAB_COUNT = 5;
        private const int MENU_MUSIC_CLIP = 1;
        private const int TAB_WIDTH = 88;
        private const int TAB_HEIGHT = 100;

        // Set when a level is left for the map, so the menu opens on the map at once.
        private static bool _showMapDirectly;

        private UIAudioManager _uiAudioManager;
        private TabManagerBase _tabManager;

        public static void SetShowMapDireclty(bool showMapDirectly)
        {
            _showMapDirectly = showMapDirectly;
        }

        public void Awake()
        {
            this._uiAudioManager = new UIAudioManager(MENU_MUSIC_CLIP);
            this._uiAudioManager.LoadUISfx();
            this._tabManager = new TabManagerBase(TAB_COUNT);
            this._tabManager.InitTabs(new SingleTabBase[]
            {
                new MapTab(this.TabFace(0, "TabUp"), this.TabFace(0, "TabDown"), TAB_WIDTH, TAB_HEIGHT, 0, this._tabManager),
                new EquipmentTab(this.TabFace(1, "TabUp"), this.TabFace(1, "TabDown"), TAB_WIDTH, TAB_HEIGHT, 1, this._tabManager),
                new MachineTab(this.TabFace(2, "TabUp"), this.TabFace(2, "TabDown"), TAB_WIDTH, TAB_HEIGHT, 2, this._tabManager),
                new FriendTab(this.TabFace(3, "TabUp"), this.TabFace(3, "TabDown"), TAB_WIDTH, TAB_HEIGHT, 3, this._tabManager),
                new OtherTab(this.TabFace(4, "TabUp"), this.TabFace(4, "TabDown"), TAB_WIDTH, TAB_HEIGHT, 4, this._tabManager),
            });
        }

        private Transform TabFace(int index, string face)
        {
            return base.transform.Find("Tab" + index + "/" + face);
        }

        /// <summary>
        /// The menu opens on the map (at once too when a level was left for the map).
        /// </summary>
        public void Start()
        {
            this._uiAudioManager.PlayAudioBGM();
            _showMapDirectly = false;
            LevelPurchaseGeneralLogic.ResetForReturnToScene();
            this.ChangeActiveTab(0);
        }

        /// <summary>
        /// Each frame the tabs read the touch (a tap opens its tab) and refresh their badges, and a
        /// pending daily bonus, then the sign-in calendar, opens its dialog.
        /// </summary>
        public void Update()
        {
            this._tabManager.Update();
            // The day's login bonus that the server's serial login sync names is shown over the
            // menu once; it is taken as shown when its dialog closes.
            if (!DailyBonusGeneralLogic.apyt() && GameObject.FindWithTag("DailyBonusDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(CommonMenuUIData.DailyBonusDialog)).name = "DailyBonusDialog";
                GameObject.FindWithTag("DailyBonusDialog").GetComponent<MonoDailyBonusDialog>().Init(() => DailyBonusGeneralLogic.ynr(-1));
            }
            // The sign-in calendar that the same sync counts follows once the bonus is closed; its
            // count is cleared as it closes, so it shows once.
            else if (DailySignInGeneralLogic.apyy() && GameObject.FindWithTag("DailySignInDialog") == null && GameObject.FindWithTag("DailyBonusDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/DailySignIn/DailySignInDialog")).name = "DailySignInDialog";
                GameObject.FindWithTag("DailySignInDialog").GetComponent<MonoDailySignInDialog>().Init(DailySignInGeneralLogic.apza);
            }
        }

        public UIAudioManager GetUIAudioManager()
        {
            return this._uiAudioManager;
        }

        /// <summary>
        /// Lights the given tab and opens it, closing the others (their pages and bars); a caller
        /// that opens one of the tab's pages itself then takes the tab's bar down.
        /// </summary>
        public void ChangeActiveTab(int index)
        {
            this._tabManager.PressAtTab(index);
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
