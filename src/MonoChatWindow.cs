using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The chat window that the chat button opens (tag ChatWindow): it shows the messages of the room
    /// chosen (friend or community, ChatGeneralLogic's chat type) and sends what the player types in
    /// its input field through the touch keyboard.
    /// </summary>
    public class MonoChatWindow : MonoBehaviour
    {
        private const int SHOWN_MESSAGE_COUNT = 10;

        private GeneralShortFunctionButton _inputButton;
        private GeneralShortFunctionButton _sendButton;
        private GeneralShortFunctionButton _closeButton;
        private GeneralShortFunctionButton _friendRoomButton;
        private GeneralShortFunctionButton _communityRoomButton;
        private readonly KeyboardTyping _typing = new KeyboardTyping();
        private string _input = string.Empty;
        private int _shownCount = -1;

        public void Awake()
        {
            this._inputButton = new GeneralShortFunctionButton(base.transform.Find("InputButton"), new Action(this.OpenKeyboard));
            this._sendButton = new GeneralShortFunctionButton(base.transform.Find("SendButton"), new Action(this.SendCallBack));
            this._closeButton = new GeneralShortFunctionButton(base.transform.Find("CloseButton"), new Action(this.Destroy));
            this._friendRoomButton = new GeneralShortFunctionButton(base.transform.Find("FriendRoomButton"), () => this.ChangeRoom(ChatGeneralLogic.CHAT_TYPE_FRIEND));
            this._communityRoomButton = new GeneralShortFunctionButton(base.transform.Find("CommunityRoomButton"), () => this.ChangeRoom(ChatGeneralLogic.CHAT_TYPE_GUILD));
            // Without a community there is no community room to choose.
            if (!CommunityGeneralLogic.IsInCommunity() && ChatGeneralLogic.GetChatType() == ChatGeneralLogic.CHAT_TYPE_GUILD)
            {
                ChatGeneralLogic.SetChatType(ChatGeneralLogic.CHAT_TYPE_FRIEND);
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("InputText"), this._input);
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }
            if (!this._typing.Update())
            {
                this._inputButton.Update();
                this._sendButton.Update();
                this._friendRoomButton.Update();
                this._communityRoomButton.Update();
                this._closeButton.Update();
            }
            this.ShowMessages();
        }

        public void OpenKeyboard()
        {
            this._typing.Open(this._input, TouchScreenKeyboardType.Default, false, this.ShowInput);
        }

        private void ShowInput(string text)
        {
            this._input = text;
            CommonMenuUIData.SetLabelText(base.transform.Find("InputText"), this._input);
        }

        /// <summary>
        /// Sends the typed message to the room chosen; an empty message, or a player below the level
        /// that chat needs, sends nothing. The message comes back from the server to be shown.
        /// </summary>
        public void SendCallBack()
        {
            if (this._input.Trim().Length == 0 || PlayerGeneralLogicV2.aqpm() < ChatGeneralLogic.chatLevelRequired)
            {
                return;
            }
            ChatGeneralLogic.SendChatMsg(this._input);
            this.ShowInput(string.Empty);
        }

        public void ChangeRoom(int chatType)
        {
            if (chatType == ChatGeneralLogic.CHAT_TYPE_GUILD && !CommunityGeneralLogic.IsInCommunity())
            {
                return;
            }
            ChatGeneralLogic.SetChatType(chatType);
            this._shownCount = -1;
        }

        /// <summary>
        /// Shows the room's last messages, one a line; shown messages are read, so the chat button
        /// shows no banner for them.
        /// </summary>
        private void ShowMessages()
        {
            List<ChatMsg> messages = ChatGeneralLogic.GetChatMsgList();
            if (messages == null || messages.Count == this._shownCount)
            {
                return;
            }
            this._shownCount = messages.Count;
            string text = string.Empty;
            for (int i = Mathf.Max(0, messages.Count - SHOWN_MESSAGE_COUNT); i < messages.Count; i++)
            {
                text += messages[i].GetMessageTextColor() + messages[i].GetMessageText() + "[-]\n";
            }
            CommonMenuUIData.SetLabelText(base.transform.Find("MessageText"), text);
            ChatGeneralLogic.SetChatMessageOffset(messages.Count);
            ChatGeneralLogic.SetSendChatMsg();
        }

        public void Destroy()
        {
            this._inputButton.Destroy();
            this._sendButton.Destroy();
            this._closeButton.Destroy();
            this._friendRoomButton.Destroy();
            this._communityRoomButton.Destroy();
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
