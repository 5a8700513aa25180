/*
 * Shows badges as a grid of BadgeFrame tiles inside a vertical scroller, with a back button.
 * Depending on the setup value given to Init, it also shows a reset button and a text giving the
 * reset price. Awake builds the scroller and back button. Init must then be called once to pick
 * the badge list and tile mode and to fill the grid. Update drives the scroller, tiles and
 * buttons, but does nothing while certain dialogs are open or a request is pending. The back
 * button tears the page down and rebuilds the page it came from, and reset asks for confirmation
 * before sending a packet.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;

namespace QuavaVan
{
    public class MonoBadgeBoxPageManager : MonoBehaviour
    {
        private const int FRAME_ROW = 5;
        private const int FRAME_WIDTH_IPAD = 160;
        private const int FRAME_MARGIN_X_IPAD = 30;

        private const int FRAME_ROW_IPAD = 6;
        private const int FRAME_WIDTH_RETINA_IPAD = 160;
        private const int FRAME_MARGIN_X_RETINA_IPAD = 30;

        private const int FRAME_ROW_IPHONE_5 = 5;
        private const int FRAME_WIDTH_RETINA_IPHONE_5 = 160;
        private const int FRAME_MARGIN_X_RETINA_IPHONE_5 = 30;

        /// <summary>
        /// The scroller's top edge is half the screen height minus this value. All three device
        /// variants use 230.
        /// </summary>
        public const int TOP_RESTRICT = 230;
        public const int TOP_RESTRICT_IPAD = 230;
        public const int TOP_RESTRICT_IPHONE_5 = 230;

        public const float MOVE_RATIO = 1f;

        private const int VIEW_WIDTH = 140;
        private const int VIEW_HEIGHT_RETINA = 148;

        private const int VIEW_WIDTH_IPAD = 140;

        private const int BOTTOM_RESTRICT = 20;
        private const int BOTTOM_RESTRICT_IPAD = 20;
        private const int BOTTOM_RESTRICT_IPHONE_5 = 20;

        private const int INDEX_RESET_CONFIRM = 10584;
        private const int INDEX_RESET_TITLE = 10585;
        private const int INDEX_RESET_MESSAGE = 10598;

        /// <summary>
        /// Setup value that makes BackCallBack rebuild the MyCommunity page and its badge detail
        /// dialog. Setup values 1 and 2 have no named constant.
        /// </summary>
        public const int FROM_MY_COMMUNITY_VIEW_BADGE = 10;

        private VerticalScrollerBase _badgeListScrollViewBase;
        private List<BadgeFrame> _badgeFrames;

        private BackButton _backButton;
        private SmallButton _resetButton;

        private CommunityItem _communityData;
        private CommunityEditItem _communityEditData;
        /// <summary>
        /// The setup value from Init. It selects the list and tile mode there, and the page that
        /// BackCallBack rebuilds.
        /// </summary>
        private int _setUp;

        public void Awake()
        {
            // The three variants differ only in the fifth argument: 148 for device type 2, and 140
            // otherwise, since both VIEW_WIDTH constants are 140. On a screen 640 high, the top is
            // 320 - 230 = 90 and the bottom is -320 + 20 = -300. Horizontally the area spans from
            // minus half to plus half the width.
            if (GlobalVars.GetDeviceType() == 2)
            {
                _badgeListScrollViewBase = new VerticalScrollerBase(base.transform,
                    GlobalVars.GetActualResolutionHeight() / 2 - TOP_RESTRICT,
                    -(GlobalVars.GetActualResolutionWidth() / 2),
                    (GlobalVars.GetActualResolutionWidth() / 2),
                    GlobalVars.GetActualResolutionHeight() / 2 - VIEW_HEIGHT_RETINA,
                    -GlobalVars.GetActualResolutionHeight() / 2 + BOTTOM_RESTRICT,
                    MOVE_RATIO);
            }
            else if (GlobalVars.GetDeviceType() == 3)
            {
                _badgeListScrollViewBase = new VerticalScrollerBase(base.transform,
                    GlobalVars.GetActualResolutionHeight() / 2 - TOP_RESTRICT,
                    -(GlobalVars.GetActualResolutionWidth() / 2),
                    (GlobalVars.GetActualResolutionWidth() / 2),
                    GlobalVars.GetActualResolutionHeight() / 2 - VIEW_WIDTH_IPAD,
                    -GlobalVars.GetActualResolutionHeight() / 2 + BOTTOM_RESTRICT,
                    MOVE_RATIO);
            }
            else
            {
                _badgeListScrollViewBase = new VerticalScrollerBase(base.transform,
                    GlobalVars.GetActualResolutionHeight() / 2 - TOP_RESTRICT,
                    -(GlobalVars.GetActualResolutionWidth() / 2),
                    (GlobalVars.GetActualResolutionWidth() / 2),
                    GlobalVars.GetActualResolutionHeight() / 2 - VIEW_WIDTH,
                    -GlobalVars.GetActualResolutionHeight() / 2 + BOTTOM_RESTRICT,
                    MOVE_RATIO);
            }
            // The list must exist before Init, because the init methods add tiles to it through
            // AddBadgeFrame.
            _badgeFrames = new List<BadgeFrame>();
            GameObject backBtnObject = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(backBtnObject.transform, new global::System.Action(BackCallBack));
            // The back button is placed at z 150, the same depth used for the reset button and the
            // explanation text.
            TransformExtension.SetLocalPositionZ(backBtnObject.transform, 150f);
        }

        /// <summary>
        /// Must follow Awake. Setup 1 uses GetBadgeDataList(false) with tile mode 3. Setup 2 uses
        /// GetBadgeDataList(true) with mode 1 and adds a reset button. Setup 10 uses the true list
        /// with mode 4 and has no reset button. Any other value throws InvalidStateException after
        /// the fields are stored, so no tiles are created.
        /// </summary>
        public void Init(int setupScanior,CommunityItem community,CommunityEditItem communityEdit)
        {
            _setUp = setupScanior;
            _communityData = community;
            _communityEditData = communityEdit;

            switch (_setUp)
            {
                case 1 :
                    InitBadgeFrame();
                    break;
                case 2 :
                    InitBadgeSettingFrame();
                    break;
                case FROM_MY_COMMUNITY_VIEW_BADGE :
                    InitBadgeViewFrame();
                    break;
                default :
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        private void InitBadgeFrame()
        {
            // Only this setup requests the list with false. It adds neither a reset button nor an
            // explanation text.
            List<BadgeItem> _badges = CommunityGeneralLogic.GetBadgeDataList(false);
            for (int i = 0; i < _badges.Count; i++)
            {
                BadgeFrame _badgeFrame = new BadgeFrame(_badges[i], _communityData, _communityEditData, 3);
                AddBadgeFrame(_badgeFrame);
            }
            // RefreshSelected reads _communityEditData, so setups 1 and 2 need it to be non-null.
            RefreshSelected();
        }

        private void InitBadgeViewFrame()
        {
            List<BadgeItem> _badges = CommunityGeneralLogic.GetBadgeDataList(true);
            for (int i = 0; i < _badges.Count; i++)
            {
                BadgeFrame _badgeFrame = new BadgeFrame(_badges[i], _communityData, _communityEditData, 4);
                AddBadgeFrame(_badgeFrame);
            }
            // Set explicitly so that Update and Destroy skip the reset button in this setup.
            _resetButton = null;
            GameObject badgeExp = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendListContent")) as GameObject;
            // ReloadDisplay and Destroy look this object up by the name "BadgeExpView", so they
            // depend on this exact name.
            badgeExp.name = "BadgeExpView";
            badgeExp.transform.position = new Vector3(GlobalVars.GetActualResolutionWidth() / 2, -GlobalVars.GetActualResolutionHeight() / 2, 150);
            // The text is the localized prefix, a space, and the current reset price.
            // ReloadDisplay rebuilds it the same way.
            CommonMenuUIData.LoadTextMesh(badgeExp.transform.Find("DespText"),
                                          LocalizationGeneralLogicData.GetValueWithIndex(INDEX_RESET_CONFIRM) + " " + CommunityGeneralLogic.GetResetBadgePrice(),
                                          CommonMenuUIData.PURPLE_2,
                                          true
                                          );
        }

        private void InitBadgeSettingFrame()
        {
            List<BadgeItem> _badges = CommunityGeneralLogic.GetBadgeDataList(true);
            for (int i = 0; i < _badges.Count; i++)
            {
                BadgeFrame _badgeFrame = new BadgeFrame(_badges[i], _communityData, _communityEditData, 1);
                AddBadgeFrame(_badgeFrame);
            }
            // Tiles are highlighted before the reset button is created, so the applied badge shows
            // from the first frame.
            RefreshSelected();
            GameObject resetButtonObject = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/SmallButton")) as GameObject;
            // The label comes from INDEX_RESET_TITLE, and a tap opens the confirmation in
            // ResetCallBack.
            _resetButton = new SmallButton(
                INDEX_RESET_TITLE,
                resetButtonObject.transform,
                new global::System.Action(ResetCallBack)
                );
            TransformExtension.SetLocalPositionZ(resetButtonObject.transform, 150f);

            GameObject badgeExp = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendListContent")) as GameObject;
            badgeExp.name = "BadgeExpView";
            badgeExp.transform.position = new Vector3(GlobalVars.GetActualResolutionWidth() / 2, -GlobalVars.GetActualResolutionHeight() / 2, 150);

            CommonMenuUIData.LoadTextMesh(badgeExp.transform.Find("DespText"),
                                          LocalizationGeneralLogicData.GetValueWithIndex(INDEX_RESET_CONFIRM) + " " +  CommunityGeneralLogic.GetResetBadgePrice() ,
                                          CommonMenuUIData.PURPLE_2,
                                          true
                                          );
        }

        /// <summary>
        /// Destroy runs first, yet the stored data is still read afterwards. This works because
        /// Object.Destroy on the page takes effect only after the current frame.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (_setUp)
            {
                case 1 :
                case 2 :
                    // Setups 1 and 2 return to the setup page and pass the same setup value and
                    // data. The page is created only if no object with its tag exists. It is then
                    // found again by that tag, so the prefab must carry the tag.
                    if ( GameObject.FindWithTag("SetupCommunityPageManger") == null)
                    {
                        ((GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/SetupCommunityPageManger"))).name
                            = "SetupCommunityPageManger";

                        GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().Init(_setUp,_communityData,_communityEditData);
                    }
                    break;
                case FROM_MY_COMMUNITY_VIEW_BADGE :
                    // The view setup returns to the MyCommunity page, creating it only if it is
                    // absent.
                    if ( GameObject.FindWithTag("MyCommunityPageManager")==null )
                    {
                        ((GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/MyCommunityPageManager"))).name
                            = "MyCommunityPageManager";
                        GameObject.FindWithTag("MyCommunityPageManager").GetComponent<MonoMyCommunityPageManager>().Init();
                    }
                    if( GameObject.FindWithTag("ViewBadgeDetailDialog") == null )
                    {
                        // The detail dialog reopens on the community's current badge, built from
                        // its community uid and badge uid. It is initialised with mode 2 and no
                        // edit data.
                        BadgeItem _badge = new BadgeItem(_communityData.GetCommunityUid(), _communityData.GetBadgeUid());
                        ((GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/ViewBadgeDetailDialog"))).name
                            = "ViewBadgeDetailDialog";
                        GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Init(_badge, _communityData, null, 2);
                    }
                    break;
                default :
                    // Same rule as Init: any setup other than 1, 2 or 10 is rejected.
                    throw new MoleExceptions.InvalidStateException();
            }
            
        }

        public void ResetCallBack()
        {
            // A second confirmation is not stacked while any object tagged
            // GeneralDoubleButtonDialog exists. Renaming the dialog below does not affect this tag
            // check.
            if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                string message = (string)LocalizationGeneralLogicData.GetValueWithIndex(INDEX_RESET_MESSAGE);
                // Every "#1" in the message is replaced with the reset price. A message without
                // the placeholder is shown as loaded.
                Regex matchOne = new Regex("#1");
                if (matchOne.IsMatch(message))
                {
                    message = matchOne.Replace(message, string.Empty + CommunityGeneralLogic.GetResetBadgePrice());
                }
                GameObject resetConfirm = (GameObject)Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralDoubleButtonDialog"));
                MonoGeneralDoubleButtonDialog mono = resetConfirm.GetComponent<MonoGeneralDoubleButtonDialog>();
                // The button texts use indices 10006 and 10012, which MonoCommunityLevelHardPanel
                // names INDEX_OK and INDEX_CANCEL. Confirming runs BadgeResetCallBack.
                mono.Init(
                    LocalizationGeneralLogicData.GetValueWithIndex(INDEX_RESET_TITLE),
                    message,
                    null,
                    null,
                    LocalizationGeneralLogicData.GetValueWithIndex(10006),
                    LocalizationGeneralLogicData.GetValueWithIndex(10012),
                    BadgeResetCallBack
                );
                resetConfirm.name = "ResetBadgeDialog";
            }
        }

        /// <summary>
        /// Refreshes the page after data changes: first the price text, if the explanation view
        /// exists, then every tile. Tiles are paired with a fresh GetBadgeDataList(true) by
        /// position. The list must therefore keep the grid's order and hold at least as many
        /// entries as there are tiles.
        /// </summary>
        public void ReloadDisplay()
        {
            if ( GameObject.Find("BadgeExpView") )
            {
                GameObject badgeExp = GameObject.Find("BadgeExpView");
                CommonMenuUIData.LoadTextMesh(badgeExp.transform.Find("DespText"),
                                              LocalizationGeneralLogicData.GetValueWithIndex(INDEX_RESET_CONFIRM) + " " + CommunityGeneralLogic.GetResetBadgePrice(),
                                              CommonMenuUIData.PURPLE_2,
                                              true
                                              );
            }

            List<BadgeItem> _badges = CommunityGeneralLogic.GetBadgeDataList(true);
            for (int i = 0; i < _badgeFrames.Count; i++)
            {
                _badgeFrames[i].RefreshBadgeData(_badges[i]);
            }
        }

        private void AddBadgeFrame(BadgeFrame _badgeFrame)
        {

            // The tile is added first, so Count - 1 below is its zero-based index.
            this._badgeFrames.Add(_badgeFrame);

            float FRAME_ROW = 0;
            float FRAME_WIDTH = 0;
            float FRAME_MARGIN_X = 0;

            // Device type 3 gets 6 tiles per line and every other type gets 5. All use 160-wide
            // cells shifted right by 30.
            if (GlobalVars.GetDeviceType() == 2)
            {
                FRAME_ROW = 5;
                FRAME_WIDTH = 160;
                FRAME_MARGIN_X = 30;
            }
            else if (GlobalVars.GetDeviceType() == 3)
            {
                FRAME_ROW = 6;
                FRAME_WIDTH = 160;
                FRAME_MARGIN_X = 30;
            }
            else
            {
                FRAME_ROW = 5;
                FRAME_WIDTH = 160;
                FRAME_MARGIN_X = 30;
            }

            // _row is the tile's place within a line and _column is the line number. FRAME_ROW is
            // a float, so the division is done in floating point and the cast truncates it.
            int _row = (int)((this._badgeFrames.Count - 1) % FRAME_ROW);
            int _column = (int)((this._badgeFrames.Count - 1) / FRAME_ROW);

            // Example with 5 per line: the seventh tile has index 6, giving _row 1 and _column 1.
            // Its x is then 160 - 400 + 80 + 30 = -130, and its y is one tile height.
            Vector3 _pos = new Vector3(FRAME_WIDTH * _row - (FRAME_WIDTH * FRAME_ROW) / 2 + FRAME_WIDTH / 2 + FRAME_MARGIN_X, _badgeFrame.GetHeight() * _column, 0);

            this._badgeListScrollViewBase.AddFrame(_badgeFrame, _pos);
        }

        public void Update()
        {
            // The whole page, including the back and reset buttons, stops reacting while any of
            // these dialogs, including a badge detail dialog, is present or a request has not
            // finished.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("ViewBadgeDetailDialog") != null ||
                RequestStatusManager.HasUnterminatedRequest()
                )
            {
                return;
            }
            if (_badgeListScrollViewBase != null)
            {
                _badgeListScrollViewBase.Update();
                // Tiles are updated only when the scroller reports that it is not controlling and
                // is back at its original position. They are not updated while it is moving.
                if (!_badgeListScrollViewBase.IsControlling())
                {
                    if (_badgeListScrollViewBase.IsBackToOriginal())
                    {
                        for (int i = 0; i < _badgeFrames.Count; i++)
                        {
                            _badgeFrames[i].Update();
                        }
                    }
                }
            }
            // The buttons are updated even while the scroller is moving.
            if (this._backButton != null) this._backButton.Update();
            if (this._resetButton != null) this._resetButton.Update();
        }

        /// <summary>
        /// Every tile whose badge uid equals the edit data's apply MID is highlighted, and all
        /// others are set to not selected. With no match, nothing is highlighted.
        /// </summary>
        public void RefreshSelected()
        {
            for (int i = 0; i < this._badgeFrames.Count; i++)
            {
                BadgeFrame _frame = this._badgeFrames[i];
                if (_frame.GetBadgeUid() == this._communityEditData.GetApplyMID())
                {
                    _frame.HighLight();
                }
                else
                {
                    _frame.NotSelected();
                }
            }
        }

        /// <summary>
        /// Teardown order: tiles, buttons, any open badge detail dialog, and the explanation view
        /// found by name. The page's own object goes last.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < _badgeFrames.Count; i++)
            {
                _badgeFrames[i].Destroy();
            }
            if (_backButton != null)
            {
                _backButton.Destroy();
            }
            if (_resetButton != null)
            {
                _resetButton.Destroy();
            }
            if ( GameObject.FindWithTag("ViewBadgeDetailDialog") )
            {
                GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Destroy();
            }
            if ( GameObject.Find("BadgeExpView") )
            {
                GameObject.Destroy(GameObject.Find("BadgeExpView"));
            }
            GameObject.Destroy(base.gameObject);
        }

        /// <summary>
        /// Confirm action of the reset dialog. It is static and uses no page state, and it sends a
        /// ResetBadgeWritePacket.
        /// </summary>
        private static void BadgeResetCallBack()
        {
            ResetBadgeWritePacket packet = new ResetBadgeWritePacket();
            bool successfully = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
    }
}
