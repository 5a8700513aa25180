/*
 * Runs the in-level pause dialog. Awake fills the localized texts and builds the Quit and Back
 * buttons. Show lays out up to nine equipment icons from the level scorer, plus the coins earned
 * so far, and moves the dialog to Z 99.5; Hide moves it to Z 9999 and releases the icons. IsShow
 * reads visibility from the Z position alone. Update drives the buttons only while the level is in
 * its pause-dialog state and no connection, error or exception dialog exists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoLevelPauseDialog : MonoDialogBase
    {
        #region Field
        /// <summary>
        /// Numeric ids of localized strings passed to CommonMenuUIData.setText.
        /// </summary>
        private const int _title = 10076; // pause
        private const int _finish = 10077; // finish dialog
        private const int _trialFinish = 10409;
        private const int _button = 10075; // Quit
        private const int _button2 = 10012; // Cancel

        private const int _additional = 10275; // 获得的额外游戏币

        /// <summary>
        /// Icon grid: icons sit 135 apart across, each row 120 below the last, the first row at
        /// local Y 100, five icons per row.
        /// </summary>
        public const int FRAME_X_DISTANCE = 135;
        public const int FRAME_Y_DISTANCE = -120;
        public const int FRAME_X_START = 0;
        public const int FRAME_Y_START = 100 ;
        public const int EACH_ROW = 5;

        // Shown in front of depth 100, as the menus' controls; hidden far behind everything.
        private const float CAMERA_WAIT_POS_Z = 99.5f;
        private const float HIDE_POS_Z = 9999f;

        private InLevelLongButton _quit;
        private InLevelLongButton _back;


        /// <summary>
        /// Icons built by Show; null when none are displayed, so Hide and Destroy can run in either
        /// order or twice.
        /// </summary>
        private List<EquipmentOnlyIconFrame> _equipmentFrame;

        private bool _isRefresh;

        #endregion

        #region Mono

        public override void Awake()
        {
            base.Awake();
            _isShowTweenEffect = false;

            CommonMenuUIData.setText(transform.Find("NameText"), 
                                     _title,
                                     CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                     true);

            // Trial levels get a different description string.
            CommonMenuUIData.setText(transform.Find("DespText"),
                                     MonoBasicLevel.levelManager.isTrialLevel() ? _trialFinish : _finish,
                                     CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                     true);

            CommonMenuUIData.setText(transform.Find("QuitButton").Find("ButtonText"),
                                     _button,
                                     CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                     true);
            // 返回按钮
            CommonMenuUIData.setText(transform.Find("BackButton").Find("ButtonText"),
                                     _button2,
                                     CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                                     true);
            CommonMenuUIData.setText(transform.Find("SoftCoinText"),
                                     _additional,
                                     CommonMenuUIData.SMALL_BUFF_FONT,
                                     true);
            _quit = new InLevelLongButton(transform.Find("QuitButton"),
                                          QuitCallBack);
            _back = new InLevelLongButton(transform.Find("BackButton"),
                                          BackCallBack);
        }

        protected override void InTweenFinished()
        {
        }

        public override void Start()
        {
            base.Start();
        }
        #endregion

        #region Function
        public void Show()
        {
            // 装备
            int[] powerArray = LevelScorer.GetPowerCsobj();
            // The three scorer arrays are read in parallel by index, so the level and type arrays
            // must be at least as long as the power array.
            int[] levelArray = LevelScorer.GetNumAv();
            int[] typeArray = LevelScorer.GetCsobj();
            List<EquipmentMetaBase> metaList = new List<EquipmentMetaBase>();

            for (int i = 0; i < powerArray.Length; ++i)
            {
                metaList.Add(EquipmentMetaBase.createMeta
                                                (powerArray[i],
                                                 levelArray[i],
                                                 0,
                                                 null,
                                                 null,
                                                 (byte)typeArray[i]));
            }
            metaList.Sort(EquipmentGeneralLogic.equipmentSortCompare);//UI中装备列表的排序

            // At most nine icons fit; the extras left after sorting are dropped and a "..." marker
            // is shown. With nine or fewer, DotText is left unchanged.
            if (metaList.Count > 9)
            {
                metaList.RemoveRange(9, metaList.Count - 9);
                CommonMenuUIData.setText(transform.Find("DotText"),//... 的显示条件
                    "...",
                    CommonMenuUIData.BIG_BROWN_MIDIUM_FONT,
                    false);
            }

            // 因为最多只能出现 9 个装备，所以这个中心点的排布也有规律可循
            // 0 - 4
            // 5 - 8
            int[] initialX =
            {
                metaList.Count <= 5 ? -(metaList.Count - 1) * FRAME_X_DISTANCE / 2 : -270,
                -270
            };


            // Row start X: a single row of n icons is centred with -(n - 1) * 135 / 2 in integer
            // math. So 3 icons start at -135 (X = -135, 0, 135), and 4 start at -202 from -405 /
            // 2. With six or more icons, both rows start at -270, like a full row of five.
            _equipmentFrame = new List<EquipmentOnlyIconFrame>();
            for (int i = 0; i < metaList.Count; i++)
            {
                _equipmentFrame.Add(new EquipmentOnlyIconFrame(null,
                                                               metaList[i].getEquipPower(),
                                                               metaList[i].getEquipLevel(),
                                                               metaList[i].getEquipType()));
                // Icon i goes to column i % 5 and row i / 5; e.g. icon 7 is column 2, row 1: X =
                // -270 + 270 = 0, Y = 100 - 120 = -20.
                int nRest = i % EACH_ROW;
                int nCost = i / EACH_ROW;
                _equipmentFrame[i].getTransform().parent = transform;
                _equipmentFrame[i].getTransform().localPosition = new Vector3(FRAME_X_START + nRest * FRAME_X_DISTANCE + (nCost <= 1 ? initialX[nCost] : initialX[1]),
                                                                              FRAME_Y_START + nCost * FRAME_Y_DISTANCE,
                                                                              -0.1f);
                _equipmentFrame[i].getTransform().localScale = UnityEngine.Vector3.one * TWEEN_TIME;
                // Trial levels use the icon's tournament display.
                if (MonoBasicLevel.levelManager.isTrialLevel())
                {
                    _equipmentFrame[i].displayTournament();
                }
                else
                {
                    _equipmentFrame[i].display();
                }
            }

            // Coins shown are the level's gold so far: the scorer's base coins times the
            // player's gold multiplier times the stage's gold factor, cast down to int, e.g.
            // 100 * 1.2 * 2 = 240.
            int coinNum = (int)(MonoBasicLevel.levelManager.getLevelScorer().GetScoreColor()
                                * MonoBasicLevel.levelManager.GetPlayerManager().arrm().twl.value
                                * MonoBasicLevel.levelManager.arng().__n7fac881506fcb40e1779538a()
                                );
            CommonMenuUIData.setText(transform.Find("SoftCoinNum"),
                                     string.Empty + coinNum,
                                     CommonMenuUIData.SMALL_BUFF_FONT,
                                     false);

            transform.SetPositionZ(CAMERA_WAIT_POS_Z);//展示
        }

        public void Hide()
        {
            transform.SetPositionZ(HIDE_POS_Z);
            if (_equipmentFrame != null)
            {
                for (int i = 0; i < _equipmentFrame.Count; ++i)
                {
                    _equipmentFrame[i].destroyDisplay();
                }
                _equipmentFrame.Clear();
                _equipmentFrame = null;
            }
        }

        public bool IsShow()
        {
            // Exact comparison with 9999, so before the first Show or Hide, whatever Z the object
            // starts at counts as shown.
            return transform.position.z != HIDE_POS_Z;
        }

        public override void Update()
        {
            // While any connection, error or exception dialog exists, the whole update, base
            // included, is skipped and this dialog takes no input.
            if (GameObject.FindWithTag("ConnectionDialog") == null
                && GameObject.FindWithTag("ErrorDialog") == null
                && GameObject.FindWithTag("ExceptionAlertDialog") == null)
            {
                if (MonoBasicLevel.levelManager.isPauseDialog())
                {
                    // Runs every frame in the pause-dialog state, so the in-level buttons stay
                    // hidden until BackCallBack shows them again.
                    MonoBasicLevel.levelManager.getInLevelUIManager().hideAllButtons();
                    base.Update();
                    if (_quit != null)
                    {
                        _quit.Update();
                    }
                    if (_back != null)
                    {
                        _back.Update();
                    }
                }
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            if (_equipmentFrame != null)
            {
                for (int i = 0; i < _equipmentFrame.Count; ++i)
                {
                    _equipmentFrame[i].destroyDisplay();
                }
                _equipmentFrame.Clear();
                _equipmentFrame = null;
            }
        }

        public void QuitCallBack()
        {
            // Quitting leaves the in-level buttons hidden; only the Back path restores them.
            MonoBasicLevel.levelManager.ahak(false);
        }

        public void BackCallBack()
        {
            MonoBasicLevel.levelManager.resume();
            MonoBasicLevel.levelManager.getInLevelUIManager().showAllButtons();
        }
        #endregion
    }
}
