using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The menus' bar of the player's name, stamina and coins, tagged "PlayerProps". Spending
    /// stamina or coins plays a short count-down of the cost on the bar; the stamina ones run
    /// their callback when done, for example to enter the level.
    /// </summary>
    public class MonoPlayerProps : MonoBehaviour
    {
        private const float COST_PLAY_TIME = 1f;

        private float _staminaCostTimer;
        private float _staminaSavedCostTimer;
        private float _softCoinCostTimer;
        private Action _staminaCostDone;
        private Action _staminaSavedCostDone;
        // Coins the bar keeps showing as not yet spent while a gacha draw plays.
        private int _heldSoftCoinForGacha;

        public void SetNickName(string nickName)
        {
            CommonMenuUIData.SetLabelText(base.transform.Find("NickNameText"), nickName);
        }

        public void SetHideStaminaDetailText()
        {
            Transform detail = base.transform.Find("StaminaDetailText");
            if (detail != null)
            {
                detail.localScale = Vector3.zero;
            }
        }

        public void PlayStaminaCost(int cost, Action done)
        {
            this._staminaCostDone = done;
            this._staminaCostTimer = COST_PLAY_TIME;
            ShowCost("StaminaCostText", cost);
        }

        /// <summary>
        /// The cost of a level whose stamina is partly saved: shown on its own text.
        /// </summary>
        public void PlayStaminaSavedCost(int cost, Action done)
        {
            this._staminaSavedCostDone = done;
            this._staminaSavedCostTimer = COST_PLAY_TIME;
            ShowCost("StaminaSavedCostText", cost);
        }

        public void PlaySoftCoinCost(int cost)
        {
            this._softCoinCostTimer = COST_PLAY_TIME;
            ShowCost("SoftCoinCostText", cost);
        }

        public bool IsStaminaCostPlaying()
        {
            return this._staminaCostTimer > 0f;
        }

        public bool IsStaminaSavedCostPlaying()
        {
            return this._staminaSavedCostTimer > 0f;
        }

        public bool IsHoldSoftCoinForGacha()
        {
            return this._heldSoftCoinForGacha > 0;
        }

        /// <summary>
        /// Ends the hold and gives back the coins that were held.
        /// </summary>
        public int UnHoldSoftCoinForGacha()
        {
            int held = this._heldSoftCoinForGacha;
            this._heldSoftCoinForGacha = 0;
            return held;
        }

        private void ShowCost(string path, int cost)
        {
            Transform text = base.transform.Find(path);
            CommonMenuUIData.SetLabelText(text, "-" + cost);
            text.localScale = Vector3.one;
        }

        private void HideCost(string path)
        {
            base.transform.Find(path).localScale = Vector3.zero;
        }

        public void Update()
        {
            if (this._staminaCostTimer > 0f)
            {
                this._staminaCostTimer -= Time.deltaTime;
                if (this._staminaCostTimer <= 0f)
                {
                    HideCost("StaminaCostText");
                    if (this._staminaCostDone != null)
                    {
                        this._staminaCostDone();
                    }
                }
            }
            if (this._staminaSavedCostTimer > 0f)
            {
                this._staminaSavedCostTimer -= Time.deltaTime;
                if (this._staminaSavedCostTimer <= 0f)
                {
                    HideCost("StaminaSavedCostText");
                    if (this._staminaSavedCostDone != null)
                    {
                        this._staminaSavedCostDone();
                    }
                }
            }
            if (this._softCoinCostTimer > 0f)
            {
                this._softCoinCostTimer -= Time.deltaTime;
                if (this._softCoinCostTimer <= 0f)
                {
                    HideCost("SoftCoinCostText");
                }
            }
        }
    }
}
