/*
 * A scroller row for one server in the server list. The constructor instantiates the prefab, then
 * sets the choose button's label, the registration text from isInScreen, and the server name. The
 * name gets a yellow suffix for the current server or, when there is no current server, for an
 * admin server. Pressing choose switches straight away for a server in screen or the current
 * server; otherwise it first asks for confirmation in a dialog. chooseServer stores the new server
 * id, starts a re-entry or login when leaving a current server, and closes the server list.
 */
using System;
using UnityEngine;
using QuavaVan;

namespace QuavaVan {
public class ServerFrame : SimpleRectButtonBase, IVerticalScrollerFrame
{
    private const int ADMIN_SERVER_TEXT_ID = 10362;
    private const int CURRENT_SERVER_TEXT_ID = 10363;
    private const int CHOOSE_SERVER_TEXT_ID = 10364;
    private const int CROWN_SERVER_TEXT_ID = 10365;
    private const int REGISTER_SERVER_IN_SCREEN_TEXT_ID = 10366;
    private const int REGISTER_SERVER_NOT_IN_SCREEN_TEXT_ID = 10367;
    private const int FRAME_WIDTH = 138;
    private const int FRAME_HEIGHT = 160;
    private const int FRAME_Y_SIZE = 135;

    private GameObject _frame;
    private ServerItem _serverItem;
    private GeneralShortFunctionButton _chooseButton;

    public ServerFrame(ServerItem serverItem)
    {
        if (serverItem == null){
            return;
        }
        _serverItem = serverItem;
        _frame = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/Index/ServerFrameButton") as GameObject) as GameObject;

        _chooseButton = new GeneralShortFunctionButton(_frame.transform.Find("ChooseButton"), new Action(__handleChooseButtonEvent));
        // Type 4 turns the choose button into a fake button and gives it the crown label instead
        // of the choose label.
        if (_serverItem.GetServerType() != 4) {
            CommonMenuUIData.setTextContent(_frame.transform.Find("ChooseButton/ButtonText").transform, CHOOSE_SERVER_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
        }
        else {
            _chooseButton.setFakeButtonActive();
            CommonMenuUIData.setTextContent(_frame.transform.Find("ChooseButton/ButtonText").transform, CROWN_SERVER_TEXT_ID, CommonMenuUIData.darkWhiteColor, true);
        }

        if (_serverItem.isInScreen()) {
            CommonMenuUIData.setTextContent(_frame.transform.Find("RegisterText").transform, REGISTER_SERVER_IN_SCREEN_TEXT_ID, CommonMenuUIData.darkRedColor, true);
        }
        else {
            CommonMenuUIData.setTextContent(_frame.transform.Find("RegisterText").transform, REGISTER_SERVER_NOT_IN_SCREEN_TEXT_ID, CommonMenuUIData.darkRedColor, true);
        }

        Color textColor = CommonMenuUIData.darkRedColor;
        string text = _serverItem.GetServerName();
        // When a current server exists, only that server gets the suffix and the admin check is
        // skipped. The admin suffix applies only when there is no current server.
        if (ServerGeneralLogic.isCurrentServer()) {
            if (serverItem.GetServerId() == ServerGeneralLogic.getCurrentServerID()) {
                text += LocalizationGeneralLogicData.getTextForId(CURRENT_SERVER_TEXT_ID);
                textColor = CommonMenuUIData.yellowForward;
            }
        }
        else if (_serverItem.isInAdmin()) {
            text += LocalizationGeneralLogicData.getTextForId(ADMIN_SERVER_TEXT_ID);
            textColor = CommonMenuUIData.yellowForward;
        }

        CommonMenuUIData.setTextContent(_frame.transform.Find("NameText").transform, text, textColor, true);
        
        base.CommonInit(_frame.transform, _frame.transform, FRAME_WIDTH, FRAME_HEIGHT);

        // Runs one update so the base state and the choose button start in step with the input.
        Update();
    }

    public void initFrameInfo()
    {
        // The admin icon is loaded on every call here rather than cached, and the UVs cover the
        // full texture.
        _frame.transform.Find("Icon").renderer.material.mainTexture = AssetBundleManager.getInstance().loadAsset("MenusV2/Friend/AdminIcon") as Texture2D;
        _frame.transform.Find("Icon").renderer.material.SetTexture("_AlphaTex", null);

        Vector2[] all_uvs = new Vector2[4];
        all_uvs [0] = new Vector2(0, 0);
        all_uvs [1] = new Vector2(1, 1);
        all_uvs [2] = new Vector2(1, 0);
        all_uvs [3] = new Vector2(0, 1);
        _frame.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = all_uvs;
    }

    /// <summary>
    /// Left empty on purpose: a tap on the row body does nothing, and only the choose button acts.
    /// </summary>
    public override void OnTap()
    {
    }

    public override void OnPress()
    {
        if (GameObject.FindWithTag("MainMenuTab")) {
            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayUIAudioEvent(0);
        }
    }

    public override void Update()
    {
        // Matches the page's dialog gate, so neither the row nor its choose button reacts while a
        // blocking dialog is open.
        if (GameObject.FindWithTag("ConnectionDialog") != null ||
            GameObject.FindWithTag("ErrorDialog") != null ||
            GameObject.FindWithTag("ExceptionAlertDialog") != null ||
            GameObject.FindWithTag("GeneralDoubleButtonDialog") != null) {
                    return;
        }

        base.Update();
        if (_chooseButton != null) {
            _chooseButton.Update();
        }
    }

    public void destroyServerFrameMenus()
    {
        UnityEngine.Object.Destroy(_frame);
    }

    public virtual string getSortString()
    {
        // The server id as a string, the same key MonoServerBoxPageManager.Init checks for
        // duplicates.
        return string.Empty + _serverItem.GetServerId();
    }

    public Transform getFrameTransform()
    {
        return _frame.transform;
    }

    public virtual int getFrameYSize() {
        return FRAME_Y_SIZE;
    }

    protected override void ShowInnerRect()
    {
        return;
    }

    protected override void UnshowInnerRect()
    {
        return;
    }

    public void __handleChooseButtonEvent()
    {
        if (_serverItem.isInScreen() || _serverItem.GetServerId() == ServerGeneralLogic.getCurrentServerID()) {
            chooseServer();
        }
        else {
            // The dialog is named after creation, so this name check stops a second confirmation
            // from opening. Confirming runs chooseServer.
            if (GameObject.Find("ConfirmChooseServerDialog") == null) {
                //加一个全局框,确认进入该不处于公测阶段的新区
                GameObject call = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
                call.GetComponent<MonoGeneralDoubleButtonDialog>().Init(10368, 10369, 0, 0, 10364, 10040, new Action(chooseServer));
                call.name = "ConfirmChooseServerDialog";
                call.transform.localPositionZ(-2.1f);
            }
        }
    }

    public void chooseServer()
    {
        // Three cases. With no current server, the id is stored and nothing else happens. With a
        // different current server, the id is stored and needChange starts re-entry. Choosing the
        // current server stores nothing and only closes the list.
        bool needChange = ServerGeneralLogic.isCurrentServer() && _serverItem.GetServerId() != ServerGeneralLogic.getCurrentServerID();
        if (!(ServerGeneralLogic.isCurrentServer() && _serverItem.GetServerId() == ServerGeneralLogic.getCurrentServerID())) {
            GeneralLogicManagerV2.SetnowServerId(_serverItem.GetServerId());
            if (GameObject.Find("IndexLoading")) {
                GameObject.Find("IndexLoading").GetComponent<MonoTheIndex>().RefreshButton();
            }
        }

        if (needChange) {
            // An existing base account re-enters the game directly; otherwise the login flow
            // starts.
            if (TheBaseAccountManager.GetInstance().hasBaseAccount()) {
                TheBaseAccountManager.GetInstance().QuickEntryGame();
            }
            else {
                TheBaseAccountManager.GetInstance().LoginApi();
            }

            if (GameObject.FindWithTag("2144BindAccountDialog") != null) {
                GameObject.FindWithTag("2144BindAccountDialog").GetComponent<Mono2144BindAccountDialog>().SetChangeServerHint();
            }
            else if (GameObject.FindWithTag("BindAccountDialog") != null) {
                GameObject.FindWithTag("BindAccountDialog").GetComponent<MonoBindAccountDialog>().SetChangeServerHint();
            }
        }

        // Destroying the page also destroys every server row, this one included, so nothing in
        // this method should run after it.
        if (GameObject.FindWithTag("ServerBoxPageManager")) {
            GameObject.FindWithTag("ServerBoxPageManager").GetComponent<MonoServerBoxPageManager>().Destroy();
        }
    }

    // The scroller's frame contract, answered by this frame's own name, root and height.
    string IVerticalScrollerFrame.GetName() { return getSortString(); }
    Transform IVerticalScrollerFrame.GetTransform() { return getFrameTransform(); }
    int IVerticalScrollerFrame.GetItemHeight() { return getFrameYSize(); }
}
}
