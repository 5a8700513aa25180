using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The settings page of the "other" tab: the music and sound switches, each showing its "On" or
    /// "Off" mark. A tap turns its sound on or off, saves it (AudioGeneralLogicV2) and has the main
    /// menu's audio follow it. The back button returns to the other top menu; the account manager
    /// closes it before a sign-in flow.
    /// </summary>
    public class MonoSetupPageManager : MonoBehaviour
    {
        private BackButton backButton;
        private GeneralShortFunctionButton musicButton;
        private GeneralShortFunctionButton soundButton;

        public void Awake()
        {
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            this.backButton = new BackButton(buttonObject.transform, new Action(this.BackCallBack));
            this.musicButton = new GeneralShortFunctionButton(base.transform.Find("MusicButton"), new Action(this.MusicCallBack));
            this.soundButton = new GeneralShortFunctionButton(base.transform.Find("SoundButton"), new Action(this.SoundCallBack));
            this.Refresh();
        }

        public void Update()
        {
            if ((GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null) || (GameObject.FindWithTag("ExceptionAlertDialog") != null))
            {
                return;
            }
            this.backButton.TouchDetection();
            this.musicButton.Update();
            this.soundButton.Update();
        }

        /// <summary>
        /// Shows each switch's mark as the saved settings stand.
        /// </summary>
        public void Refresh()
        {
            ShowSwitch(base.transform.Find("MusicButton"), !AudioGeneralLogicV2.IsMusicMute());
            ShowSwitch(base.transform.Find("SoundButton"), !AudioGeneralLogicV2.IsSoundMute());
        }

        private static void ShowSwitch(Transform button, bool isOn)
        {
            button.Find("On").localScale = isOn ? Vector3.one : Vector3.zero;
            button.Find("Off").localScale = isOn ? Vector3.zero : Vector3.one;
        }

        public void MusicCallBack()
        {
            AudioGeneralLogicV2.SetMusicMute(!AudioGeneralLogicV2.IsMusicMute());
            this.ApplyMuteSettings();
        }

        public void SoundCallBack()
        {
            AudioGeneralLogicV2.SetSoundMute(!AudioGeneralLogicV2.IsSoundMute());
            this.ApplyMuteSettings();
        }

        /// <summary>
        /// The main menu's audio reads the saved switches again (its music stops or plays).
        /// </summary>
        private void ApplyMuteSettings()
        {
            if (GameObject.FindWithTag("MainMenuTab") != null && GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager() != null)
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().ReloadMuteSettings();
            }
            this.Refresh();
        }

        public void Destroy()
        {
            this.backButton.DestroyBackButton();
            this.musicButton.Destroy();
            this.soundButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Destroys this page before opening the other top menu, made only if it is not there.
        /// </summary>
        public void BackCallBack()
        {
            this.Destroy();
            if (GameObject.Find("OtherTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }
    }
}
