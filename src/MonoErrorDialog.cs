/*
 * An error dialog that fills its title, description and OK button text from localized ids on
 * Awake. Init inserts a shortened error code into the localized message and stores a close
 * callback, which CallBack later runs. The Set methods replace or hide single labels by id. Each
 * Update drives the OK button while the dialog is active.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class MonoErrorDialog : MonoDialogBase
    {
        private const int TITLE_ABILITY_CODE_ERROR = 10003;
        private const int TEXT_ERROR_COMPONENT_ID = 10004;
        private const int ERROR_DESP_0_ID = 10005;
        private ErrorDialogOkButton _okButton;
        private Action _closeCallBack;

        public MonoErrorDialog()
        {
        }

        public override void Awake()
        {
            // The labels and the OK button are set up before base.Awake, so they exist before the
            // base's own Awake runs.
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), TITLE_ABILITY_CODE_ERROR, CommonMenuUIData.FontTitle, true);
            CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), ERROR_DESP_0_ID, CommonMenuUIData.FontTitle, true);
            this._okButton = new ErrorDialogOkButton(base.transform.Find("OkButton"));
            // The button label is looked up under the OK button's own subtree.
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton/DialogButtonText"), 10006, CommonMenuUIData.FontTextButton, true);
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// errCode must not be null, since its Length is read.
        /// </summary>
        public void Init(string errCode, Action callBack)
        {
            this._closeCallBack = callBack;
            // Codes longer than 16 characters keep their first 16. Example: a 20-character code
            // loses its last 4.
            if (errCode.Length > 16)
            {
                errCode = errCode.Substring(0, 16);
            }
            string emptyErrorMessage = LocalizationGeneralLogicData.ConfigLocalizationText(10004);
            // "#1" contains no regex metacharacters, so it matches literally. Replace swaps every
            // "#1" for the code, and a message without one is shown unchanged.
            Regex regex = new Regex("#1");
            if (regex.IsMatch(emptyErrorMessage))
            {
                emptyErrorMessage = regex.Replace(emptyErrorMessage, errCode);
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("ErrorCodeText"), emptyErrorMessage, CommonMenuUIData.FontTitle, true);
        }

        /// <summary>
        /// Id 0 hides the title by setting its scale to zero. Any other id sets the title text from
        /// that id.
        /// </summary>
        public void SetTitleID(int id)
        {
            if (id == 0)
            {
                base.transform.Find("TitleText").localScale = Vector3.zero;
            }
            else
            {
                CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), id, CommonMenuUIData.FontTitle, true);
            }
        }

        /// <summary>
        /// Id 0 hides the description by setting its scale to zero. Any other id loads its text.
        /// </summary>
        public void SetDespID(int id)
        {
            if (id == 0)
            {
                base.transform.Find("DespText").localScale = Vector3.zero;
            }
            else
            {
                CommonMenuUIData.SetLabelText(base.transform.Find("DespText"), id, CommonMenuUIData.FontTitle, true);
            }
        }

        /// <summary>
        /// Id 0 hides the error code label. Any other id replaces the text that Init wrote.
        /// </summary>
        public void SetErrorCodeText(int id)
        {
            if (id == 0)
            {
                base.transform.Find("ErrorCodeText").localScale = Vector3.zero;
            }
            else
            {
                CommonMenuUIData.SetLabelText(base.transform.Find("ErrorCodeText"), id, CommonMenuUIData.FontTitle, true);
            }
        }

        public override void Update()
        {
            base.Update();
            // The OK button gets its Update only while the dialog is active.
            if (base.IsActive())
            {
                this._okButton.Update();
            }
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public void CallBack()
        {
            if (this._closeCallBack != null)
            {
                this._closeCallBack();
            }
        }
    }
}
