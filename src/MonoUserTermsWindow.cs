using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The user terms the player must accept before the first login, tagged "UserTermsWindow":
    /// accepting closes the window and runs the callback that goes on with the start.
    /// </summary>
    public class MonoUserTermsWindow : MonoBehaviour
    {
        private const int ACCEPT_TEXT_ID = 10006;

        private GeneralDialogFunctionButton _acceptButton;
        private Action _acceptCallBack;

        public void Awake()
        {
            this._acceptButton = new GeneralDialogFunctionButton(base.transform.Find("AcceptButton"), new Action(this.AcceptCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("AcceptButton/DialogButtonText"), ACCEPT_TEXT_ID, CommonMenuUIData.FontTextButton, true);
        }

        /// <summary>
        /// page is the terms page shown first ("Page0", "Page1" ...).
        /// </summary>
        public void Init(int page, Action acceptCallBack)
        {
            this._acceptCallBack = acceptCallBack;
            Transform pageView = base.transform.Find("Page" + page);
            if (pageView != null)
            {
                pageView.localScale = Vector3.one;
            }
        }

        public void Update()
        {
            this._acceptButton.Update();
        }

        private void AcceptCallBack()
        {
            PlayerGeneralLogicV2.aqqu();
            UnityEngine.Object.Destroy(base.gameObject);
            if (this._acceptCallBack != null)
            {
                this._acceptCallBack();
            }
        }
    }
}
