/*
 * Reacts to Unity's pause and quit callbacks for any component derived from it. Pausing stamps the
 * time, sends notifications, clears shared logic data and saves the account hash and server config
 * to file. Resuming compares the time away with PAUSE_RELOAD_TIME and then either reloads all
 * logic data or cancels notifications and re-enables several account updates. Quitting sets a
 * static flag, does the same saving and clearing, and tears down the network manager if its object
 * exists.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class MonoBaseState : MonoBehaviour
    {
        private DateTime mTimeWhenApplicationIsPaused;
        /// <summary>
        /// Seconds away before a resume reloads everything. It stays at 0 unless a derived class
        /// sets it, and then any measurable pause reloads. With 300, a 301-second pause reloads.
        /// </summary>
        protected float PAUSE_RELOAD_TIME;
        /// <summary>
        /// Static, so every derived component sees it; it is set on quit and never cleared here.
        /// </summary>
        public static bool APPLICATION_QUIT = false;

        public virtual void OnApplicationPause(bool pause)
        {
            DateTime now;
            if (pause)
            {
                this.mTimeWhenApplicationIsPaused = DateTime.Now;
                NotificationGeneralLogic.SendAllNotification();
                GeneralLogicManagerV2.ClearAllLogicData();
                TheBaseAccountManager.GetInstance().DoSaveSHA1HashDataToFile();
                TheBaseAccountManager.GetInstance().DoSaveServerCfgDataToFile();
                TheTalkingDataPlugin.OnPause();
            }
            else
            {
                now = DateTime.Now;
                if ((now - this.mTimeWhenApplicationIsPaused).TotalSeconds > ((double) this.PAUSE_RELOAD_TIME))
                {
                    GeneralLogicManagerV2.ReloadAllLogicManagerData();
                }
                else
                {
                    NotificationGeneralLogic.CancelAllNotification();
                    TheBaseAccountManager.GetInstance().Enable_UpdateUnlockArenaTopOneFrame();
                    TheBaseAccountManager.GetInstance().Enable_UpdateRechargePanel();
                    TheBaseAccountManager.GetInstance().Enable_UpdateArenaLastRequestTime();
                    TheTalkingDataPlugin.OnResume();
                }
            }
        }

        public virtual void OnApplicationQuit()
        {
            APPLICATION_QUIT = true;
            TheBaseAccountManager.GetInstance().DoSaveSHA1HashDataToFile();
            TheBaseAccountManager.GetInstance().DoSaveServerCfgDataToFile();
            NotificationGeneralLogic.SendAllNotification();
            TheTalkingDataPlugin.OnPause();
            GeneralLogicManagerV2.ClearAllLogicData();
            if (GameObject.Find("NetworkManagerV2"))
            {
                MonoNetworkManagerV2.GetInstance().Destory();
            }
        }
    }
}
