using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The community search page of the friend tab: the player types a community's id (the touch
    /// keyboard) and searches; the communities found are listed as the join box lists its own, and a
    /// tap on one opens its detail dialog to join it. The back button returns to the friend top
    /// menu; the tab closes the page when another page is shown.
    /// </summary>
    public class MonoSearchCommunityPageManager : MonoBehaviour
    {
        private const int FRAME_Y_INTERVAL = 0x87;
        private const int TOP_RESTRICT = 300;
        private const int BOTTOM_OFFSET = 20;
        /// <summary>The search by a community's id, as SearchCommunityWritePacket's modes number it (1 is the player's own).</summary>
        public const byte SEARCH_BY_ID_MODE = 0;
        private VerticalScrollerBase menuScroller;
        private List<CommunityFrame> communityFrameList;
        private BackButton backButton;
        private GeneralShortFunctionButton inputButton;
        private GeneralShortFunctionButton searchButton;
        private readonly KeyboardTyping _typing = new KeyboardTyping();
        private string _input = string.Empty;

        public void Awake()
        {
            this.menuScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_OFFSET, 1f);
            this.communityFrameList = new List<CommunityFrame>();
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            this.backButton = new BackButton(buttonObject.transform, new Action(this.BackCallBack));
            this.inputButton = new GeneralShortFunctionButton(base.transform.Find("InputButton"), new Action(this.OpenKeyboard));
            this.searchButton = new GeneralShortFunctionButton(base.transform.Find("SearchButton"), new Action(this.SearchCallBack));
            CommonMenuUIData.SetLabelText(base.transform.Find("InputText"), this._input);
        }

        public void Update()
        {
            if ((GameObject.FindWithTag("ConnectionDialog") != null) || (GameObject.FindWithTag("ErrorDialog") != null) || (GameObject.FindWithTag("ExceptionAlertDialog") != null) || (GameObject.FindWithTag("ViewCommunityDetailDialog") != null))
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
            this.menuScroller.OnUpdate();
            if (!this.menuScroller.IsPullDownIn() && this.menuScroller.PointerWasClicked())
            {
                for (int i = 0; i < this.communityFrameList.Count; i++)
                {
                    this.communityFrameList[i].TouchDetection();
                }
            }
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
        /// Asks the server for the community of the id typed; what is not an id sends nothing.
        /// </summary>
        public void SearchCallBack()
        {
            int communityId;
            if (!int.TryParse(this._input.Trim(), out communityId) || communityId <= 0)
            {
                return;
            }
            MonoNetworkManagerV2.GetInstance().SendPack(new SearchCommunityWritePacket(communityId, SEARCH_BY_ID_MODE));
        }

        /// <summary>
        /// The communities the search found, one frame each, in place of the last search's.
        /// </summary>
        public void SetSearchResult(List<CommunityItem> communities)
        {
            for (int i = 0; i < this.communityFrameList.Count; i++)
            {
                this.communityFrameList[i].Dispose();
            }
            this.communityFrameList.Clear();
            this.menuScroller.Clear();
            for (int i = 0; i < communities.Count; i++)
            {
                CommunityFrame communityFrame = new CommunityFrame(communities[i]);
                this.communityFrameList.Add(communityFrame);
                this.menuScroller.AddFrame(communityFrame, new Vector3(0f, (float)(i * FRAME_Y_INTERVAL), 0f));
            }
        }

        public void OnDrawGizmos()
        {
            if (this.menuScroller != null)
            {
                this.menuScroller.DrawRectangle();
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < this.communityFrameList.Count; i++)
            {
                this.communityFrameList[i].Dispose();
            }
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
