/*
 * Shows one mail message or a composer for writing one, in four scenarios picked by Init. Awake
 * maps the design-space text rectangle onto the real screen. In scenarios 1 and 2, OnGUI draws the
 * stored content read-only and the page offers delete, or delete and reply. In scenarios 3 and 4,
 * OnGUI edits _content in a text area with a live remaining-character count, and SendCallBack
 * sends it. ReplyCallBack switches the same page from scenario 2 to 3 by calling Init again. Each
 * exit destroys the page and reopens the notification box or friend box page it belongs to.
 */
namespace QuavaVan
{
    using System;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class MonoMessageDetailPageManager : MonoBehaviour
    {
        public const int DELETE_BUTTON_TEXT_ID = 10101;

        public const int REPLY_BUTTON_TEXT_ID = 10102;

        public const int SEND_BUTTON_TEXT_ID = 10103;

        public const int INPUT_TEXT_ID = 10104;

        public const int REPLY_TEXT_ID = 10120;

        public const int SEND_TEXT_ID = 10186;

        public const int LEFT_TEXT_ID = 10121;

        /// <summary>
        /// Caps the text area input and is the base for the remaining-character counter shown in
        /// NumberText.
        /// </summary>
        public const int MAX_INPUT_CHARCOUNT = 200;

        /// <summary>
        /// These four values are the scenarios Init, OnGUI and the callbacks switch on: 1 and 2 are
        /// read-only views, 3 and 4 are composers, and any other value throws
        /// InvalidStateException.
        /// </summary>
        public const int READ_ONLY_SYS_MSG = 1;

        public const int READ_ONLY_PLAYER_MSG = 2;

        public const int SEND_MSG_REPLY = 3;

        public const int SEND_MSG_DIRECTLY = 4;

        /// <summary>
        /// Text areas in GUI pixel coordinates (origin top-left, y down) of the design screen;
        /// Awake picks one by GlobalVars.aut() and scales it.
        /// </summary>
        private static readonly Rect TextRectDefault = new Rect(180f, 232f, 778f, 278f);

        private static readonly Rect TextRectType1 = new Rect(91f, 232f, 778f, 278f);

        private static readonly Rect TextRectType2 = new Rect(123f, 296f, 778f, 278f);

        /// <summary>
        /// Screen-space text rectangle after scaling; OnGUI draws into it and OnDrawGizmos outlines
        /// it.
        /// </summary>
        private Rect _textRect;

        private int _scenario;

        private string _content = string.Empty;

        private string _title;

        public GUIStyle _guiStyle;

        private float _scale = 1f;

        private float _offsetX;

        private int _messageId;

        private int _senderId;

        private BackButton _backButton;

        private GeneralLongFunctionButton _deleteButton;

        private GeneralLongFunctionButton _replyButton;

        private GeneralLongFunctionButton _mainButton;

        public void Awake()
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
            this._backButton = new BackButton(gameObject.transform, new Action(this.BackCallBack));
            // Uniform scale from design height to real height, e.g. a 640-high design on a
            // 1280-high screen gives 2.
            this._scale = (float)Screen.height * 1f / ((float)GlobalVars.GetScreenHeight() * 1f);
            // Horizontal margin that centres the scaled design width: a 2400-wide screen with a
            // 960-wide design at scale 2 leaves (2400 - 1920) / 2 = 240.
            this._offsetX = ((float)Screen.width * 1f - (float)GlobalVars.GetScreenWidth() * this._scale) / 2f;
            if (GlobalVars.aut() == 2)
            {
                this._textRect = TextRectType2;
            }
            else if (GlobalVars.aut() == 1)
            {
                this._textRect = TextRectType1;
            }
            else
            {
                this._textRect = TextRectDefault;
            }
            // With scale 2 and offset 240, the default (180, 232, 778, 278) becomes (600, 464,
            // 1556, 556); only x gets the offset, since scaling is fitted to height.
            this._textRect = new Rect(this._textRect.xMin * this._scale + this._offsetX, this._textRect.yMin * this._scale, this._textRect.width * this._scale, this._textRect.height * this._scale);
        }

        /// <summary>
        /// Stores all message data before building the layout, because ReplyCallBack, SendCallBack
        /// and OnGUI read these fields later. In scenarios 3 and 4 the given content becomes the
        /// initial editable text.
        /// </summary>
        public void Init(int scanior, int magID, int sender, string title, string content)
        {
            this._messageId = magID;
            this._senderId = sender;
            this._title = title;
            this._content = content;
            // The button references are cleared first so that a second Init, as from
            // ReplyCallBack, leaves Update polling only the buttons of the new layout.
            this._deleteButton = null;
            this._replyButton = null;
            this._mainButton = null;
            this._scenario = scanior;
            this._guiStyle = new GUIStyle();
            this._guiStyle.wordWrap = true;
            this._guiStyle.font = CommonMenuUIData.jkq();
            // Font size follows the screen scale and is truncated, e.g. scale 1.5 gives 27.
            this._guiStyle.fontSize = (int)(18f * this._scale);
            this._guiStyle.normal.textColor = CommonMenuUIData.jjp;
            switch (this._scenario)
            {
                case 1:
                    this.ShowSystemMessage(title, content);
                    return;
                case 2:
                    this.ShowPlayerMessage(title, content);
                    return;
                case 3:
                case 4:
                    this.ShowComposer(title);
                    return;
                default:
                    // An unknown scenario throws here after all fields have already been assigned.
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// A system message gets a single delete button on Button3; Button1, Button2 and the
        /// counter are hidden.
        /// </summary>
        private void ShowSystemMessage(string title, string content)
        {
            CommonMenuUIData.jkq(base.transform.Find("NameText"), title, CommonMenuUIData.jjp, true);
            base.transform.Find("Button1").localScale = Vector3.zero;
            base.transform.Find("Button2").localScale = Vector3.zero;
            base.transform.Find("NumberText").localScale = Vector3.zero;
            this._mainButton = new GeneralLongFunctionButton(base.transform.Find("Button3"), new Action(this.DeleteCallBack));
            CommonMenuUIData.jkq(base.transform.Find("Button3/ButtonText"), 10101, CommonMenuUIData.jju, true, new object[0]);
        }

        private void ShowPlayerMessage(string title, string content)
        {
            CommonMenuUIData.jkq(base.transform.Find("NameText"), title, CommonMenuUIData.jjp, true);
            // A message whose title equals this fixed name gets the same single-button layout as a
            // system message, but DeleteCallBack still treats it as scenario 2.
            if (title == "lanraRa")
            {
                base.transform.Find("Button1").localScale = Vector3.zero;
                base.transform.Find("Button2").localScale = Vector3.zero;
                base.transform.Find("NumberText").localScale = Vector3.zero;
                this._mainButton = new GeneralLongFunctionButton(base.transform.Find("Button3"), new Action(this.DeleteCallBack));
                CommonMenuUIData.jkq(base.transform.Find("Button3/ButtonText"), 10101, CommonMenuUIData.jju, true, new object[0]);
                return;
            }
            // An ordinary player message shows delete on Button1 and reply on Button2, while
            // Button3 and the counter are hidden.
            base.transform.Find("Button3").localScale = Vector3.zero;
            base.transform.Find("NumberText").localScale = Vector3.zero;
            this._deleteButton = new GeneralLongFunctionButton(base.transform.Find("Button1"), new Action(this.DeleteCallBack));
            CommonMenuUIData.jkq(base.transform.Find("Button1/ButtonText"), 10101, CommonMenuUIData.jju, true, new object[0]);
            this._replyButton = new GeneralLongFunctionButton(base.transform.Find("Button2"), new Action(this.ReplyCallBack));
            CommonMenuUIData.jkq(base.transform.Find("Button2/ButtonText"), 10102, CommonMenuUIData.jjr, true, new object[0]);
        }

        /// <summary>
        /// Button3 and NumberText are explicitly scaled back to one, because when reached through
        /// ReplyCallBack, ShowPlayerMessage has already zeroed them.
        /// </summary>
        private void ShowComposer(string title)
        {
            // The title is prefixed with text 10120 for scenario 3 and text 10186 for scenario 4.
            if (this._scenario == 3)
            {
                CommonMenuUIData.jkq(base.transform.Find("NameText"), LocalizationGeneralLogicData.wvb(10120) + title, CommonMenuUIData.jjp, true);
            }
            else
            {
                CommonMenuUIData.jkq(base.transform.Find("NameText"), LocalizationGeneralLogicData.wvb(10186) + title, CommonMenuUIData.jjp, true);
            }
            base.transform.Find("Button1").localScale = Vector3.zero;
            base.transform.Find("Button2").localScale = Vector3.zero;
            base.transform.Find("Button3").localScale = Vector3.one;
            base.transform.Find("NumberText").localScale = Vector3.one;
            this._mainButton = new GeneralLongFunctionButton(base.transform.Find("Button3"), new Action(this.SendCallBack));
            CommonMenuUIData.jkq(base.transform.Find("Button3/ButtonText"), 10103, CommonMenuUIData.jjr, true, new object[0]);
        }

        public void Update()
        {
            // While a connection, error or exception dialog is up, none of the page's buttons are
            // polled.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }
            this._backButton.__n452ba1ddef80246c48be7690();
            if (this._deleteButton != null)
            {
                this._deleteButton.__n452ba1ddef80246c48be7690();
            }
            if (this._replyButton != null)
            {
                this._replyButton.__n452ba1ddef80246c48be7690();
            }
            if (this._mainButton != null)
            {
                this._mainButton.__n452ba1ddef80246c48be7690();
            }
        }

        /// <summary>
        /// Unity may call OnGUI several times per frame, so this only draws the label or text area
        /// and updates the counter, and it is skipped under the same dialogs as Update.
        /// </summary>
        public void OnGUI()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }
            switch (this._scenario)
            {
                case 1:
                case 2:
                    GUI.Label(this._textRect, this._content, this._guiStyle);
                    return;
                case 3:
                case 4:
                    // GUI.TextArea returns the edited string each call, so storing it back is what
                    // keeps typed text; it also stops input at 200 characters.
                    this._content = GUI.TextArea(this._textRect, this._content, MAX_INPUT_CHARCOUNT, this._guiStyle);
                    string text = LocalizationGeneralLogicData.wvb(10121);
                    Regex regex = new Regex("#1");
                    if (regex.IsMatch(text))
                    {
                        // The counter shows characters left: with 35 typed, "#1" becomes 165.
                        text = regex.Replace(text, string.Empty + (MAX_INPUT_CHARCOUNT - this._content.Length));
                    }
                    CommonMenuUIData.jkq(base.transform.Find("NumberText"), text, CommonMenuUIData.jjp, true);
                    return;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        public void OnDrawGizmos()
        {
            Gizmos.color = Color.green;
            // Draws the rectangle's top-left to bottom-right diagonal, after converting GUI
            // coordinates to a centred, y-up frame by subtracting half the screen width and
            // flipping y around half the height.
            Gizmos.DrawLine(new Vector3(this._textRect.xMin - Screen.width / 2, Screen.height / 2 - this._textRect.yMin, 0f), new Vector3(this._textRect.xMax - Screen.width / 2, Screen.height / 2 - this._textRect.yMax, 0f));
        }

        /// <summary>
        /// Only the back button is released here; the object itself is removed at the end of the
        /// frame, so callers keep running after this call.
        /// </summary>
        public void Destroy()
        {
            this._backButton.ahqy();
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// The first argument to yzl is 2 for a system message and 3 for a player message, sent
        /// with the stored message id. Scenarios 3 and 4 throw, after the page has already been
        /// scheduled for destruction.
        /// </summary>
        public void DeleteCallBack()
        {
            this.Destroy();
            switch (this._scenario)
            {
                case 1:
                    FriendGeneralLogicV2.yzl(2, this._messageId);
                    if (GameObject.Find("NotificationBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
                        // The new page is initialised right after creation so it lists the current
                        // notifications; if one already exists, it is left as it is.
                        GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
                        return;
                    }
                    break;
                case 2:
                    FriendGeneralLogicV2.yzl(3, this._messageId);
                    if (GameObject.Find("NotificationBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
                        GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
                        return;
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// The reply reuses this page: Init runs again with scenario 3, the same id, sender and
        /// title, and an empty draft.
        /// </summary>
        public void ReplyCallBack()
        {
            int num = this._scenario;
            if (num == 2)
            {
                this.Init(3, this._messageId, this._senderId, this._title, string.Empty);
                return;
            }
            throw new MoleExceptions.InvalidStateException();
        }

        public void SendCallBack()
        {
            // An empty draft sends nothing, and the page stays open.
            if (this._content.Length == 0)
            {
                return;
            }
            this.Destroy();
            // The packet is addressed to _senderId with the typed text, and is built only after
            // the page has been scheduled for destruction.
            SendMailWritePacket sendMailWritePacket = new SendMailWritePacket(this._senderId, this._content);
            switch (this._scenario)
            {
                case 3:
                    MonoNetworkManagerV2.GetInstance().SendPack(sendMailWritePacket);
                    if (GameObject.Find("NotificationBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
                        GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
                        return;
                    }
                    break;
                case 4:
                    MonoNetworkManagerV2.GetInstance().SendPack(sendMailWritePacket);
                    if (GameObject.Find("FriendBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
                        // A composer opened in scenario 4 returns to the friend box page,
                        // initialised with 2.
                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(2);
                        return;
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        public void BackCallBack()
        {
            this.Destroy();
            // Back returns from scenarios 1 to 3 to the notification box page and from scenario 4
            // to the friend box page, creating the target only when it is missing.
            switch (this._scenario)
            {
                case 1:
                case 2:
                case 3:
                    if (GameObject.Find("NotificationBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
                        GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
                        return;
                    }
                    break;
                case 4:
                    if (GameObject.Find("FriendBoxPageManager") == null)
                    {
                        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
                        GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(2);
                        return;
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
    }
}
