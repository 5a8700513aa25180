/*
 * Drives the daily bonus dialog. Awake titles the dialog with the current month, describes today's
 * bonus and lays out one DailyBonusItem per day in rows of seven, marking earlier days as
 * received. The get button sends the receive request through RequestStatusManager. Update polls
 * that request only while nothing is waiting and no connection, error or exception dialog is open.
 * On success it plays a sound and a particle effect over today's item and runs a one-second timer,
 * then destroys the dialog; OutTweenFinished calls the callback given to Init.
 */
namespace QuavaVan {
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class MonoDailyBonusDialog : MonoDialogBase
    {
        private const int TITLE_TEXT = 0x2816;
        private const int BONUS_TEXT = 0x2817;
        private const int GET_TEXT = 0x27d5;
        private const int GOLD_TEXT = 0x281a;
        private const int EMPIRIUM_TEXT = 0x2818;
        private const int EQUIPMENT_TEXT = 0x281b;
        private const int ENDOLLAR_TEXT = 0x3a49;
        private const float SEP_COUNT_X = 85f;
        private const float SEP_COUNT_Y = 85f;
        private static readonly Vector3 DEFAULT_POS = new Vector3(0f, 30f, 0.1f);
        public const int NUM_IN_ROW = 7;
        public const int NUM_IN_COL = 4;
        private List<DailyBonusItem> _dailyBonusItemList;
        private GeneralLongFunctionButton _getButton;
        private float _animationTimer;
        /// <summary>
        /// This is the length of the wait after a claim, in seconds; PlayGetBonusAni copies it into
        /// _animationTimer.
        /// </summary>
        private float _animationWaitingTime = 1f;
        /// <summary>
        /// Together with _animationTimer this gives three states: idle (false and 0), playing
        /// (timer above 0) and finished (true and 0).
        /// </summary>
        private bool _animationPlayed;
        private Action _onDestroy;
        /// <summary>
        /// This is the index of today's item, taken from DailyBonusGeneralLogic.apys().
        /// BonusTypeArray and BonusDetails are read at todayBonus + 1 while the item list is read
        /// at todayBonus, so array entry i + 1 belongs to item i.
        /// </summary>
        private int todayBonus;

        public void Init(Action callBack)
        {
            this._onDestroy = callBack;
        }

        public override void Awake()
        {
            base.Awake();
            DateTime now = DateTime.Now;
            Regex regex = new Regex("#1");
            string input = LocalizationGeneralLogicData.GetText(0x2816);
            if (regex.IsMatch(input))
            {
                // The "#1" placeholder becomes the month of the local clock, so March gives "3".
                input = regex.Replace(input, now.Month + string.Empty);
            }
            CommonMenuUIData.SetTextMesh(base.transform.Find("TitleText"), input, CommonMenuUIData.TITLE_SIZE, true);
            this.todayBonus = DailyBonusGeneralLogic.apys();
            string str2;
            // Types 1, 2, 3 and 5 each pick a text whose "#1" gets the amount from BonusDetails.
            // Type 4 builds an EquipmentMetaBase from the detail to read its name hash. Any other
            // type throws InvalidStateException, which ends Awake before the grid is built.
            switch (DailyBonusGeneralLogicData.BonusTypeArray[this.todayBonus + 1])
            {
                case 1:
                    str2 = LocalizationGeneralLogicData.GetText(0x281a);
                    if (regex.IsMatch(str2))
                    {
                        str2 = regex.Replace(str2, DailyBonusGeneralLogicData.BonusDetails[this.todayBonus + 1] + string.Empty);
                    }
                    break;

                case 2:
                    str2 = LocalizationGeneralLogicData.GetText(0x2818);
                    if (regex.IsMatch(str2))
                    {
                        str2 = regex.Replace(str2, DailyBonusGeneralLogicData.BonusDetails[this.todayBonus + 1] + string.Empty);
                    }
                    break;

                case 3:
                    str2 = LocalizationGeneralLogicData.GetText(0x281b);
                    if (regex.IsMatch(str2))
                    {
                        str2 = regex.Replace(str2, DailyBonusGeneralLogicData.BonusDetails[this.todayBonus + 1] + string.Empty);
                    }
                    break;

                case 4:
                {
                    EquipmentMetaBase base2 = EquipmentMetaBase.Create(DailyBonusGeneralLogicData.BonusDetails[this.todayBonus + 1], 1, (byte) 0, null, null, 0, 0, null, 0, 0, 0);
                    str2 = LocalizationGeneralLogicData.GetText(base2.NameTextMapHash);
                    break;
                }
                case 5:
                    str2 = LocalizationGeneralLogicData.GetText(0x3a49);
                    if (regex.IsMatch(str2))
                    {
                        str2 = regex.Replace(str2, DailyBonusGeneralLogicData.BonusDetails[this.todayBonus + 1] + string.Empty);
                    }
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            CommonMenuUIData.SetTextMesh(base.transform.Find("BonusText"), LocalizationGeneralLogicData.GetText(0x2817) + str2, CommonMenuUIData.TITLE_SIZE, true);
            this._dailyBonusItemList = new List<DailyBonusItem>();
            for (int i = 0; i < DailyBonusGeneralLogicData.TotalNum; i++)
            {
                // The row is i / 7 and the column is i % 7. For i = 9 that is row 1, column 2,
                // placed at x = 255 − 2·85 = 85 and y = 157.5 − 85 = 72.5. Columns run leftward
                // from x 255 and rows run down from y 157.5.
                int num2 = i / 7;
                int num3 = i % 7;
                float x = 255f + DEFAULT_POS.x;
                float y = 127.5f + DEFAULT_POS.y;
                this._dailyBonusItemList.Add(new DailyBonusItem(i, DailyBonusGeneralLogicData.BonusTypeArray[i + 1], DailyBonusGeneralLogicData.BonusDetails[i + 1]));
                this._dailyBonusItemList[i].Trans.parent = base.transform;
                this._dailyBonusItemList[i].Trans.localPosition = new Vector3(x - (num3 * 85f), y - (num2 * 85f), DEFAULT_POS.z);
                // Days before today show as received. Today's item is left for PlayGetBonusAni to
                // mark.
                if (i < this.todayBonus)
                {
                    this._dailyBonusItemList[i].GetBonus();
                }
            }
            this._getButton = new GeneralLongFunctionButton(base.transform.Find("GetButton"), new Action(this.GetBonusCallBack));
            CommonMenuUIData.SetTextMesh(base.transform.Find("GetButton/ButtonText"), 0x27d5, CommonMenuUIData.BUTTON_SIZE, true, new object[0]);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public void GetBonusCallBack()
        {
            // Any bonus info popup found by tag is closed before the request goes out.
            if (GameObject.FindWithTag("BonusInfo"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("BonusInfo"));
            }
            RequestStatusManager.ReceiveDailyBonus();
        }

        public bool IsGetBonusAniFinished()
        {
            // This is true only after PlayGetBonusAni has run and the timer has counted back to
            // zero. It is false before any claim, even though the timer is also zero then.
            return ((this._animationPlayed && (this._animationTimer <= 0f)));
        }

        public bool IsGetBonusAniPlaying()
        {
            return (this._animationTimer > 0f);
        }

        protected override void OutTweenFinished()
        {
            base.OutTweenFinished();
            if (this._onDestroy != null)
            {
                this._onDestroy();
            }
        }

        public void PlayGetBonusAni()
        {
            this._animationTimer = this._animationWaitingTime;
            this._animationPlayed = true;
            // Today's item is marked first. The particle then goes to its position, moved 0.01
            // toward negative z, and the render queue is set on the particle's first material.
            this._dailyBonusItemList[this.todayBonus].GetBonus();
            GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.Load("Effect/PureParticle/DailyBonusAniParticle")) as GameObject;
            obj2.transform.position = this._dailyBonusItemList[this.todayBonus].Trans.position + new Vector3(0f, 0f, -0.01f);
            obj2.renderer.materials[0].renderQueue = 0xc1c;
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            // The branch order matters. While the timer runs, nothing else updates, including the
            // button and the items. Once the animation has finished, the dialog destroys itself if
            // still active, so the request polling below only runs before a claim.
            if (this.IsGetBonusAniPlaying())
            {
                this.UpdateAni();
            }
            else if (this.IsGetBonusAniFinished())
            {
                if (base.IsActive())
                {
                    this.Destroy();
                }
            }
            else if (!RequestStatusManager.Waiting() && (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (GameObject.FindWithTag("ExceptionAlertDialog") == null)))
            {
                // Success and exception both call SetDone, so each result is handled once. Only
                // success starts the animation, so after an exception the dialog stays open and
                // the button can be pressed again.
                if (RequestStatusManager.IsFinished(RequestStatusManager.WEEKLY_BONUS_REQUEST_ID))
                {
                    RequestStatusManager.SetDone(RequestStatusManager.WEEKLY_BONUS_REQUEST_ID);
                    if (GameObject.FindWithTag("MainMenuTab"))
                    {
                        GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(2);
                    }
                    this.PlayGetBonusAni();

                }else if(RequestStatusManager.IsException(RequestStatusManager.WEEKLY_BONUS_REQUEST_ID))
                {
                    RequestStatusManager.SetDone(RequestStatusManager.WEEKLY_BONUS_REQUEST_ID);
                }
                if (this._getButton != null)
                {
                    this._getButton.Update();
                }
                for (int i = 0; i < this._dailyBonusItemList.Count; i++)
                {
                    this._dailyBonusItemList[i].Update();
                }
            }
        }

        public void UpdateAni()
        {
            // The timer falls by frame time and is clamped at zero, so IsGetBonusAniPlaying turns
            // false on the frame it runs out.
            this._animationTimer -= Time.deltaTime;
            if (this._animationTimer < 0f)
            {
                this._animationTimer = 0f;
            }
        }
    }
}
