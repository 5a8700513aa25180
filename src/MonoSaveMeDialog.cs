/*
 * Builds the revive offer shown in a level and routes the player's choice. Start disables the
 * lifebar button and runs SetupAll, which fills in the texts, lays out the level's equipment as
 * icons, shows the coins gained and then decides which buttons exist. Three revive paths pick the
 * texts: a free one (IsSoftCoinEnough), VIP hard revives, or paying the revive cost in hard coin.
 * When none applies and buying is enabled, two buy buttons replace Ok and Cancel. Ok hands over to
 * a SaveMeConfirmDialog, and the buy callbacks buy hard coin by bank index. Update closes the
 * dialog whenever the hard coin count changes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class MonoSaveMeDialog : MonoDialogBase
    {
        public MonoSaveMeDialog()
        {
        }

        public override void Awake()
        {
            base.Awake();
            TransformExtension.aoqb(base.transform, -1.11f);
        }

        /// <summary>
        /// Order matters. SetupHardCoinText stores _oldHC, which Update compares each frame.
        /// SetupDialogAndButtons sets _cutHCType and _buyHCType, which the buy callbacks use. The
        /// other steps only fill labels and icons.
        /// </summary>
        protected void SetupAll()
        {
            this.SetupTitleAndDespText();
            this.SetupHardCoinText();
            this.SetupLeftReviveText();
            this.SetupEquipmentIcons();
            this.SetupSoftCoinText();
            this.SetupDialogAndButtons();
        }

        /// <summary>
        /// Picks the description by revive path, and the first match wins: the free path, then VIP
        /// hard revives left, then the paid text. In the paid text every #1 is replaced by the
        /// revive cost, so a cost of 30 turns #1 into 30.
        /// </summary>
        protected void SetupTitleAndDespText()
        {
            string strDesp = string.Empty;
            Transform imgTitleText = base.transform.Find("TitleText");
            if (imgTitleText != null)
            {
                CommonMenuUIData.SetLabelText(imgTitleText, TEXTMAP_TITLE_START, CommonMenuUIData.TEXT_COLOR, true);
            }

            if (this.IsSoftCoinEnough())
            {
                strDesp = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_WORLD_BOSS_DESP);
            }
            else if (VIPGeneralLogic.GetHardRevive() > 0)
            {
                strDesp = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_HARDCOIN_VIP);
            }
            else
            {
                strDesp = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_START);
                Regex pattern = new Regex("#1");
                if (pattern.IsMatch(strDesp))
                {
                    strDesp = pattern.Replace(strDesp, string.Concat(string.Empty, PriceData.GetReviveCost()));
                }
            }

            Transform imgDespText = base.transform.Find("DespText");
            if (imgDespText != null)
            {
                CommonMenuUIData.SetLabelText(imgDespText, strDesp, CommonMenuUIData.TEXT_COLOR, true);
            }
        }

        /// <summary>
        /// Hard coin is read once here into _oldHC, and Update closes the dialog when the live
        /// count differs. HardCoinText, HardCoinMark and HardCoinNum are used without null checks,
        /// so each must exist.
        /// </summary>
        protected void SetupHardCoinText()
        {
            this._oldHC = PlayerGeneralLogicV2.GetHardCoin();
            string strDesp = string.Empty;
            Transform imgHCText = base.transform.Find("HardCoinText");
            Transform imgHCMark = base.transform.Find("HardCoinMark");
            Transform imgHCNum = base.transform.Find("HardCoinNum");

            // Free path: all three hard-coin elements are hidden by zero scale.
            if (this.IsSoftCoinEnough())
            {
                strDesp = string.Empty;
                imgHCText.localScale = Vector3.zero;
                imgHCMark.localScale = Vector3.zero;
                imgHCNum.localScale = Vector3.zero;
            }
            else
            {
                // VIP path: the mark and number are hidden, and the text shows the VIP hard
                // revives left in place of #1.
                if (VIPGeneralLogic.GetHardRevive() > 0)
                {
                    imgHCMark.localScale = Vector3.zero;
                    imgHCNum.localScale = Vector3.zero;

                    strDesp = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_VIP_HARDCOIN_REVIVE);
                    Regex pattern = new Regex("#1");
                    if (pattern.IsMatch(strDesp))
                    {
                        strDesp = pattern.Replace(strDesp, string.Concat(string.Empty, VIPGeneralLogic.GetHardRevive()));
                    }
                    CommonMenuUIData.SetLabelText(imgHCText, strDesp, CommonMenuUIData.TEXT_COLOR, true);
                }
                else
                {
                    CommonMenuUIData.SetLabelText(imgHCText, TEXTMAP_YOUR_HARDCOIN, CommonMenuUIData.TEXT_COLOR, true);
                    // Paid path: the balance is shown plainly when it covers the cost, and equal
                    // counts as enough. Otherwise it is wrapped in a rich-text color tag with
                    // LESS_THAN_COLOR, so with a cost of 30 and 12 coins, 12 shows in that color.
                    if (PlayerGeneralLogicV2.GetHardCoin() >= PriceData.GetReviveCost())
                    {
                        CommonMenuUIData.SetLabelText(imgHCNum, PlayerGeneralLogicV2.GetHardCoin().ToString(), CommonMenuUIData.TEXT_COLOR, true);
                    }
                    else
                    {
                        string color = CommonMenuUIData.ColorToHex(CommonMenuUIData.LESS_THAN_COLOR);
                        string res = string.Format("<color=#{0}>{1}</color>", color, PlayerGeneralLogicV2.GetHardCoin());
                        CommonMenuUIData.SetLabelText(imgHCNum, res);
                    }
                }
            }
        }

        protected void SetupLeftReviveText()
        {
            string strDesp = string.Empty;
            // Remaining revives are shown only for OutSide and the two world boss types. OutSide
            // allows 3, so 1 revive used shows 2. The value is not clamped and turns negative once
            // revives exceed the limit.
            if (LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_OUTSIDE || LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_WORLD_BOSS || LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_WORLD_BOSS_TEST)
            {
                strDesp = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_SAVE_ME_LEFT);
                Regex pattern = new Regex("#1");
                if (pattern.IsMatch(strDesp))
                {
                    int revive = 0;
                    if (LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_OUTSIDE)
                    {
                        revive = 3 - LevelGeneralLogicV2.GetHasResurrectedTimes();
                    }
                    else if (LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_WORLD_BOSS || LevelGeneralLogicV2.GetLevelType() == LEVEL_TYPE_WORLD_BOSS_TEST)
                    {
                        revive = WorldBossGeneralLogicData.MaxReviveCnt - LevelGeneralLogicV2.GetHasResurrectedTimes();
                    }

                    strDesp = pattern.Replace(strDesp, string.Concat(string.Empty, revive));
                }
            }
            else
            {
                strDesp = string.Empty;
                // Hidden by zero scale, and the empty label set below keeps it blank as well.
                base.transform.Find("LeftReviveText").localScale = Vector3.zero;
            }

            Transform imgLeftReviveText = base.transform.Find("LeftReviveText");
            if (imgLeftReviveText != null)
            {
                CommonMenuUIData.SetLabelText(imgLeftReviveText, strDesp, CommonMenuUIData.HIGHLIGHT_COLOR, true);
            }
        }

        /// <summary>
        /// Builds icons from three parallel arrays read at the same index (id, level, star), so the
        /// level and star arrays must be at least as long as the id array. Level and star are cast
        /// to byte, so in unchecked code values above 255 wrap.
        /// </summary>
        protected void SetupEquipmentIcons()
        {
            Transform imgEquipmentDespText = base.transform.Find("EquipmentDespText");
            if (imgEquipmentDespText != null)
            {
                CommonMenuUIData.SetLabelText(imgEquipmentDespText, TEXTMAP_EQUIP_DECOMPOSE, CommonMenuUIData.TEXT_COLOR, true);
            }
            int[] arrayEquipment = LevelScorer.GetPowerCsobj();
            int[] arrayEquipmentLevel = LevelScorer.GetNumAv();
            int[] arrayEquipmentStar = LevelScorer.GetCsobj();
            List<EquipmentMetaBase> listMB = new List<EquipmentMetaBase>();
            for (int i = 0; i < arrayEquipment.Length; i++)
            {
                listMB.Add(EquipmentMetaBase.Create(arrayEquipment[i], (byte)arrayEquipmentLevel[i], 0, null, null, (byte)arrayEquipmentStar[i], 0, null, 0, 0, 0));
            }
            // Sorted with EquipmentGeneralLogic.CompareTo before trimming, so the first nine in
            // that order are kept and DotText shows "..." for the rest.
            listMB.Sort(new System.Comparison<EquipmentMetaBase>(EquipmentGeneralLogic.CompareTo));
            if (listMB.Count > 9)
            {
                listMB.RemoveRange(9, listMB.Count - 9);
                Transform imgDotText = base.transform.Find("DotText");
                if (imgDotText != null)
                {
                    CommonMenuUIData.SetLabelText(imgDotText, "...", CommonMenuUIData.TEXT_COLOR, false);
                }
            }
            // Row start offsets. One row of five or fewer is centred on x = 0: 3 icons give
            // -(2×135)/2 = -135, placing icons at -135, 0 and 135, and 2 icons give -135/2 = -67
            // by integer division. Six or more put both rows at -270, left-aligned, spanning -270
            // to 270.
            int[] startLeft = new int[]
            {
                (listMB.Count <= EACH_ROW) ? (-(listMB.Count - 1) * FRAME_X_DISTANCE / 2) : -270,
                -270
            };
            this._listFrame = new List<EquipmentOnlyIconFrame>();
            for (int j = 0; j < listMB.Count; j++)
            {
                this._listFrame.Add(new EquipmentOnlyIconFrame(null, listMB[j].GetId(), listMB[j].GetLevel(), listMB[j].Star()));
                // m is the column and x_parts the row. Icon 7 sits in column 2 of row 1 at x = 0 +
                // 2×135 - 270 = 0 and y = 30 - 120 = -90. With at most nine icons, only rows 0 and
                // 1 occur.
                int m = j % EACH_ROW;
                int x_parts = j / EACH_ROW;
                this._listFrame[j].transform.parent = base.transform;
                this._listFrame[j].transform.localPosition = new Vector3(FRAME_X_START + m * FRAME_X_DISTANCE + ((x_parts <= 1) ? startLeft[x_parts] : startLeft[1]), FRAME_Y_START + x_parts * FRAME_Y_DISTANCE, -0.1f);
                this._listFrame[j].transform.localScale = Vector3.one * TWEEN_TIME;
                // All icons turn grey in a trial level, which the pause dialog also shows its own way.
                if (MonoBasicLevel.levelManager.isTrialLevel())
                {
                    this._listFrame[j].SetGreyMaterial();
                }
                else
                {
                    this._listFrame[j].SetNormalMaterial();
                }
            }
        }

        protected void SetupSoftCoinText()
        {
            // Coins shown are the level's gold so far, as the pause dialog shows it: the scorer's
            // base coins × the player's gold multiplier × the stage's gold factor, truncated
            // toward zero. 200 × 1.5 × 1.2 gives 360.
            int softcoin = (int)(MonoBasicLevel.levelManager.getLevelScorer().GetScoreColor() * MonoBasicLevel.levelManager.GetPlayerManager().arrm().twl.value * MonoBasicLevel.levelManager.arng().__n7fac881506fcb40e1779538a());
            Transform imgSoftCoinNum = base.transform.Find("SoftCoinNum");
            if (imgSoftCoinNum != null)
            {
                CommonMenuUIData.SetLabelText(imgSoftCoinNum, string.Concat(string.Empty, softcoin), CommonMenuUIData.HIGHLIGHT_COLOR, false);
            }

            Transform imgSoftCoinText = base.transform.Find("SoftCoinText");
            if (imgSoftCoinText != null)
            {
                CommonMenuUIData.SetLabelText(imgSoftCoinText, TEXTMAP_YOUR_SOFTCOIN, CommonMenuUIData.HIGHLIGHT_COLOR, true);
            }
        }

        /// <summary>
        /// Labels are chosen first and the buttons are built from them. A non-empty label creates
        /// the button and shows it at scale one. An empty label leaves the field null and hides the
        /// button by zero scale. The label text is set either way.
        /// </summary>
        protected void SetupDialogAndButtons()
        {
            string okButton = string.Empty;
            Color okColor = CommonMenuUIData.TITLE_COLOR;
            string cancelButton = string.Empty;
            string buy60HC = string.Empty;
            string buy300HC = string.Empty;
            string buyCancel = string.Empty;
            // The player can revive now: plain Ok and Cancel, with Ok in TEXT_COLOR.
            if (this.IsHaveRecord())
            {
                okButton = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_OK);
                okColor = CommonMenuUIData.TEXT_COLOR;
                cancelButton = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_CANCEL);
                buy60HC = string.Empty;
                buy300HC = string.Empty;
                buyCancel = string.Empty;
            }
            else
            {
                // The player cannot pay: Ok (in TITLE_COLOR, disabled below) and Cancel stay,
                // unless buying is enabled and a bank index fits.
                okButton = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_OK);
                okColor = CommonMenuUIData.TITLE_COLOR;
                cancelButton = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_CANCEL);
                buy60HC = string.Empty;
                buy300HC = string.Empty;
                buyCancel = string.Empty;
                if (MiscData.IsBuyHardCoinEnabled())
                {

                    // GetPriorCallCutIndex gives a bank index for the revive cost, and the next
                    // index is the second offer. A result of -1 keeps the Ok/Cancel layout. Both
                    // indices must be valid to switch layouts, so a cut index of 2 needs at least
                    // four price config entries.
                    int reviveCost = PriceData.GetReviveCost();
                    this._cutHCType = BankGeneralLogicData.GetPriorCallCutIndex(reviveCost);
                    this._buyHCType = this._cutHCType + 1;

                    if (this._cutHCType != -1)
                    {
                        if (this._buyHCType < BankGeneralLogicData.GetPriceConfig().Length)
                        {
                            // Buy layout: emptying the Ok and Cancel labels hides those buttons,
                            // and BuyCancel takes over closing.
                            okButton = string.Empty;
                            okColor = CommonMenuUIData.TITLE_COLOR;
                            cancelButton = string.Empty;
                            buyCancel = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_CANCEL);

                            string nextHC = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_NEXT_BUY_DESP);
                            Regex pattern = new Regex("#1");
                            // Each buy label is the TEXTMAP_BUY_TITLE text followed by the
                            // next-buy text with #1 replaced. The first uses the revive cost, the
                            // second the price config entry at _buyHCType. If that text holds no
                            // #1, both labels stay empty and only BuyCancel is shown.
                            if (pattern.IsMatch(nextHC))
                            {
                                buy60HC = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_BUY_TITLE) +  pattern.Replace(nextHC, string.Concat(string.Empty, reviveCost));
                                buy300HC = LocalizationGeneralLogicData.GetStringByMapID(TEXTMAP_BUY_TITLE) +  pattern.Replace(nextHC, string.Concat(string.Empty, BankGeneralLogicData.GetPriceConfig()[this._buyHCType]));
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(okButton))
            {
                this._btnOk = new InLevelShortButton(base.transform.Find("OkButton"), new System.Action(OkCallBack));
                base.transform.Find("OkButton").localScale = Vector3.one;
            }
            else
            {
                this._btnOk = null;
                base.transform.Find("OkButton").localScale = Vector3.zero;
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("OkButton").Find("ButtonText"), okButton, okColor, true);
            // Ok is shown but disabled when the player cannot pay. The buy layout has no Ok at
            // all.
            if (!this.IsHaveRecord() && this._btnOk != null)
            {
                this._btnOk.Disable();
            }
            if (!string.IsNullOrEmpty(cancelButton))
            {
                this._btnCancel = new InLevelShortButton(base.transform.Find("CancelButton"), new System.Action(CancelCallBack));
                base.transform.Find("CancelButton").localScale = Vector3.one;
            }
            else
            {
                this._btnCancel = null;
                base.transform.Find("CancelButton").localScale = Vector3.zero;
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("CancelButton").Find("ButtonText"), cancelButton, CommonMenuUIData.TEXT_COLOR, true);
            if (!string.IsNullOrEmpty(buy60HC))
            {
                this._btn60HC = new InLevelMidButton(base.transform.Find("Buy60HCButton"), new System.Action(Buy60HCCallBack));
                base.transform.Find("Buy60HCButton").localScale = Vector3.one;
            }
            else
            {
                this._btn60HC = null;
                base.transform.Find("Buy60HCButton").localScale = Vector3.zero;
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("Buy60HCButton").Find("ButtonText"), buy60HC, CommonMenuUIData.TEXT_COLOR, true);
            if (!string.IsNullOrEmpty(buy300HC))
            {
                this._btn300HC = new InLevelMidButton(base.transform.Find("Buy300HCButton"), new System.Action(Buy300HCCallBack));
                base.transform.Find("Buy300HCButton").localScale = Vector3.one;
            }
            else
            {
                this._btn300HC = null;
                base.transform.Find("Buy300HCButton").localScale = Vector3.zero;
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("Buy300HCButton").Find("ButtonText"), buy300HC, CommonMenuUIData.TEXT_COLOR, true);
            if (!string.IsNullOrEmpty(buyCancel))
            {
                // BuyCancel shares CancelCallBack with Cancel.
                this._btnBuyCancel = new InLevelMidButton(base.transform.Find("BuyCancelButton"), new System.Action(CancelCallBack));
                base.transform.Find("BuyCancelButton").localScale = Vector3.one;
            }
            else
            {
                this._btnBuyCancel = null;
                base.transform.Find("BuyCancelButton").localScale = Vector3.zero;
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("BuyCancelButton").Find("ButtonText"), buyCancel, CommonMenuUIData.TEXT_COLOR, true);
        }

        /// <summary>
        /// Empty override: finishing the in-tween does nothing more in this dialog.
        /// </summary>
        override protected void InTweenFinished()
        {
        }

        public override void Start()
        {
            base.Start();
            // Disabled before setup. Update disables it again each frame during battle.
            MonoBasicLevel.levelManager.GetLevelMainUI().DisableLifebarButton();
            this.SetupAll();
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
            if (this._btn60HC != null)
            {
                this._btn60HC.DrawGizmos();
            }
            if (this._btn300HC != null)
            {
                this._btn300HC.DrawGizmos();
            }
            if (this._btnBuyCancel != null)
            {
                this._btnBuyCancel.DrawGizmos();
            }
        }

        public override void Update()
        {

            // Returns before base.Update and before the hard-coin check. While a connection, error
            // or exception dialog exists or a request is processing, the buttons are frozen and
            // coin changes do not close the dialog.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsProcessing())
            {
                return;
            }

			base.Update();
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
					if (this._btn60HC != null)
					{
						this._btn60HC.OnUpdate();
					}
					if (this._btn300HC != null)
					{
						this._btn300HC.OnUpdate();
					}
					if (this._btnBuyCancel != null)
					{
						this._btnBuyCancel.OnUpdate();
					}
				}
			}

			// Any change in hard coin since SetupHardCoinText, up or down, removes the game object
			// through Object.Destroy rather than this class's Destroy.
			if (this._oldHC != PlayerGeneralLogicV2.GetHardCoin())
			{
				Object.Destroy(base.gameObject);
			}
		}

        /// <summary>
        /// Stops coroutines and destroys each equipment icon frame. Nulling _listFrame makes a
        /// second call skip the loop.
        /// </summary>
        public override void Destroy()
        {
            base.StopAllCoroutines();
            if (this._listFrame != null)
            {
                for (int i = 0; i < this._listFrame.Count; i++)
                {
                    this._listFrame[i].Destroy();
                }
                this._listFrame.Clear();
                this._listFrame = null;
            }
            base.Destroy();
        }

        public void OkCallBack()
        {
            // The confirm dialog is loaded from the asset bundle unless an object tagged
            // SaveMeConfirmDialog already exists. This dialog closes either way.
            if (GameObject.FindWithTag("SaveMeConfirmDialog") == null)
            {
                UnityEngine.Object asset = AssetBundleManager.GetInstance().GetAsset("InLevelUI_V3/SaveMeConfirmDialog");
                UnityEngine.Object.Instantiate(asset);
            }
            this.Destroy();
        }

        public void CancelCallBack()
        {
            MonoBasicLevel.levelManager.ahak(false);
            this.Destroy();
        }

        /// <summary>
        /// Buys at _cutHCType, the index chosen for the revive cost, which matches the revive cost
        /// shown on its label.
        /// </summary>
        public void Buy60HCCallBack()
        {
            LevelGeneralLogicV2.BuyHardCoin(this._cutHCType);
            MonoBasicLevel.levelManager.ahbd();
            this.Destroy();
        }

        public void Buy300HCCallBack()
        {
            // Buys at _buyHCType, one index higher, whose price config entry is shown on its
            // label.
            LevelGeneralLogicV2.BuyHardCoin(this._buyHCType);
            MonoBasicLevel.levelManager.ahbd();
            this.Destroy();
        }

        /// <summary>
        /// True only on the first story play, in level type 1 (as the level manager reports it),
        /// while HaveHeChengYu(1, 0) is false. The confirm dialog holds the same test, and the two
        /// must agree for Ok to revive for free.
        /// </summary>
        private bool IsSoftCoinEnough()
        {
            if (GlobalVars.bIsFirstPlayStory && MonoBasicLevel.levelManager.GetLevelType() == 1 && !MapGeneralLogicV2.HaveHeChengYu(1, 0))
            {
                return true;
            }
            return false;
        }

        private bool IsHaveRecord()
        {
            // True when a revive can start now: the free path, VIP hard revives left, or hard coin
            // at least the revive cost. For example, 30 coins against a cost of 30 counts.
            return this.IsSoftCoinEnough() || VIPGeneralLogic.GetHardRevive() > 0 || PlayerGeneralLogicV2.GetHardCoin() >= PriceData.GetReviveCost();
        }

        // The level types (LevelGeneralLogicV2.GetLevelType()) that count revives: the two world
        // boss types, as LevelManagerV2 treats 300 and 310, and the outside level.
        private const int LEVEL_TYPE_WORLD_BOSS = 300;
        private const int LEVEL_TYPE_WORLD_BOSS_TEST = 310;
        // Placeholder value: no data or caller names the outside level's type code.
        private const int LEVEL_TYPE_OUTSIDE = -1;
        private const int TEXTMAP_TITLE_START = 10083;
        private const int TEXTMAP_START = 10082;
        private const int TEXTMAP_OK = 10006;
        private const int TEXTMAP_SAVE_ME_LEFT = 10450;
        private const int TEXTMAP_CANCEL = 10012;
        private const int TEXTMAP_YOUR_HARDCOIN = 10081;
        private const int TEXTMAP_WORLD_BOSS_DESP = 10241;
        private const int FLOAT_DECIMAL = 1;
        private const int TEXTMAP_YOUR_SOFTCOIN = 10275;
        private const int TEXTMAP_EQUIP_DECOMPOSE = 10409;
        private const int TEXTMAP_HARDCOIN_VIP = 10689;
        private const int TEXTMAP_VIP_HARDCOIN_REVIVE = 10690;
        private const int TEXTMAP_BUY_TITLE = 10070;
        private const int TEXTMAP_NEXT_BUY_DESP = 10267;
        /// <summary>
        /// Icon grid in local units: 135 apart across, rows 120 apart going down from y = 30, five
        /// per row.
        /// </summary>
        public const int FRAME_X_DISTANCE = 135;
        public const int FRAME_Y_DISTANCE = -120;
        public const int FRAME_X_START = 0;
        public const int FRAME_Y_START = 30;
        public const int EACH_ROW = 5;
        private InLevelShortButton _btnOk;
        private InLevelShortButton _btnCancel;
        private InLevelMidButton _btn60HC;
        private InLevelMidButton _btn300HC;
        private InLevelMidButton _btnBuyCancel;
        /// <summary>
        /// Bank indices set by SetupDialogAndButtons. _buyHCType is always _cutHCType + 1.
        /// </summary>
        private int _cutHCType;
        private int _buyHCType;
        private List<EquipmentOnlyIconFrame> _listFrame;
        private bool _bNeedCheck;
        /// <summary>
        /// Hard coin count when the texts were built.
        /// </summary>
        private int _oldHC;
    }
}
