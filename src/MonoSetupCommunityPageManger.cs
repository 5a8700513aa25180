using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The page that sets up a community (create or edit: name, declaration, badge, join
    /// permission). The join box opens it to make a community and the player's community page to
    /// change its settings; the badge box, opened from here, hands back what was being edited; the
    /// permission tabs set the join mode. OK sends the community to the server (CreateCommunity /
    /// SetupCommunity) and returns to the page it came from, which the answer updates. The name
    /// keeps the spelling of its tag and prefab.
    /// </summary>
    public class MonoSetupCommunityPageManger : MonoBehaviour
    {
        public const int CREATE_COMMUNITY = 1;
        public const int SETUP_COMMUNITY = 2;
        private const int PERMISSION_COUNT = 2;
        private const int PERMISSION_TAB_WIDTH = 200;
        private const int PERMISSION_TAB_HEIGHT = 80;

        private int _setupScanior;
        private CommunityItem _community;
        private CommunityEditItem _communityEdit;
        private BackButton _backButton;
        private GeneralShortFunctionButton _nameButton;
        private GeneralShortFunctionButton _declarationButton;
        private GeneralShortFunctionButton _badgeButton;
        private GeneralShortFunctionButton _okButton;
        private TabManagerBase _permissionTabManager;
        private readonly KeyboardTyping _typing = new KeyboardTyping();

        public void Awake()
        {
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(buttonObject.transform, new Action(BackCallBack));
            _nameButton = new GeneralShortFunctionButton(transform.Find("NameButton"), new Action(EditNameCallBack));
            _declarationButton = new GeneralShortFunctionButton(transform.Find("DeclarationButton"), new Action(EditDeclarationCallBack));
            _badgeButton = new GeneralShortFunctionButton(transform.Find("BadgeButton"), new Action(BadgeCallBack));
            _okButton = new GeneralShortFunctionButton(transform.Find("OkButton"), new Action(OkCallBack));
            // One tab a join permission, tab i setting permission i.
            _permissionTabManager = new TabManagerBase(PERMISSION_COUNT);
            SingleTabBase[] tabs = new SingleTabBase[PERMISSION_COUNT];
            for (int i = 0; i < PERMISSION_COUNT; i++)
            {
                tabs[i] = new PermissionModeTab(transform.Find("Permission" + i + "/TabUp"), transform.Find("Permission" + i + "/TabDown"), PERMISSION_TAB_WIDTH, PERMISSION_TAB_HEIGHT, i, i, _permissionTabManager);
            }
            _permissionTabManager.InitTabs(tabs);
        }

        /// <summary>
        /// A community to make starts at level 1 with nothing set; the edit is made from the
        /// community unless the badge box hands back the one being edited.
        /// </summary>
        public void Init(int setupScanior, CommunityItem community, CommunityEditItem communityEdit)
        {
            _setupScanior = setupScanior;
            _community = community ?? new CommunityItem(string.Empty, 0, string.Empty, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            _communityEdit = communityEdit ?? new CommunityEditItem(_community);
            _permissionTabManager.PressAtTab(_communityEdit.GetPermissionType());
            Refresh();
        }

        public void SetPermissionMode(int permission)
        {
            if (_communityEdit != null)
            {
                _communityEdit.SetPermissionType(permission);
            }
        }

        private void Refresh()
        {
            CommonMenuUIData.SetLabelText(transform.Find("NameText"), _communityEdit.GetName() ?? string.Empty);
            CommonMenuUIData.SetLabelText(transform.Find("DeclarationText"), _communityEdit.GetDeclaration() ?? string.Empty);
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || _communityEdit == null)
            {
                return;
            }
            if (_typing.Update())
            {
                return;
            }
            _backButton.TouchDetection();
            _nameButton.Update();
            _declarationButton.Update();
            _badgeButton.Update();
            _okButton.Update();
            _permissionTabManager.aopi();
        }

        public void EditNameCallBack()
        {
            _typing.Open(_communityEdit.GetName() ?? string.Empty, TouchScreenKeyboardType.Default, false, text => { _communityEdit.SetName(text); Refresh(); });
        }

        public void EditDeclarationCallBack()
        {
            _typing.Open(_communityEdit.GetDeclaration() ?? string.Empty, TouchScreenKeyboardType.Default, true, text => { _communityEdit.SetDeclaration(text); Refresh(); });
        }

        /// <summary>
        /// The badge box takes what is being edited and hands it back to this page on its back. A
        /// community's own badges (their levels) are the server's: for one being changed the list is
        /// asked for first (GetBadgeListWritePacket), and its reply opens the box (OpenBadgeBox).
        /// </summary>
        public void BadgeCallBack()
        {
            if (_setupScanior == SETUP_COMMUNITY)
            {
                MonoNetworkManagerV2.GetInstance().SendPack(new GetBadgeListWritePacket());
                return;
            }
            OpenBadgeBox();
        }

        public void OpenBadgeBox()
        {
            Destroy();
            if (GameObject.FindWithTag("BadgeBoxPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/BadgeBoxPageManager")).name = "BadgeBoxPageManager";
                GameObject.FindWithTag("BadgeBoxPageManager").GetComponent<MonoBadgeBoxPageManager>().Init(_setupScanior, _community, _communityEdit);
            }
        }

        /// <summary>
        /// A community needs a name; without one nothing is sent.
        /// </summary>
        public void OkCallBack()
        {
            if (string.IsNullOrEmpty(_communityEdit.GetName()) || _communityEdit.GetName().Trim().Length == 0)
            {
                return;
            }
            if (_setupScanior == CREATE_COMMUNITY)
            {
                MonoNetworkManagerV2.GetInstance().SendPack(new CreateCommunityWritePacket(_communityEdit));
            }
            else
            {
                MonoNetworkManagerV2.GetInstance().SendPack(new SetupCommunityWritePacket(_communityEdit));
            }
            BackCallBack();
        }

        public void Destroy()
        {
            _backButton.DestroyBackButton();
            _nameButton.Destroy();
            _declarationButton.Destroy();
            _badgeButton.Destroy();
            _okButton.Destroy();
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Returns to the join box when making a community, else to the player's community page.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            if (_setupScanior == CREATE_COMMUNITY)
            {
                if (GameObject.FindWithTag("JoinCommunityBoxPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/JoinCommunityBoxPageManager")).name = "JoinCommunityBoxPageManager";
                    GameObject.FindWithTag("JoinCommunityBoxPageManager").GetComponent<MonoJoinCommunityBoxPageManager>().Init();
                }
            }
            else if (GameObject.FindWithTag("MyCommunityPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/Community/MyCommunityPageManager")).name = "MyCommunityPageManager";
                GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Init();
            }
        }
    }
}
