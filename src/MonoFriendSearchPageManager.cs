using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend search page of the friend tab: the player types another player's id (the touch
    /// keyboard) and searches; the server's answer (the player's data) opens the friend detail
    /// dialog in its search mode, which offers to add the friend and closes this page. The back
    /// button returns to the friend top menu; the tab closes the page.
    /// </summary>
    public class MonoFriendSearchPageManager : MonoBehaviour
    {
        private BackButton backButton;
        private GeneralShortFunctionButton inputButton;
        private GeneralShortFunctionButton searchButton;
        private readonly KeyboardTyping _typing = new KeyboardTyping();
        private string _input = string.Empty;

        public void Awake()
        {
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            this.backButton = new BackButton(buttonObject.transform, new Action(this.BackCallBack));
            this.inputButton = new GeneralShortFunctionButton(base.transform.Find("InputButton"), new Action(this.OpenKeyboard));
            this.searchButton = new GeneralShortFunctionButton(base.transform.Find("SearchButton"), new Action(this.SearchCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("InputText"), this._input);
        }

        public void Update()
        {
            if ((GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null) || (GameObject.FindWithTag("ExceptionAlertDialog") != null) || (GameObject.FindWithTag("ViewFriendDetailDialog") != null))
            {
                return;
            }
            if (this._typing.Update())
            {
                return;
            }
            this.backButton.TouchDetection();
            this.inputButton.Update();
            this.searchButton.Update();
        }

        public void OpenKeyboard()
        {
            this._typing.Open(this._input, TouchScreenKeyboardType.NumberPad, false, this.ShowInput);
        }

        private void ShowInput(string text)
        {
            this._input = text;
            CommonMenuUIData.SetLabelText(base.transform.Find("InputText"), this._input);
        }

        /// <summary>
        /// Asks the server for the player of the id typed; what is not an id, or the player's own id,
        /// sends nothing.
        /// </summary>
        public void SearchCallBack()
        {
            int playerId;
            if (!int.TryParse(this._input.Trim(), out playerId) || playerId <= 0 || playerId == PlayerGeneralLogicV2.GetPlayerId())
            {
                return;
            }
            MonoNetworkManagerV2.GetInstance().SendPack(new GetPlayerMetaWritePacket(playerId));
        }

        public void Destroy()
        {
            this.backButton.DestroyBackButton();
            this.inputButton.Destroy();
            this.searchButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Destroys this page before opening the friend top menu, made only if it is not there.
        /// </summary>
        public void BackCallBack()
        {
            this.Destroy();
            if (GameObject.Find("FriendTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
            }
        }
    }
}
