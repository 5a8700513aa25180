/*
 * A scroller row for one notification. The constructor instantiates the message prefab, fills in
 * the name, message and time texts, hides the new mark when nothing is unread, and wires up the
 * left and right buttons according to the notification type. Each button handler sends a network
 * packet, clears the matching red dot and refreshes the notification page, which is found by its
 * object name. A tap on the row outside both buttons opens the friend detail dialog, or asks the
 * server for the player's data when that friend is not known locally. The scroller sees the row
 * through IVerticalScrollerFrame: a sort string, its root transform and a fixed height of 135.
 */
using System;
using UnityEngine;
using QuavaVan;

namespace QuavaVan {
public class NotificationFrame : SimpleRectButtonBase, IVerticalScrollerFrame
{
    private const int AGREE_TEXT_ID = 10094;
    private const int DISAGREE_TEXT_ID = 10095;
    private const int CHECK_DETAIL_TEXT_ID = 10096;
    private const int AGREE_COMMON_APPLY_TEXT_ID = 10197;
    private const int VIEW_ACTIVITY_TEXT_ID = 10515;
    private const int FRAME_WIDTH = 786;
    private const int FRAME_HEIGHT = 112;
    private const int FRAME_Y_SIZE = 135;
    private const float TAP_OVERTIME_THRESHOLD = 0f;
    private const float LONG_TAP_THRESHOLD = 0.4f;
    private const float TAP_OVER_OFFSET = 0.0f;
    private const float TAP_MOVE_THRESHOLD = 0.0f;

    private GameObject _frame;
    private NotificationItemV2 _notificationItem;
    private GeneralShortFunctionButton _leftButton;
    private GeneralShortFunctionButton _rightButton;
    private static Texture2D _adminIcon;

    public NotificationFrame(NotificationItemV2 notificationItem)
    {
        // With a null item the constructor returns before _frame is created or CommonInit is
        // called, so the object has no row.
        if (notificationItem == null) {
            return;
        }
        _leftButton = null;
        _rightButton = null;
        _notificationItem = notificationItem;
        _frame = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/MessageFrameButton") as GameObject) as GameObject;
        CommonMenuUIData.setTextContent(_frame.transform.Find("NameText").transform, notificationItem.getOpponentName(), CommonMenuUIData.darkRedColor, true);
        CommonMenuUIData.setTextContent(_frame.transform.Find("MessageText").transform, _notificationItem.getContentIdInString(), CommonMenuUIData.darkRedColor, true);
        if (!notificationItem.iscontainUnReadMessage()) {
            // The mark is hidden by scaling it to zero, and hideMark does the same.
            _frame.transform.Find("NewMark").localScale = Vector3.zero;
        }
        CommonMenuUIData.setTextContent(_frame.transform.Find("TimeText").transform, _notificationItem.getExpiredTimeInString(), CommonMenuUIData.darkRedColor, true);


        // FRIEND_REQUEST gets accept and decline buttons. FRIEND_RESULT and SERVER_MSG_RESULT hide
        // the left button and use the right one to view details. COMMUNITY_REACT gets join and
        // decline buttons. Any other type leaves both button fields null, which Update and OnTap
        // check for.
        switch (notificationItem.getType()) {
        case NotificationTypeEnum.FRIEND_REQUEST:
            _leftButton = new GeneralShortFunctionButton(_frame.transform.Find("LeftButton"), new Action(__handleLeftButtonEvent));
            CommonMenuUIData.setTextContent(_frame.transform.Find("LeftButton/ButtonText"), AGREE_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            _rightButton = new GeneralShortFunctionButton(_frame.transform.Find("RightButton"), new Action(__handleRightButtonEvent));
            CommonMenuUIData.setTextContent(_frame.transform.Find("RightButton/ButtonText"), DISAGREE_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            break;
        case NotificationTypeEnum.FRIEND_RESULT:
            _frame.transform.Find("LeftButton").localScale = Vector3.zero;
            _rightButton = new GeneralShortFunctionButton(_frame.transform.Find("RightButton"), new Action(__viewDetailInfo));
            // The label depends on the result type: a non-zero result shows
            // AGREE_COMMON_APPLY_TEXT_ID, and zero shows CHECK_DETAIL_TEXT_ID.
            CommonMenuUIData.setTextContent(_frame.transform.Find("RightButton/ButtonText"), notificationItem.getResultType() != 0 ? AGREE_COMMON_APPLY_TEXT_ID : CHECK_DETAIL_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            break;
        case NotificationTypeEnum.SERVER_MSG_RESULT:
            _frame.transform.Find("LeftButton").transform.localScale = Vector3.zero;
            _rightButton = new GeneralShortFunctionButton(_frame.transform.Find("RightButton"), new Action(__viewDetailInfo));
            CommonMenuUIData.setTextContent(_frame.transform.Find("RightButton/ButtonText"), CHECK_DETAIL_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            break;
        case NotificationTypeEnum.COMMUNITY_REACT:
            _leftButton = new GeneralShortFunctionButton(_frame.transform.Find("LeftButton"), new Action(__gotoActivity));
            CommonMenuUIData.setTextContent(_frame.transform.Find("LeftButton/ButtonText"), VIEW_ACTIVITY_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            _rightButton = new GeneralShortFunctionButton(_frame.transform.Find("RightButton"), new Action(__handleRightButtonForCommunity));
            CommonMenuUIData.setTextContent(_frame.transform.Find("RightButton/ButtonText"), DISAGREE_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
            break;
        default:
            break;
        }
        // The hit rectangle is 786 × 112, while rows are spaced by FRAME_Y_SIZE of 135.
        base.CommonInit(_frame.transform, _frame.transform, FRAME_WIDTH, FRAME_HEIGHT);
        // Runs one update so the base state and any buttons start in step with the current input.
        Update();
    }

    /// <summary>
    /// An id of -1 selects the admin icon. Otherwise the icon is located on an icon page: with N
    /// icons per page, id N + 1 gives page (N + 1 - 1) / N = 1 and a local id of 1. Ids 1 to N stay
    /// on page 0 and use the material already on the Icon.
    /// </summary>
    public void loadIconTexture(int friendIconId) 
    {
        Vector2[] all_uvs = new Vector2[4];
        if (friendIconId != -1) {
            int iconPageNumber = (friendIconId - 1) / CostumeGeneralLogicV2.ICON_NUMBER_EVERY_PAGE;
            if (iconPageNumber > 0) {
                // Page materials are cached in FriendFrame's static dictionary, so each page is
                // loaded once and then shared with those frames.
                if (!FriendFrame._icon_page_material_dict.ContainsKey(iconPageNumber)) {
                    FriendFrame._icon_page_material_dict.Add(iconPageNumber, AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + iconPageNumber) as Material);
                }
                _frame.transform.Find("Icon").renderer.material = FriendFrame._icon_page_material_dict[iconPageNumber];
                friendIconId = friendIconId - (iconPageNumber * CostumeGeneralLogicV2.ICON_NUMBER_EVERY_PAGE);
            }
            // The texture size is read after any material switch, so the UVs come from the page
            // actually shown.
            int iconWidth = _frame.transform.Find("Icon").renderer.material.mainTexture.width;
            int iconHeight = _frame.transform.Find("Icon").renderer.material.mainTexture.height;
            _frame.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetIconUVs(friendIconId, iconWidth, iconHeight);
        }
        else {
            // The admin texture is static and loaded only once for all notification frames.
            if (_adminIcon == null) {
                _adminIcon = AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/AdminIcon") as Texture2D;
            }
            _frame.transform.Find("Icon").renderer.material.mainTexture = _adminIcon;
            _frame.transform.Find("Icon").renderer.material.SetTexture("_AlphaTex", null);
            // UVs span the whole texture, with the corners in the vertex order this icon mesh
            // uses.
            all_uvs[0] = new Vector2(0, 0);
            all_uvs[1] = new Vector2(1, 1);
            all_uvs[2] = new Vector2(1, 0);
            all_uvs[3] = new Vector2(0, 1);
            _frame.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = all_uvs;
        }
    }

    public override void OnTap()
    {
        if (RequestStatusManager.isReturned()) {
            return;
        }
        // A tap on one of the frame's buttons is that button's, not the frame's.
        if ((_leftButton != null && _leftButton.IsInputInBoundary()) || (_rightButton != null && _rightButton.IsInputInBoundary())) {
            return;
        }
        if (isTap(TAP_OVERTIME_THRESHOLD, LONG_TAP_THRESHOLD, TAP_OVER_OFFSET, TAP_MOVE_THRESHOLD)) {
            int friendCharId = _notificationItem.getCharId();
            // Only positive character ids open anything. A known friend opens the detail dialog
            // unless one is already open by tag. An unknown one instead sends a player-data
            // request.
            if (friendCharId > 0) {
                FriendItemV2 friendItem = FriendGeneralLogicV2.getFriend(friendCharId);
                if (friendItem != null) {
                    if (GameObject.FindWithTag("ViewFriendDetailDialog") == null) {
                        GameObject friendDetailDialog = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/ViewFriendDetailDialog")) as GameObject;
                        friendDetailDialog.name = "ViewFriendDetailDialog";
                        // The new dialog is found again by tag, so the prefab must carry the
                        // ViewFriendDetailDialog tag for this lookup to succeed.
                        GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(friendCharId, friendItem, 5);
                    }
                }
                else {
                    GetPlayerMetaWritePacket packet = new GetPlayerMetaWritePacket(_notificationItem.getCharId());
                    MonoNetworkManagerV2.GetInstance().SendPack(packet);
                }
            }
        }
    }

    public override void OnPress()
    {
        if (GameObject.FindWithTag("MainMenuTab")) {
            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayUIAudioEvent(0);
        }
    }

    public override void Update()
    {
        // The base rect-button state is updated before the buttons, each of which exists only for
        // some notification types.
        base.Update();
        if (_leftButton != null)
        {
            _leftButton.Update();
        }
        if (_rightButton != null) {
            _rightButton.Update();
        }
    }

    public void destroyNotificationFrame()
    {
        UnityEngine.Object.Destroy(_frame);
    }

    public virtual void hideMark() {
        _frame.transform.Find("NewMark").localScale = Vector3.zero;
    }

    public virtual int getFrameYSize() {
        return FRAME_Y_SIZE;
    }

    public virtual string getSortString()
    {
        // Concatenating an enum gives its name, so a FRIEND_REQUEST with content id 7 yields
        // "FRIEND_REQUEST7". This is the key the scroller uses through GetName.
        return string.Empty + _notificationItem.getType() + _notificationItem.getContentId();
    }

    public Transform getFrameTransform() {
        return _frame.transform;
    }

    /// <summary>
    /// Left empty, so the row shows no inner-rect highlight when pressed or released.
    /// </summary>
    protected override void ShowInnerRect()
    {
        return;
    }

    protected override void UnshowInnerRect()
    {
        return;
    }

    public void __handleLeftButtonEvent() {
        // Answers with the sender's character id and code 1, then clears the red dot and rebuilds
        // the notification page, which also drops this row.
        AnswerNotificationWritePacket packet = new AnswerNotificationWritePacket(_notificationItem.getCharId(), 1);
        MonoNetworkManagerV2.GetInstance().SendPack(packet);
        FriendGeneralLogicV2.removeMessageDetailRedDot(_notificationItem.getType(), (int)_notificationItem.getContentId());
        if (GameObject.Find("NotificationBoxPageManager") != null) {
            GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Refresh();
        }
    }

    public void __handleRightButtonEvent() {
        // Same as the left handler, but sends answer code 2.
        AnswerNotificationWritePacket packet = new AnswerNotificationWritePacket(_notificationItem.getCharId(), 2);
        MonoNetworkManagerV2.GetInstance().SendPack(packet);
        FriendGeneralLogicV2.removeMessageDetailRedDot(_notificationItem.getType(), (int)_notificationItem.getContentId());
        if (GameObject.Find("NotificationBoxPageManager") != null) {
            GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Refresh();
        }
    }

    /// <summary>
    /// The notification page is destroyed before the detail page opens. detailType is 1 for
    /// FRIEND_RESULT, 2 for SERVER_MSG_RESULT and 0 for anything else.
    /// </summary>
    public void __viewDetailInfo() {
        // Destroy MessageBox immediately. 
        if (GameObject.Find("NotificationBoxPageManager") != null) {
            GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Destroy();
        }

        byte detailType = 0;
        // FOR FRIEND_RESULT
        if (_notificationItem.getType() == NotificationTypeEnum.FRIEND_RESULT) {
            detailType = 1;

            if (_notificationItem.getResultType() != 0) {
                // This answer is keyed by the content id rather than the character id, with code
                // 3, and is sent only for a non-zero result.
                AnswerNotificationWritePacket packet = new AnswerNotificationWritePacket(_notificationItem.getContentId(), 3);
                MonoNetworkManagerV2.GetInstance().SendPack(packet);
            }
        }

        // FOR SERVER_MSG_RESULT
        else if (_notificationItem.getType() == NotificationTypeEnum.SERVER_MSG_RESULT) {
            detailType = 2;
        }

        // A detail page that is already open, found by its object name, is left as it is and not
        // re-initialised.
        if (GameObject.Find("MessageDetailPageManager") == null) {
            GameObject call = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/MessageDetailPageManager")) as GameObject;
            call.name = "MessageDetailPageManager";
            GameObject.Find("MessageDetailPageManager").GetComponent<MonoMessageDetailPageManager>().Init(detailType, (int)_notificationItem.getContentId(), _notificationItem.getCharId(), _notificationItem.getOpponentName(), _notificationItem.getMessageTemplateId());
        }
        FriendGeneralLogicV2.removeNotificationRedDot(_notificationItem);
    }

    public void __gotoActivity() {
        // Sends the community reply with code 0. The page refresh is then told whether any
        // community-react notifications remain.
        ReactCommunityJoinWritePacket packet = new ReactCommunityJoinWritePacket(_notificationItem.getCharId(), 0);
        MonoNetworkManagerV2.GetInstance().SendPack(packet);
        FriendGeneralLogicV2.removeMessageDetailRedDot(_notificationItem.getType(), (int)_notificationItem.getContentId());
        if (GameObject.Find("NotificationBoxPageManager") != null) {
            GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Refresh((FriendGeneralLogicV2.getCommunityReactNotificationList().Count > 0) ? true : false);
        }
    }

    public void __handleRightButtonForCommunity() {
        // Sends the community reply with code 1 and refreshes without an argument.
        ReactCommunityJoinWritePacket packet = new ReactCommunityJoinWritePacket(_notificationItem.getCharId(), 1);
        MonoNetworkManagerV2.GetInstance().SendPack(packet);
        FriendGeneralLogicV2.removeMessageDetailRedDot(_notificationItem.getType(), (int)_notificationItem.getContentId());
        if (GameObject.Find("NotificationBoxPageManager") != null) {
            GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Refresh();
        }
    }

    // The scroller's frame contract, answered by this frame's own name, root and height.
    string IVerticalScrollerFrame.GetName() { return getSortString(); }
    Transform IVerticalScrollerFrame.GetTransform() { return getFrameTransform(); }
    int IVerticalScrollerFrame.GetItemHeight() { return getFrameYSize(); }
}
}
