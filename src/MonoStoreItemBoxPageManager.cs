using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The store's item box: the player's balance and the store's products, the free crystals' tile
    /// first, then one tile a product of the server's product list, which it asks for again on each
    /// visit. Opened from the other top menu, the VIP page and the account manager; the scanior is
    /// the screen the back button returns to. A purchase answered by the store closes it through
    /// BackCallBack.
    /// </summary>
    public class MonoStoreItemBoxPageManager : MonoBehaviour
    {
        private int _scanior;
        private BackButton _backButton;
        private VerticalScrollerBase _scroller;
        private List<StoreItemFrame> _frames = new List<StoreItemFrame>();

        public void Init(int scanior)
        {
            _scanior = scanior;
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            _scroller = new VerticalScrollerBase(transform.Find("ItemList"), GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            Refresh();
            MonoNetworkManagerV2.GetInstance().StartCoroutine(BankGeneralLogicV2.SendPacketForBuyItem(scanior, delegate { if (this != null) Refresh(); }));
        }

        /// <summary>
        /// Shows the player's current balance and a tile for each product the store holds; the box
        /// is built again on each visit.
        /// </summary>
        public void Refresh()
        {
            CommonMenuUIData.SetupText(transform.Find("BalanceText"), string.Empty + PlayerGeneralLogicV2.aabe(), CommonMenuUIData.TEXT_SIZE_1, true);
            ClearFrames();
            AddFrame(new FreeStoreItemFrame());
            foreach (StoreItem item in BankGeneralLogicV2.GetStoreItemMergeListReference())
            {
                AddFrame(new StoreItemFrame(item));
            }
        }

        private void AddFrame(StoreItemFrame frame)
        {
            int y = 0;
            foreach (StoreItemFrame added in _frames)
            {
                y += added.GetItemHeight();
            }
            _frames.Add(frame);
            _scroller.AddFrame(frame, new Vector3(0f, y, 0f));
        }

        private void ClearFrames()
        {
            foreach (StoreItemFrame frame in _frames)
            {
                frame.Destroy();
            }
            _frames.Clear();
            _scroller.Reset();
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
            if (GameObject.FindWithTag("FreeHardCoinDialog") != null || _scroller == null)
            {
                return;
            }
            _scroller.Tick();
            if (!_scroller.IfRevised() && _scroller.CanRevise())
            {
                foreach (StoreItemFrame frame in _frames.ToArray())
                {
                    frame.Update();
                }
            }
        }

        /// <summary>
        /// Returns to the other top buttons, as the VIP page does for the same scaniors.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            if (GameObject.Find("OtherTopBtnManager") == null && GameObject.FindWithTag("MachinePageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }

        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            if (_scroller != null)
            {
                ClearFrames();
            }
            StoreItemFrame.StoreClosedByRefresh();
            Object.Destroy(gameObject);
        }
    }
}
