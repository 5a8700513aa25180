/*
 * Shows three difficulty labels for levels 0 to 2. The community's current level is drawn in
 * PURPLE_3 and the others in PURPLE_2. Start fills the labels and attaches a touch listener to
 * each, and Update feeds the listeners while no dialog or chat window is open. Tapping a level
 * other than the current one toggles the map page's panel and opens a confirmation dialog. Its OK
 * button stores the new level and sends it to the server.
 */
using System.Text.RegularExpressions;

using UnityEngine;

namespace QuavaVan
{
    public partial class MonoCommunityLevelHardPanel : MonoBehaviour
    {
        private const int INDEX_CONFIRM_TITLE       = 10781;
        private const int INDEX_CONFIRM_MESSAGE     = 10782;
        private const int INDEX_OK                  = 10006;
        private const int INDEX_CANCEL              = 10012;

        /// <summary>
        /// Each label's touch area is 80 by 42.
        /// </summary>
        private const int CLICK_AREA_WIDTH          = 80;
        private const int CLICK_AREA_HEIGHT         = 42;

        private TouchEventListener _touchListenerLow;
        private TouchEventListener _touchListenerMid;
        private TouchEventListener _touchListenerHigh;

        public void Start()
        {
            // Text
            CommonMenuUIData.LoadTextMesh(transform.Find("Title"), INDEX_CONFIRM_TITLE, CommonMenuUIData.PURPLE_2, true);

            // Labels and colours are set once here and are not redrawn when the level changes
            // later.
            int currentLevelHard = CommunityGeneralLogic.GetCommunityLevelHard();

            Color lowColor = currentLevelHard == 0 ? CommonMenuUIData.PURPLE_3 : CommonMenuUIData.PURPLE_2;
            // GetLevelHardType yields a localization index. Here it is passed straight to
            // LoadTextMesh, and DisplayConfirmMessage turns it into text with GetValueWithIndex.
            int lowType = CommunityGeneralLogicData.GetLevelHardType(0);
            CommonMenuUIData.LoadTextMesh(transform.Find("LowType"), lowType, lowColor, true);

            Color midColor = currentLevelHard == 1 ? CommonMenuUIData.PURPLE_3 : CommonMenuUIData.PURPLE_2;
            int midType = CommunityGeneralLogicData.GetLevelHardType(1);
            CommonMenuUIData.LoadTextMesh(transform.Find("MidType"), midType, midColor, true);

            Color highColor = currentLevelHard == 2 ? CommonMenuUIData.PURPLE_3 : CommonMenuUIData.PURPLE_2;
            int highType = CommunityGeneralLogicData.GetLevelHardType(2);
            CommonMenuUIData.LoadTextMesh(transform.Find("HighType"), highType, highColor, true);

            // Collider.
            _touchListenerLow = new TouchEventListener(transform.Find("LowType"), CLICK_AREA_WIDTH, CLICK_AREA_HEIGHT, null, OnChangeLevelHardLow);
            _touchListenerMid = new TouchEventListener(transform.Find("MidType"), CLICK_AREA_WIDTH, CLICK_AREA_HEIGHT, null, OnChangeLevelHardMid);
            _touchListenerHigh = new TouchEventListener(transform.Find("HighType"), CLICK_AREA_WIDTH, CLICK_AREA_HEIGHT, null, OnChangeLevelHardHigh);
        }

        public void Update()
        {
            // The confirmation dialog is a GeneralDoubleButtonDialog, so while it is open the
            // labels stop reacting and a second choice is blocked.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("ChatWindow") != null
                )
            {
                return;
            }

            if (_touchListenerLow != null) _touchListenerLow.Update();
            if (_touchListenerMid != null) _touchListenerMid.Update();
            if (_touchListenerHigh != null) _touchListenerHigh.Update();
        }

        public void Destroy()
        {
            GameObject.Destroy(base.gameObject);
        }

        /// <summary>
        /// The confirmed difficulty is sent to the server, whose answer carries nothing, and is
        /// kept as the community's current one.
        /// </summary>
        private void ChangeLevelHard(int levelHard)
        {
            CommunityGeneralLogic.SetCommunityLevelHard(levelHard);
            MonoNetworkManagerV2.GetInstance().SendPack(new SetCommunityLevelHardWritePacket(levelHard));
        }

        /// <summary>
        /// Only a touch that the listener reports as in range opens the confirmation.
        /// </summary>
        public void OnChangeLevelHardLow(bool inRange, TouchEventListener touchListener = null)
        {
            if (inRange)
            {
                DisplayConfirmMessage(0);
            }
        }

        public void OnChangeLevelHardMid(bool inRange, TouchEventListener touchListener = null)
        {
            if (inRange)
            {
                DisplayConfirmMessage(1);
            }
        }

        public void OnChangeLevelHardHigh(bool inRange, TouchEventListener touchListener = null)
        {
            if (inRange)
            {
                DisplayConfirmMessage(2);
            }
        }

        /// <summary>
        /// Picking the current level does nothing. Otherwise every "#1" in the message is replaced
        /// with the localized name of the chosen level.
        /// </summary>
        private void DisplayConfirmMessage(int levelHard)
        {
            int currentLevelHard = CommunityGeneralLogic.GetCommunityLevelHard();
            if (currentLevelHard == levelHard)
            {
                // If they are the same, don't do anything.
                return;
            }

            string titleMessage     = (string)LocalizationGeneralLogicData.GetValueWithIndex(INDEX_CONFIRM_TITLE);
            string confirmMessage   = (string)LocalizationGeneralLogicData.GetValueWithIndex(INDEX_CONFIRM_MESSAGE);
            
            Regex matchOne          = new Regex("#1");
            if (matchOne.IsMatch(confirmMessage))
            {
                confirmMessage = matchOne.Replace(confirmMessage, LocalizationGeneralLogicData.GetValueWithIndex(CommunityGeneralLogicData.GetLevelHardType(levelHard)));
            }

            string okButtonText     = LocalizationGeneralLogicData.GetValueWithIndex(INDEX_OK);
            string cancelButtonText = LocalizationGeneralLogicData.GetValueWithIndex(INDEX_CANCEL);

            // The check uses the name assigned at the end of this block, so only one confirmation
            // exists at a time. Before it is shown, the map page's ToggleCommunityLevelHardPanel
            // is called if a map page exists.
            if (GameObject.Find("ChangeLevelHardConfirmDialog") == null)
            {
                if (GameObject.FindWithTag("MapPageManager") != null)
                {
                    GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().ToggleCommunityLevelHardPanel();
                }

                GameObject confirmDialog = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralDoubleButtonDialog"));
                confirmDialog.GetComponent<MonoGeneralDoubleButtonDialog>().Init(
                    titleMessage,
                    confirmMessage,
                    string.Empty,
                    string.Empty,
                    okButtonText,
                    cancelButtonText,
                    delegate()
                    {
                        ChangeLevelHard(levelHard);
                    }
                );
                confirmDialog.name = "ChangeLevelHardConfirmDialog";
            }
        }

        /// <summary>
        /// Unity calls this in the editor. Each existing listener's touch area is drawn only when
        /// GlobalVars.ENABLE_GUI is set.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (_touchListenerLow != null)
            {
                if (GlobalVars.ENABLE_GUI)
                {
                    _touchListenerLow.DrawGizmos();
                }
            }

            if (_touchListenerMid != null && GlobalVars.ENABLE_GUI)
            {
                _touchListenerMid.DrawGizmos();
            }

            if (_touchListenerHigh != null && GlobalVars.ENABLE_GUI)
            {
                _touchListenerHigh.DrawGizmos();
            }
        }
    }
}
