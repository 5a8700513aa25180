/*
 * Shows a haunted-house status panel whose labels, buttons and listener are all built in Awake,
 * with no Init step: a title, a point label, the remaining time and the coin count. Update passes
 * touches to three buttons and the listener unless a blocking dialog is open. Return, or a touch
 * the listener reports as not first, closes the panel. The exchange button closes it and asks the
 * map page manager for the exchange page, and the helper button opens a helper dialog.
 */
using System;
using QuavaVan;
using UnityEngine;

namespace QuavaVan
{
    public class MonoHauntedHouseStatusPanel : MonoBehaviour
    {
        private const int LABEL_TITLE = 19971;
        private const int LABEL_C_DEM = 19979;
        private const int LABEL_OT_GFT = 10923;
        private const int LABEL_OT_DEM = 19977;
        private const int LABEL_LEFT_TIME = 19975;
        private const int LABEL_POINT = 19972;
        private const int RETURN_BUTTON = 10012;
        private const int EXCHANGE_BUTTON = 19927;
        private const int LABEL_COIN = 19928;
        private const int HELPER_TITLE = 19943;
        private const int HELPER_CONTENT = 19942;
        private TouchEventListener _touchEventListener;
        private GeneralFunctionButtonBase _helperButton;
        private GeneralFunctionButtonBase _buttonReturn;
        private GeneralFunctionButtonBase _buttonStory;

        public void Awake()
        {
            CommonMenuUIData.SetUILabelContent(base.transform.Find("TitleLabel"), 19971, CommonMenuUIData.LabelTypes.DEFAULT, true, new object[0]);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("ReturnButton/ButtonText"), 10012, CommonMenuUIData.LabelTypes.SMALL_14, true, new object[0]);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("ExchangeButton/ButtonText"), 19927, CommonMenuUIData.LabelTypes.SMALL_14, true, new object[0]);
            this._helperButton = new GeneralFunctionButtonBase(base.transform.Find("HelperButton"), new Action(this.OnHelperButtonClick), 70, 70);
            this._buttonReturn = new GeneralFunctionButtonBase(base.transform.Find("ReturnButton"), new Action(this.OnButtonReturnClicked), 0x80, 40);
            this._buttonStory = new GeneralFunctionButtonBase(base.transform.Find("ExchangeButton"), new Action(this.OnButtonExchangeClicked), 0x80, 40);
            this._touchEventListener = new TouchEventListener(base.transform, 430, 430, null, new TouchEventListener.OnTouchCallBack(this.OnTouch));
            // The time text fills D%, H% and M% of the template with the Days, Hours and Minutes
            // parts of end time minus now. For example, 1 day 3 hours 12 minutes gives 1, 3 and
            // 12. If the story is not active, the text is replaced by a fixed string, so the span
            // is computed even when it is not shown.
            TimeSpan span = (TimeSpan) (AdditionalStoryGeneralLogic.GetAdditionalStoryEndTime(AdditionalStoryType.HauntedHouse) - DateTime.Now);
            string str = LocalizationGeneralLogicData.GetLocalizationDescription(19975).Replace("D%", span.Days.ToString()).Replace("H%", span.Hours.ToString()).Replace("M%", span.Minutes.ToString());
            if (!AdditionalStoryGeneralLogic.IsStoryActive(AdditionalStoryType.HauntedHouse))
            {
                str = LocalizationGeneralLogicData.GetLocalizationDescription(19977);
            }
            CommonMenuUIData.SetUILabelContent(base.transform.Find("InfoLabel"), 19972, CommonMenuUIData.LabelTypes.SMALLER_12, true, new object[0]);
            CommonMenuUIData.SetUILabelContent(base.transform.Find("LeftTimeLabel"), str, CommonMenuUIData.LabelTypes.SMALLER_12, true);
            // The coin text is the localized label, a colon, spaces, an X and this story's coin
            // count.
            string text = string.Format("{0}:         X {1}", LocalizationGeneralLogicData.GetLocalizationDescription(19928), AdditionalStoryGeneralLogic.GetStoryCoin(AdditionalStoryType.HauntedHouse));
            CommonMenuUIData.SetUILabelContent(base.transform.Find("CoinLabel"), text, CommonMenuUIData.LabelTypes.SMALLER_12, true);
        }

        public void Start()
        {
            GeneralUIHelper.ChangeAllChildrenLayer(99f);
            GeneralUIHelper.ChangePanelDepth(new Vector3(1.2f, 1.2f, 1.2f));
        }

        /// <summary>
        /// Skips all input while any of eight tagged dialogs or windows exists. Here the listener
        /// is polled before the buttons.
        /// </summary>
        public void Update()
        {
            if ((((((GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null)) || ((GameObject.FindWithTag("ExceptionAlertDialog") != null) || (GameObject.FindWithTag("GeneralSingleButtonDialog") != null))) || ((GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) || (GameObject.FindWithTag("StoryDialog") != null))) || (GameObject.FindWithTag("ChatWindow") != null)) || (GameObject.FindWithTag("InsideWorldHelperDialog") != null))
            {
                return;
            }
            if (this._touchEventListener != null)
            {
                this._touchEventListener.Update();
            }
            if (this._helperButton != null)
            {
                this._helperButton.OnTouchUpdate();
            }
            if (this._buttonReturn != null)
            {
                this._buttonReturn.OnTouchUpdate();
            }
            if (this._buttonStory != null)
            {
                this._buttonStory.OnTouchUpdate();
            }
        }

        /// <summary>
        /// Unity removes the object at the end of the frame. The helpers called without arguments
        /// undo the layer and depth changes made in Start.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
            GeneralUIHelper.ChangeAllChildrenLayer();
            GeneralUIHelper.ChangePanelDepth();
        }

        private void OnHelperButtonClick()
        {
            GameObject obj2 = NGUIToolsEX.LoadPrefabToParent("MenusV2/Map/HelperDialog");
            obj2.GetComponent<MonoHelperDialog>().SetTitleAndContent(19943, 19942);
        }

        private void OnButtonReturnClicked()
        {
            this.Destroy();
        }

        /// <summary>
        /// Destroys the panel first. Because Unity defers removal, the rest of the method still
        /// runs. Without a MapPageManager, the panel simply closes.
        /// </summary>
        private void OnButtonExchangeClicked()
        {
            this.Destroy();
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().LoadHauntedHouseExchangePage();
            }
        }

        /// <summary>
        /// Only touches the listener reports as not first close the panel.
        /// </summary>
        private void OnTouch(bool isfirstTouch, TouchEventListener listener)
        {
            if (!isfirstTouch)
            {
                this.Destroy();
            }
        }
    }
}
