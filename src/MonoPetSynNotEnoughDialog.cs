/*
 * Shows a dialog about insufficient pet sync before a battle. Awake hides the level detail page's
 * foreground, and Start grows the dialog from zero scale. Init fills in the cost text and chooses
 * labels by whether the player's hard coin covers the mileage cost, then wires the three buttons.
 * Every button path closes through Destroy, which shrinks the dialog, removes it after a delay and
 * unhides the level detail foreground.
 */
using System;
using System.Linq;

using UnityEngine;

namespace QuavaVan
{
    public class MonoPetSynNotEnoughDialog : MonoDialogBase
    {
        /// <summary>
        /// These are localization ids. Going by Init, fullSynKeyId labels the enter button and
        /// enterKeyId labels the cancel button.
        /// </summary>
        private const int titleTxtId    = 10470;
        private const int contentTxtId  = 10973;
        private const int contentTxtId2 = 70022;
        private const int fullSynKeyId  = 10042;
        private const int enterKeyId    = 10040;
        private const int warningKeyId  = 10143;
        private const int fullSynKeyId2 = 10070;

        public GameObject _buttonFullSyn;
        public GameObject _buttonEnter;
        public GameObject _buttonCancel;

        public UILabel  _labelTitle;
        public UIMultiLineLabel _labelContent;
        public UILabel  _warningContent;

        /// <summary>
        /// Used by both the opening and closing tweens. Destroy removes the object 0.1 s after the
        /// closing tween ends.
        /// </summary>
        float aniTime = 0.2f;

        public override void Awake() 
        {
            if (GameObject.FindWithTag("LevelDetailPageManager")) 
            {
                GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().HideBehindFG();
            }
        }

        public override void Start()
        {
            TweenScale ts = TweenScale.Begin(gameObject, aniTime, Vector3.zero);
            ts.from = Vector3.zero;
            ts.to = Vector3.one;

            // The scale is forced to zero after the tween starts, so the dialog never shows a
            // frame at full size.
            this.transform.localScale = Vector3.zero;
        }

        public void Init()
        {
            int needed = PriceData.GetPetSynNeededMileage();

            // True when the cost is covered; for example, a cost of 50 with 50 coins gives true.
            // In that case the warning is empty and the full-sync button uses contentTxtId2.
            bool flg = needed <= PlayerGeneralLogicV2.GetHardCoin();

            _labelTitle.text = LocalizationGeneralLogicData.GetTextById(titleTxtId);

            string cont = LocalizationGeneralLogicData.GetTextById(contentTxtId);
            // Fills the placeholders: #1 is the cost, #2 is the battle pet's max sync level, and
            // #3 is the mileage per hundred percent.
            cont = cont.Replace("#1", needed.ToString());
            cont = cont.Replace("#2", PetGeneralLogic.GetPetInBattleMeta().GetMaxSYNLevel().ToString());
            cont = cont.Replace("#3", PetGeneralLogic.GetMilePerHundredPercent().ToString());
            _labelContent.text = cont;

            _warningContent.text = flg ? "" : LocalizationGeneralLogicData.GetTextById(warningKeyId);

            _buttonFullSyn.transform.Find("Label").GetComponent<UILabel>().text = LocalizationGeneralLogicData.GetTextById(flg ? contentTxtId2 : fullSynKeyId2);
            _buttonEnter.transform.Find("Label").GetComponent<UILabel>().text   = LocalizationGeneralLogicData.GetTextById(fullSynKeyId);
            _buttonCancel.transform.Find("Label").GetComponent<UILabel>().text  = LocalizationGeneralLogicData.GetTextById(enterKeyId);

            UIEventListener.Get(_buttonFullSyn).onClick = OnFullSyn;
            UIEventListener.Get(_buttonEnter).onClick   = OnEnterBattle;
            UIEventListener.Get(_buttonCancel).onClick  = OnCancel;
        }

        /// <summary>
        /// The dialog closes first, and the balance is checked again at click time. If it falls
        /// short, the level detail and map pages are closed and the buy-mileage flow starts.
        /// Otherwise a full sync is requested for the current pet.
        /// </summary>
        public void OnFullSyn(GameObject go)
        {
            Destroy();
            if (PlayerGeneralLogicV2.GetHardCoin() < PriceData.GetPetSynNeededMileage())
            {
                if (GameObject.FindWithTag("LevelDetailPageManager"))
                {
                    GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Destroy();
                }
                if (GameObject.FindWithTag("MapPageManager"))
                {
                    GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
                }
                // The coroutine runs on the network manager, not on this dialog, which is
                // destroyed shortly after.
                Coroutine coro = MonoNetworkManagerV2.GetInstance().StartCoroutine(BankGeneralLogicV2.GoToBuyMileage(3, new Action<int>(TheBaseAccountManager.GetInstance().ReOrderMileageOnUse)));
            }
            else
                RequestStatusManager.FullPetSynRequest(PetGeneralLogic.GetCurrentPetID());
        }

        public void OnEnterBattle(GameObject go)
        {
            // The sync-ready flag is cleared before the fight callback runs.
            PetGeneralLogic.SetPetSynReady(false);
            if (GameObject.FindWithTag("LevelDetailPageManager") != null) 
            {
                GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().DoFightCallBack();
            }
            Destroy();
        }

        public void OnCancel(GameObject go)
        {
            Destroy();
        }

        /// <summary>
        /// Plays the reverse scale tween and destroys the object once it finishes. Unhiding the
        /// level detail foreground balances the hide in Awake.
        /// </summary>
        public override void Destroy()
        {
            TweenScale ts = TweenScale.Begin(gameObject, aniTime, Vector3.zero);
            ts.from = Vector3.one;
            ts.to = Vector3.zero;

            Destroy(gameObject, aniTime + 0.1f);
            if (GameObject.FindWithTag("LevelDetailPageManager")) 
            {
                GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().UnHideBehindFG();
            }
        }
    }
}
