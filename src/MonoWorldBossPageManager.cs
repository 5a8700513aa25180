/*
 * Drives the world boss map page, which holds two level buttons for the fox and mirror bosses.
 * Start sends a sync packet, builds both buttons and calls Refresh, which places them by the
 * current boss form and pushes the boss item to each. Update resends the sync packet every
 * RequestInterval seconds and ticks both buttons, but pauses completely while any listed dialog,
 * page or pending request exists. Clicking a button opens the world boss level detail page when no
 * detail page is already showing.
 */
using UnityEngine;

namespace QuavaVan {
    public class MonoWorldBossPageManager : MonoBehaviour {
        public const int HINT_TITLE_TEXT_ID = 10217;
        public const int HINT_DESP_TEXT_ID = 10861;

        /// <summary>
        /// Button positions indexed by BossLevelFox and BossLevelMirror.
        /// </summary>
        private static readonly Vector3[] normalPos = {
            new Vector3(-174, 30, 0),
            new Vector3(258, 0, 0),
        };
        private static readonly Vector3[] hardPos = {
            new Vector3(-262, 3, 0),
            new Vector3(172, 34, 0),
        };

        /// <summary>
        /// Array slots for the two buttons: fox uses index 1 and mirror index 0, since
        /// BossLevelMirror keeps its default of 0.
        /// </summary>
        private int BossLevelFox = 1;

        private int BossLevelMirror;

        /// <summary>
        /// Seconds accumulated since the last sync request; it only advances while Update is not
        /// paused.
        /// </summary>
        private float _timer;
        private WorldBossLevelButton[] _worldBossLevelList;

        public void Awake() {
            _timer = 0;
        }

        public void Start() {
            // Requests a world boss sync as soon as the page starts; the send result is not used.
            var oldAddCreditsPacket = new SyncWorldBossWritePacket();
            bool bSend = MonoNetworkManagerV2.GetInstance().SendPack(oldAddCreditsPacket);
            _worldBossLevelList = new WorldBossLevelButton[2];
            // The last argument, 0 for fox and 1 for mirror, is passed to each button regardless
            // of its array slot.
            _worldBossLevelList[BossLevelFox] = new WorldBossLevelButton(OnClickWorldBossLevelButton, transform.Find("BossButtonFox").gameObject, 0);
            _worldBossLevelList[BossLevelMirror] = new WorldBossLevelButton(OnClickWorldBossLevelButton, transform.Find("BossButtonMirror").gameObject, 1);
            Refresh();
        }

        public void Refresh() {
            // Without a current boss item both buttons receive null and the layout and hint steps
            // are skipped.
            if (!WorldBossGeneralLogic.HasCurBossItem()) {
                _worldBossLevelList[BossLevelFox].SetWorldBossLevelInfo(this, null);
                _worldBossLevelList[BossLevelMirror].SetWorldBossLevelInfo(this, null);
            } else {
                BossItem _curBossItem = WorldBossGeneralLogic.GetCurBossItem();
                if (GameObject.FindWithTag("MapPageManager")) {
                    // Boss form 0 places both buttons at hardPos and shows fox's picture flag
                    // true; any other form uses normalPos with mirror's flag true. The map
                    // background is told the opposite of isNormalState.
                    bool isNormalState = _curBossItem.GetBossForm()==0;
                    GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().SetWorldBossBG(!isNormalState);
                    if (isNormalState) {
                        _worldBossLevelList[BossLevelMirror].GetTrans().localPosition = hardPos[BossLevelMirror];
                        _worldBossLevelList[BossLevelMirror].SetPic(false);
                        _worldBossLevelList[BossLevelFox].GetTrans().localPosition = hardPos[BossLevelFox];
                        _worldBossLevelList[BossLevelFox].SetPic(true);
                    } else {
                        _worldBossLevelList[BossLevelMirror].GetTrans().localPosition = normalPos[BossLevelMirror];
                        _worldBossLevelList[BossLevelMirror].SetPic(true);
                        _worldBossLevelList[BossLevelFox].GetTrans().localPosition = normalPos[BossLevelFox];
                        _worldBossLevelList[BossLevelFox].SetPic(false);
                    }

                }
                _worldBossLevelList[BossLevelFox].SetWorldBossLevelInfo(this, _curBossItem);
                _worldBossLevelList[BossLevelMirror].SetWorldBossLevelInfo(this, _curBossItem);
                // The hint dialog is opened only when needed and when no single-button dialog
                // already exists.
                if (WorldBossGeneralLogic.NeedShowHintDialog()) {
                    if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null) {
                        var dialog =
                            Instantiate(
                                AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as
                                GameObject;
                        dialog.GetComponent<MonoGeneralSingleButtonDialog>()
                            .Init(HINT_TITLE_TEXT_ID, HINT_DESP_TEXT_ID, null);
                    }
                }
                // Called on every refresh that has a boss item, whether or not the hint dialog was
                // opened.
                WorldBossGeneralLogic.HintDialogSaved();
            }
        }

        public void Update() {
            // Any of these tagged objects, or a pending request, freezes the timer and skips
            // button updates for this frame.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("LevelDetailPageManager") != null ||
                GameObject.FindWithTag("FriendBoxPageManager") != null ||
                GameObject.FindWithTag("ViewFriendDetailDialog") != null ||
                GameObject.FindWithTag("FriendDetailPageManager") != null ||
                GameObject.FindWithTag("LevelEndPageManager") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("StoryDialog") != null ||
                GameObject.FindWithTag("ChatWindow") != null ||
                GameObject.FindWithTag("InviteCodeInputDialog") != null ||
                GameObject.FindWithTag("SharePhotoDialog") != null ||
                GameObject.FindWithTag("CommentGuideDialog") != null ||
                GameObject.FindWithTag("StageBonusPageManager") != null ||
                GameObject.FindWithTag("InfiniteLevelFailedDialog") != null ||
                GameObject.FindWithTag("EquipmentDetailPageManager") != null ||
                GameObject.FindWithTag("ViewEmblemDetailDialog") != null ||
                GameObject.FindWithTag("SelectWorldLineManager") != null ||
                GameObject.FindWithTag("InsideWorldHelperDialog") != null ||
                GameObject.FindWithTag("SelectRankRewardManager") != null ||
                GameObject.FindWithTag("StatusPanel") != null ||
                RequestStatusManager.CheckIsPending()
                ) {
                return;
            }
            _timer += Time.deltaTime;
            // After a send the timer restarts at zero, so any time past the interval is dropped
            // rather than carried over.
            if ((_timer > WorldBossGeneralLogicData.RequestInterval)) {
                var oldAddCreditsPacket = new SyncWorldBossWritePacket();
                bool bSend = MonoNetworkManagerV2.GetInstance().SendPack(oldAddCreditsPacket);
                _timer = 0;
            }
            _worldBossLevelList[BossLevelFox].Update();
            _worldBossLevelList[BossLevelMirror].Update();
        }


        private void OnClickWorldBossLevelButton(LevelMetaDataV2 level) {
            
            // Removes any BoardCast object before acting on the click.
            if (GameObject.FindWithTag("BoardCast")) {
                Destroy(GameObject.FindWithTag("BoardCast"));
            }
            // Returns without opening anything when StoryGeneralLogic.IfStageUnlocked reports true
            // for the level.
            if (StoryGeneralLogic.IfStageUnlocked(level)) {
                return;
            }
            // Guards against stacking: skipped if any level detail page is tagged or one named
            // WorldBossLevelDetailManager exists.
            if (GameObject.FindWithTag("LevelDetailPageManager") == null) {
                if (GameObject.Find("WorldBossLevelDetailManager") == null) {
                    Object.Instantiate(
                            AssetBundleManager.GetInstance()
                                .LoadAsset("MenusV2/Map/WorldBoss/WorldBossLevelDetailManager"))
                        .name = "WorldBossLevelDetailManager";
                    // Looks the new object up by the name just assigned, then initialises it with
                    // the clicked level.
                    GameObject.Find("WorldBossLevelDetailManager")
                        .GetComponent<MonoWorldBossLevelDetailManager>()
                        .InitForWorldBossLevelDetail(level);
                }
            } 
        }

        public void Destroy() {
            Object.Destroy(gameObject);
        }

        /// <summary>
        /// The back button simply destroys this page object.
        /// </summary>
        public void BackCallBack() {
            Destroy();
        }
    }
}
