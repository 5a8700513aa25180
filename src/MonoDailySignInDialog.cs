/*
 * Shows the daily sign-in calendar. Awake builds one DailySignInItemView per entry of the sign-in
 * list in rows of five and marks earlier days claimed. It also fills the note, a time text from
 * the month and day of now and of tom, and today's bonus description. Update waits for the first
 * frame in which the dialog is active and no request or connection, error or exception dialog is
 * in the way. Once per dialog, it then marks today's tile claimed and plays a particle effect and
 * a sound. The confirm button closes the dialog and any info popup, and Destroy also tears down
 * the tile views.
 */
namespace QuavaVan {
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class MonoDailySignInDialog : MonoDialogBase
    {
        private const int NOTE_TEXT = 0x2ad4;
        private const int NEXT_TIME_TEXT = 0x2ad5;
        private const int CONFIRM_TEXT = 0x2716;
        private const int TODAY_BONUS_TEXT = 0x2ad6;
        private const float SEP_COUNT_X = 120f;
        private const float SEP_COUNT_Y = 150f;
        private static readonly Vector3 DEFAULT_POS = new Vector3(0f, 0f, 0.1f);
        public const int NUM_IN_ROW = 5;
        public const int NUM_IN_COL = 2;
        private List<DailySignInItemView> _dailySignInItemViewList;
        private GeneralLongFunctionButton _getButton;
        private Action _onDestroy;
        /// <summary>
        /// This guards the one-time claim effect in Update and is never reset, so the effect plays
        /// at most once per dialog instance.
        /// </summary>
        private bool EverUpdated;

        public void Init(Action callBack)
        {
            this._onDestroy = callBack;
        }

        public override void Awake()
        {
            base.Awake();
            // GetTodayBonus is used as a one-based day. Tiles with Day up to todayBonus − 1 are
            // claimed here, and list entry todayBonus − 1 holds today's description and tile, so
            // the value must lie between 1 and the list count.
            int todayBonus = DailySignInGeneralLogic.GetTodayBonus();
            this._dailySignInItemViewList = new List<DailySignInItemView>();
            SafeList<DailySignInItem> dailySignInList = DailySignInGeneralLogicData.GetDailySignInList();
            for (int i = 0; i < dailySignInList.Count; i++)
            {
                // The row is i / 5 and the column is i % 5. For i = 7 that is row 1, column 2, at
                // x = 240 − 2·120 = 0 and y = 75 − 150 = −75.
                int num3 = i / 5;
                int num4 = i % 5;
                float x = 240f + DEFAULT_POS.x;
                float y = 75f + DEFAULT_POS.y;
                DailySignInItemView item = new DailySignInItemView(dailySignInList[i]);
                item.GetTransform().parent = base.transform;
                item.GetTransform().localPosition = new Vector3(x - (num4 * 120f), y - (num3 * 150f), DEFAULT_POS.z);
                // This compares the item's Day field, not the loop index, so the claimed marks
                // follow the data even if the list order differs.
                if (dailySignInList[i].Day <= (todayBonus - 1))
                {
                    item.UpdateToClaimed();
                }
                this._dailySignInItemViewList.Add(item);
            }
            this._getButton = new GeneralLongFunctionButton(base.transform.Find("ConfirmButton"), new Action(this.ConfirmCallBack));
            CommonMenuUIData.SetTextMesh(base.transform.Find("ConfirmButton/ButtonText"), 0x2716, CommonMenuUIData.BUTTON_SIZE, true, new object[0]);
            CommonMenuUIData.SetTextMesh(base.transform.Find("TitleText"), 0x2ad4, CommonMenuUIData.TITLE_SIZE, true, new object[0]);
            string input = LocalizationGeneralLogicData.GetText(0x2ad5);
            Regex regex = new Regex("#1");
            // Placeholders #1 to #4 take the month and day of now, then the month and day of tom.
            // Any placeholder absent from the text is simply skipped.
            if (regex.IsMatch(input))
            {
                input = regex.Replace(input, DailySignInGeneralLogic.now.Month + string.Empty);
            }
            Regex regex2 = new Regex("#2");
            if (regex2.IsMatch(input))
            {
                input = regex2.Replace(input, DailySignInGeneralLogic.now.Day + string.Empty);
            }
            Regex regex3 = new Regex("#3");
            if (regex3.IsMatch(input))
            {
                input = regex3.Replace(input, DailySignInGeneralLogic.tom.Month + string.Empty);
            }
            Regex regex4 = new Regex("#4");
            if (regex4.IsMatch(input))
            {
                input = regex4.Replace(input, DailySignInGeneralLogic.tom.Day + string.Empty);
            }
            CommonMenuUIData.SetTextMesh(base.transform.Find("TimeText"), input, CommonMenuUIData.SUB_SIZE, true);
            string a = LocalizationGeneralLogicData.GetText(0x2ad6);
            string s = dailySignInList[todayBonus - 1].Description;
            Regex regex5 = new Regex("\n");
            // Every line break in today's description becomes a comma, so "Gold x100\nGem x5"
            // shows as "Gold x100,Gem x5" on one line.
            while (regex5.IsMatch(s))
            {
                s = regex5.Replace(s, ",");
            }
            CommonMenuUIData.SetTextMesh(base.transform.Find("BonusText"), a + s, CommonMenuUIData.TITLE_SIZE, true);
        }

        public void ConfirmCallBack()
        {
            if (GameObject.FindWithTag("DailySignInInfo"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("DailySignInInfo"));
            }
            // Destroy on this dialog also removes every tile view, so tiles need no separate
            // cleanup.
            this.Destroy();
        }

        public override void Destroy()
        {
            base.Destroy();
            // Base teardown runs first, then each tile's frame is destroyed and the list is
            // cleared. An empty list also keeps Update's claim step, which requires Count above 0,
            // from running afterwards.
            for (int i = 0; i < this._dailySignInItemViewList.Count; i++)
            {
                this._dailySignInItemViewList[i].Destroy();
            }
            this._dailySignInItemViewList.Clear();
        }

        protected override void OutTweenFinished()
        {
            base.OutTweenFinished();
            if (this._onDestroy != null)
            {
                this._onDestroy();
            }
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            if (RequestStatusManager.Waiting() || (GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null) || (GameObject.FindWithTag("ExceptionAlertDialog") != null))
            {
                return;
            }
            // Today's tile is at index − 1. The particle is placed at that tile, moved 0.01 toward
            // negative z, with its first material's render queue set.
            if ((base.IsActive() && !this.EverUpdated) && (this._dailySignInItemViewList.Count > 0))
            {
                int index = DailySignInGeneralLogic.GetTodayBonus();
                this.EverUpdated = true;
                this._dailySignInItemViewList[index - 1].UpdateToClaimed();
                GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.Load("Effect/PureParticle/DailyBonusAniParticle")) as GameObject;
                obj2.transform.position = this._dailySignInItemViewList[index - 1].GetTransform().position + new Vector3(0f, 0f, -0.01f);
                obj2.renderer.materials[0].renderQueue = 0xc1c;
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(2);
                }
            }
            // The button and tiles update only when the early return above did not fire, so they
            // freeze while a request or a blocking dialog is present.
            if (this._getButton != null)
            {
                this._getButton.Update();
            }
            for (int i = 0; i < this._dailySignInItemViewList.Count; i++)
            {
                this._dailySignInItemViewList[i].Update();
            }
        }
    }
}
