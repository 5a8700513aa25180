/*
 * Shows the server list as a vertically scrolling page. Awake builds a scroller sized to the
 * screen type, creates the frame list and sets both titles. Init must run after Awake: it reads
 * ServerGeneralLogic.GetServerList and adds one ServerFrame per server id not already in the
 * scroller, stacking each 135 units above the previous one. Each frame, Update feeds input to the
 * scroller unless a blocking dialog is open, and reactivates the frames' buttons once scrolling
 * stops. Destroy removes every frame's object and then this page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;

namespace QuavaVan {
public class MonoServerBoxPageManager : MonoBehaviour
{
    public const int TITLE_1_TEXT_ID = 10361;
    public const int TITLE_2_TEXT_ID = 10361;
    private const int ITEM_Y_SIZE = 135;
    private const int BUTTON_Y_OFFSET = 0;
    private const int ALL_Y_OFFSET = 0;
    public const int TOP_RESTRICT = 230;
    public const int TOP_RESTRICT_IPAD = 230;
    public const int TOP_RESTRICT_IPHONE_5 = 230;
    public const float MOVE_RATIO = 1f;
    private const int tryLineHeight = 140;
    private const int dEffectLineHeight = 148;
    private const int xLineHeight = 140;
    private const int bottomOffsetPercentageCache = 20;
    private const int bottomOffsetPercentageIpad = 20;
    private const int bottomOffsetPercentageIphone5 = 20;
    private VerticalScrollerBase _server_box_page_manager;
    private List<ServerFrame> _server_frame_list;

    public void Awake()
    {
        // The three branches differ only in their constants: with the present values, iPad uses
        // dEffectLineHeight (148) where the others use 140. With a height of 640, the top bound is
        // 320 - 230 = 90 and the bottom bound is -320 + 20 = -300.
        if (GlobalVars.GetScreenType() == GlobalVars.SCREEN_TYPE.IPAD) {
            _server_box_page_manager = new VerticalScrollerBase(transform.Find("ScrollerView"),
            GlobalVars.GetHeight()/2 - TOP_RESTRICT_IPAD,
            -GlobalVars.GetWidth()/2,
            GlobalVars.GetWidth()/2,
            GlobalVars.GetHeight()/2 - dEffectLineHeight,
            -GlobalVars.GetHeight()/2 + bottomOffsetPercentageIpad,
            MOVE_RATIO
           );
        }
        else if (GlobalVars.GetScreenType() == GlobalVars.SCREEN_TYPE.IPHONE5) {
            _server_box_page_manager = new VerticalScrollerBase(transform.Find("ScrollerView"),
            GlobalVars.GetHeight() / 2 - TOP_RESTRICT_IPHONE_5,
            -GlobalVars.GetWidth() / 2,
            GlobalVars.GetWidth() / 2,
            GlobalVars.GetHeight() / 2 - tryLineHeight,
            -GlobalVars.GetHeight() / 2 + bottomOffsetPercentageIphone5,
            MOVE_RATIO
           );
        }
        else {
            _server_box_page_manager = new VerticalScrollerBase(transform.Find("ScrollerView"),
            GlobalVars.GetHeight() / 2 - TOP_RESTRICT,
            -GlobalVars.GetWidth() / 2,
            GlobalVars.GetWidth() / 2,
            GlobalVars.GetHeight() / 2 - tryLineHeight,
            -GlobalVars.GetHeight() / 2 + bottomOffsetPercentageCache,
            MOVE_RATIO
           );
        }

        // The list is created here, so Init, Update, AddServerFrame and Destroy all rely on Awake
        // having run first.
        _server_frame_list = new List<ServerFrame>();
        CommonMenuUIData.setTextContent(transform.Find("Title1Text").transform, TITLE_1_TEXT_ID, CommonMenuUIData.yellowForward, true);
        CommonMenuUIData.setTextContent(transform.Find("Title2Text").transform, TITLE_2_TEXT_ID, CommonMenuUIData.redColor, true);
    }

    public void Init()
    {
        ServerFrame serverFrame = null;
        List<ServerItem> serverList = ServerGeneralLogic.GetServerList();

        for (int i = 0; i < serverList.Count; i++) {
            // Duplicated server.
            if (_server_box_page_manager.isThisFrameAlreadyHere(string.Empty + serverList[i].GetServerId())) {
                continue;
            }

            serverFrame = new ServerFrame(serverList[i]);
            serverFrame.initFrameInfo();
            AddServerFrame(serverFrame);
        }
    }

    public void Update()
    {
        // While any of these tagged dialogs exists, the list takes no input, so a touch on the
        // dialog does not also scroll or press a server row.
        if (GameObject.FindWithTag("ConnectionDialog") != null ||
            GameObject.FindWithTag("ErrorDialog") != null ||
            GameObject.FindWithTag("ExceptionAlertDialog") != null ||
            GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) {
                    return;
        }

        if (_server_box_page_manager != null) {
            _server_box_page_manager.updateInputManager();
            // Buttons are reactivated only after this frame's input has been fed in, scrolling has
            // stopped, and the pointer move counts as valid.
            if (!_server_box_page_manager.isScrollering()) {
                if (_server_box_page_manager.isPointMoveValid()) {
                    for (int i = 0; i < _server_frame_list.Count; ++i) {
                        _server_frame_list[i].setRectButtonBaseActive();
                    }
                }
            }
        }
    }

    public void OnDrawGizmos()
    {
        if (_server_box_page_manager != null) {
            _server_box_page_manager.DrawLime();
        }
    }

    public void Destroy()
    {
        // Each frame's instantiated row is destroyed before the page object itself.
        for (int i = 0; i < _server_frame_list.Count; ++i) {
            _server_frame_list[i].destroyServerFrameMenus();
        }
        UnityEngine.Object.Destroy(gameObject);
    }

    public void AddServerFrame(ServerFrame serverFrame)
    {
        _server_frame_list.Add(serverFrame);
        // The index of the newly added frame sets its height, so the third frame (index 2) is
        // placed at y = 2 × 135 = 270.
        int posZ = _server_frame_list.Count - 1;
        Vector3 position = new Vector3(0, posZ * ITEM_Y_SIZE, 0f);
        _server_box_page_manager.AddFrame(serverFrame, position);
    }
}
}
