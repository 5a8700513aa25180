/*
 * Runs the confirm-quit dialog shown during a level, with one text set for normal levels and
 * another for trial levels. Awake fills the texts and creates the OK and Cancel buttons. Update
 * drives the buttons only while the level is in its quit-dialog state and no connection, error or
 * exception dialog exists. Both callbacks act on the level manager and then close the dialog
 * through Destroy.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoLevelQuitDialog : MonoDialogBase
    {
        /// <summary>
        /// Numeric ids of localized strings; the trial set replaces the title, warning and OK
        /// label, while Cancel shares id 10012 with the normal set.
        /// </summary>
        private const int _title = 10079;         //退出战斗
        private const int _warnning = 10078;      //还未结束
        private const int _description = 10080;   //是否退出
        private const int _button = 10006;        //退出战斗
        private const int _button2 = 10012;       //返回

        private const int _trialTitle = 10716;    //切磋
        private const int _trialWarnning = 10717; //是否退出PVP？
        private const int _trialButton = 10718;   //确定

        private InLevelShortButton _ok;
        private InLevelShortButton _cancel;
        //退出战斗
        public override void Awake()
        {
            base.Awake();

            // The branch is chosen once in Awake, so the texts follow the level type the dialog
            // was created in.
            if (MonoBasicLevel.levelManager.isTrialLevel() == false)
            {
                CommonMenuUIData.setText(transform.Find("TitleText"),
                                         _title,
                                         CommonMenuUIData.BIG_DARK_BROWN_MIDIUM_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("DespText"),
                                         _description,
                                         CommonMenuUIData.BIG_DARK_BROWN_MIDIUM_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("WarningText"),
                                         _warnning,
                                         CommonMenuUIData.SMALL_BUFF_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("OkButton").Find("ButtonText"),
                                         _button,
                                         CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("CancelButton").Find("ButtonText"),
                                         _button2, //返回
                                         CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                         true);
            }
            else
            {
                // Trial levels set no description text; the warning moves to Y 40 and the
                // description object is recentred at its local origin.
                CommonMenuUIData.setText(transform.Find("TitleText"),
                                         _trialTitle,
                                         CommonMenuUIData.BIG_DARK_BROWN_MIDIUM_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("WarningText"),
                                         _trialWarnning,
                                         CommonMenuUIData.BIG_DARK_BROWN_MIDIUM_FONT,
                                         true);
                transform.Find("WarningText").SetPositionY(40f);
                transform.Find("DespText").SetLocalPositionX(0f);
                transform.Find("DespText").SetLocalPositionY(0f);
                CommonMenuUIData.setText(transform.Find("OkButton").Find("ButtonText"),
                                         _trialButton,
                                         CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                         true);
                CommonMenuUIData.setText(transform.Find("CancelButton").Find("ButtonText"),
                                         _button2, //返回
                                         CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                         true);
            }
            _ok = new InLevelShortButton(transform.Find("OkButton"),
                                         OkCallBack);
            _cancel = new InLevelShortButton(transform.Find("CancelButton"),
                                             CancelCallBack);
            // OK's hideAllButtons is called unless the A104 in-level tutorial setup is still
            // needed.
            if (!TutorialGeneralLogic.isNeedInLevelTutorialA104Setup())
            {
                _ok.hideAllButtons();
            }
            if (!TutorialGeneralLogic.isNeedInLevelTutorialA104Setup())
            {
                _ok.hideAllButtons();
            }
        }

        protected override void InTweenFinished()
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") == null
                && GameObject.FindWithTag("ErrorDialog") == null
                && GameObject.FindWithTag("ExceptionAlertDialog") == null)
            {
                // Unlike the pause dialog, the base update runs whenever no blocking dialog
                // exists; only the button updates and the hiding of in-level buttons wait for the
                // quit-dialog state.
                base.Update();
                if (MonoBasicLevel.levelManager.isQuitDialog())
                {
                    // Called every frame in this state; in this dialog only a trial-level Cancel
                    // shows the in-level buttons again.
                    MonoBasicLevel.levelManager.getInLevelUIManager().hideAllButtons();
                    if (_ok != null)
                    {
                        _ok.Update();
                    }
                    if (_cancel != null)
                    {
                        _cancel.Update();
                    }
                }
            }
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        #region CallBack
        //退出战斗
        public void OkCallBack()
        {
            // Trial levels leave through arox and others through ahak, both with false; the dialog
            // closes either way.
            if (MonoBasicLevel.levelManager.isTrialLevel())
            {
                MonoBasicLevel.levelManager.arox(false);
            }
            else
            {
                MonoBasicLevel.levelManager.ahak(false);
            }

            Destroy();
        }
        //返回
        public void CancelCallBack()
        {
            // Cancel returns to a different state per case. A trial level resumes and gets its
            // in-level buttons back. A level whose buff manager reports isFromLevelRecord goes
            // back to the paused state. Any other level continues play.
            if (MonoBasicLevel.levelManager.isTrialLevel())
            {
                MonoBasicLevel.levelManager.resume();
                MonoBasicLevel.levelManager.getInLevelUIManager().showAllButtons();
            }
            else 
            if (MonoBasicLevel.levelManager.getLevelBuffManager().isFromLevelRecord())
            {
                MonoBasicLevel.levelManager.pause();
            }
            else
            {
                MonoBasicLevel.levelManager.continuePlay();
            }
            Destroy();
        }
        #endregion
    }
}
