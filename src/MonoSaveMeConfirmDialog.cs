/*
 * Asks the player to confirm a revive and then carries it out. Ok revives at once on the free path
 * (IsSoftCoinEnough). Otherwise Ok sets _bNeedCheck, and Update logs in if needed, sends the
 * relive verification request and revives when RequestStatusManager reports it finished. DoRevive
 * restores the player and level, enables the lifebar button again and closes the dialog, while
 * Cancel only closes it. Button input freezes while a connection, error or exception dialog exists
 * or any request is processing.
 */
using System.Collections;
using UnityEngine;

namespace QuavaVan
{
    public class MonoSaveMeConfirmDialog : MonoDialogBase
    {
        public MonoSaveMeConfirmDialog()
        {
        }

        /// <summary>
        /// True only during the hide tween: the tween effect is on, its elapsed time is still below
        /// TWEEN_TIME, and it is not the in-tween.
        /// </summary>
        public bool IsHiding()
        {
            return (_isShowTweenEffect && _inTweenTime < TWEEN_TIME && !_isTweenIn);
        }

        /// <summary>
        /// Labels the title, the description and both buttons by their text map IDs. OkButton and
        /// CancelButton, each with a ButtonText child, are read without a null check, so they must
        /// exist.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            Transform imgTitleText = base.transform.Find("TitleText");
            if (imgTitleText != null)
            {
                CommonMenuUIData.SetLabelText(imgTitleText, TEXTMAP_TITLE_START, CommonMenuUIData.TITLE_COLOR, true);
            }
            Transform imgDespText = base.transform.Find("DespText");
            if (imgDespText != null)
            {
                CommonMenuUIData.SetLabelText(imgDespText, TEXTMAP_DESP, CommonMenuUIData.TITLE_COLOR, true);
            }
            Transform buttonOk = base.transform.Find("OkButton");
            this._btnOk = new InLevelShortButton(buttonOk, new System.Action(OkCallBack));
			Transform buttonOkText = buttonOk.Find("ButtonText");
			CommonMenuUIData.SetLabelText(buttonOkText, TEXTMAP_OK, CommonMenuUIData.TEXT_COLOR, true);
            Transform buttonCancel = base.transform.Find("CancelButton");
            this._btnCancel = new InLevelShortButton(buttonCancel, new System.Action(CancelCallBack));
			Transform buttonCancelText = buttonCancel.Find("ButtonText");
			CommonMenuUIData.SetLabelText(buttonCancelText, TEXTMAP_CANCEL, CommonMenuUIData.TEXT_COLOR, true);
        }

        public void OnDrawGizmos()
        {
            if (this._btnOk != null)
            {
                this._btnOk.DrawGizmos();
            }
            if (this._btnCancel != null)
            {
                this._btnCancel.DrawGizmos();
            }
        }

        public void DoRevive()
        {
            // Order of steps: the player rises and the level runs again, give back the lifebar
            // button that Update kept disabled, clear the wait for the revive's hard coin, then
            // close this dialog.
            MonoBasicLevel.levelManager.arnl().arrm().Reborn();
            MonoBasicLevel.levelManager.ahbb();
            MonoBasicLevel.levelManager.GetLevelMainUI().EnableLifebarButton();
            LevelGeneralLogicV2.znh(false);
            // Destroy stops WaitButton, so a revive inside its 60 seconds leaves no pending
            // re-enable.
            this.Destroy();
        }

        public void OkCallBack()
        {
            // Ok is disabled for 60 seconds and then enabled again, unless Destroy stops the
            // coroutine first.
            base.StartCoroutine(this.WaitButton(60f));
            if (this.IsSoftCoinEnough())
            {
                this.DoRevive();
            }
            else
            {
                // The free path does not apply, so Update takes over: it connects, then asks for
                // the revive to be verified.
                this._bNeedCheck = true;
            }
        }

        private IEnumerator WaitButton(float waitTime)
        {
            this._btnOk.Disable();
            yield return new WaitForSeconds(waitTime);
            this._btnOk.Enable();
        }

        public void CancelCallBack()
        {
            this.Destroy();
        }

        private bool IsSoftCoinEnough()
        {
            if (GlobalVars.bIsFirstPlayStory && MonoBasicLevel.levelManager.GetLevelType() == 1 && !MapGeneralLogicV2.HaveHeChengYu(1, 0))
            {
                return true;
            }
            return false;
        }

        public override void Update()
        {
            // While the flag is set, Connect is called every frame until the player is logged in.
            // After that, request status is reset once, the flag is cleared and the revive asked for.
            if (this._bNeedCheck)
            {
                if (!MonoNetworkManagerV2.GetInstance().IsLogin())
                {
                    MonoNetworkManagerV2.GetInstance().Connect();
                }
                else
                {
                    RequestStatusManager.ResetRequest();
                    this._bNeedCheck = false;
                    // The paid revive: its reply (71) ends request 4 below.
                    RequestStatusManager.VerifyReliveRequest();
                }
            }

            // This runs every frame, before the blocking return below, so a reply is handled even
            // while an error dialog is up. On failure the status is updated but the dialog stays
            // open, and Ok returns after its 60-second wait.
            if (RequestStatusManager.CheckIfFinished(RequestStatusManager.VERIFY_RELIVE_REQUEST_ID))
            {
                RequestStatusManager.UpdateStatus(RequestStatusManager.VERIFY_RELIVE_REQUEST_ID);
                this.DoRevive();
            }
            else if (RequestStatusManager.CheckIfFailed(RequestStatusManager.VERIFY_RELIVE_REQUEST_ID))
            {
                RequestStatusManager.UpdateStatus(RequestStatusManager.VERIFY_RELIVE_REQUEST_ID);
            }

            // Returns before base.Update, so the buttons get no input while any of these dialogs
            // exist or a request is processing.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsProcessing())
            {
                return;
            }
			
            base.Update();
            // The lifebar button is disabled again each frame while the battle runs. DoRevive
            // enables it.
            if (this.IsActive())
            {
                if (MonoBasicLevel.levelManager.IsBattleStart())
                {
                    MonoBasicLevel.levelManager.GetLevelMainUI().DisableLifebarButton();
                    if (this._btnOk != null)
                    {
                        this._btnOk.OnUpdate();
                    }
                    if (this._btnCancel != null)
                    {
                        this._btnCancel.OnUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Stops WaitButton and any other coroutine before the base teardown.
        /// </summary>
        public override void Destroy()
        {
            base.StopAllCoroutines();
            base.Destroy();
        }

        private const int TEXTMAP_TITLE_START = 10470;
        private const int TEXTMAP_DESP = 14294;
        private const int TEXTMAP_OK = 10006;
        private const int TEXTMAP_CANCEL = 10012;
        private const int FLOAT_DECIMAL = 1;
        private InLevelShortButton _btnOk;
        private InLevelShortButton _btnCancel;
        /// <summary>
        /// Set by OkCallBack when the free path does not apply. Cleared once the player is logged
        /// in and the request is sent.
        /// </summary>
        private bool _bNeedCheck;
    }
}
