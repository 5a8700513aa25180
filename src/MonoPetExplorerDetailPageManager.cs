/*
 * Drives the pet expedition detail screen. initForPetExplorerDetail lays out two side panels,
 * fills the static texts, builds the two pet slot frames and up to four reward icons, then calls
 * Refresh and SetPetCharacter. Refresh puts the page into one of three states (not dispatched,
 * running, ready to start) and rebinds the start button to match. Update animates the success-rate
 * count-up every frame and, when no blocking dialog, finish page or pending request exists, polls
 * the buttons and the remaining-time text. Starting and stopping both send
 * PetMissionBeginWritePacket, with two zero pet ids meaning stop, and every exit to another page
 * calls Destroy first or last.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// One instance backs one detail page; initForPetExplorerDetail must run before Refresh or
    /// Update, because both read petIds, petFrames, buttons and conditionPanel, which only it
    /// fills.
    /// </summary>
    public class MonoPetExplorerDetailPageManager : MonoBehaviour {
        /// <summary>
        /// M_PetExplorerDetail
        /// 
        /// 派遣详情
        /// </summary>
        private const int AwardTextId = 14309; // 奖励

        private const int SuccessRateHintTextId = 14310; // 筹备小分队可提升探索成功率

        private const int SuccessRateTextId = 14329; // 成功率

        private const int SuccessConditionTextId = 14312; // 探索成功条件

        private const int PetTextId = 14314; // 派遣的神之眼

        private const int StartExploreTextId = 14311; // 开始探险

        /// <summary>
        /// Label for the start button while the item is completed or not valid; Refresh passes the
        /// literal 14313, which equals this value.
        /// </summary>
        private const int ExploreTextId = 14313;

        private const int ExploringTextId = 14341; // 探险中

        private const int ExploreFinishedTextId = 14342; // 探险已完成

        private const int ExploreFailedTextId = 14343; // 探险已失败

        private const int ProgressTextId = 14346; // 进度

        /// <summary>
        /// PanelGap and PanelLeftMargin feed the panel width formula in initForPetExplorerDetail.
        /// </summary>
        private const int PanelGap = 30;    // 中间的间距

        private const int PanelLeftMargin = 20;    // 与左侧间距

        private PetExplorerItem explorerItem;

        /// <summary>
        /// Always read at indexes 0 and 1; an entry of 0 marks an empty slot and is checked that
        /// way throughout.
        /// </summary>
        private int[] petIds;             // 宠物id

        private EquipmentFrame[] petFrames;

        private BaseStaticPanel conditionPanel;

        private BaseStaticPanel petPanel;

        private TextNumIncrement successRateIncrement;

        /// <summary>
        /// Holds the reward icons and the required-character icons so Update can call UpdateDisplay
        /// on each; Destroy clears it.
        /// </summary>
        private List<SimpleRectButtonBase> buttons;

        private GeneralLongFunctionButton startButton;

        private BackButton backButton;

        /// <summary>
        /// Seconds passed to the success-rate count-up in Refresh's ready-to-start branch.
        /// </summary>
        private float incrementDuration = 1f;

        private void Awake() {
            // The local variable shadows the field; the field receives the BackButton wrapper
            // built from this instance's transform.
            GameObject backButton = (GameObject) Instantiate(
                AssetBundleManager.abl()
                                  .apbh("MenusV2/General/BackButton")
            );
            this.backButton = new BackButton(
                backButton.transform,
                new System.Action(this.BackCallBack)
            );

            // The field starts null, so a new counter is always made here; only Refresh's running
            // branch and Destroy set it back to null.
            if (this.successRateIncrement == null) {
                this.successRateIncrement = new TextNumIncrement();
            }
        }

        public void initForPetExplorerDetail(PetExplorerItem petExplorerItem, int[] pet_mids = null) {
            this.explorerItem = petExplorerItem;
            // With no ids passed in, the pets come from the explorer item itself and ResetProgressRatio is then
            // called on it; ids passed in (for example when returning from the selection or detail
            // pages) are used as they stand.
            if (pet_mids == null) {
                this.petIds = petExplorerItem.GetPets();
                petExplorerItem.ResetProgressRatio();
            } else {
                this.petIds = pet_mids;
            }

            // The x of the SuccessConditionText label sets the panels' left offset, so moving that
            // label in the prefab moves and resizes both panels.
            Vector3 vector = base.transform.Find("SuccessConditionText").localPosition;

            int width = (int) vector.x - PanelLeftMargin;
            // Each panel gets half the screen minus the gap and the offset. Example: label x 120
            // and screen width 1280 give width 100 and width_panel 640 - 30 - 100 = 510.
            int width_panel = GlobalVars.GetScreenWidth() / 2 - PanelGap - width;
            // Both panels share one width; they differ only in height (130 and 217) and in the
            // value passed to aopr.
            this.conditionPanel = new BaseStaticPanel(width_panel, 130, 30);
            this.conditionPanel.GetTransform().parent = base.transform;
            this.conditionPanel.GetTransform().aopq(width);
            this.conditionPanel.GetTransform().aopr(169);
            this.conditionPanel.GetTransform().aops(201);

            this.petPanel = new BaseStaticPanel(width_panel, 217, 30);
            this.petPanel.GetTransform().parent = base.transform;
            this.petPanel.GetTransform().aopq(width);
            this.petPanel.GetTransform().aopr(10);
            this.petPanel.GetTransform().aops(201);

            // This centre value (panel x plus half its width) is reused to place the pet frames,
            // the start button and the character labels, so they line up on the condition panel.
            // Example: x 100 and width 510 give 355.
            float xpos_leftpos_panel = this.conditionPanel.GetTransform().localPosition.x + this.conditionPanel.GetWidth() / 2;

            CommonMenuUIData.jkq(
                base.transform.Find("NameText"),
                this.explorerItem.GetNameText(),
                CommonMenuUIData.jjs,
                true
            );
            CommonMenuUIData.jkq(
                base.transform.Find("DescriptionText"),
                this.explorerItem.GetLimitedExploreTicketText(),
                CommonMenuUIData.jjp,
                true
            );
            // The literals here and below equal the named text id constants above (14309 is
            // AwardTextId, 14312 SuccessConditionTextId, 14314 PetTextId).
            CommonMenuUIData.jkq(
                base.transform.Find("AwardText"),
                14309,
                CommonMenuUIData.jjp,
                true
            );
            CommonMenuUIData.jkq(
                base.transform.Find("SuccessConditionText"),
                14312,
                CommonMenuUIData.jjp,
                true
            );
            CommonMenuUIData.jkq(
                base.transform.Find("PetText"),
                14314,
                CommonMenuUIData.jjp,
                true
            );

            // Two fixed slots, so petIds must hold at least two entries or the indexing below
            // throws.
            this.petFrames   = new EquipmentFrame[2];
            this.petFrames[0] = new EquipmentFrame(
                new OnClickEquipmentFrame(this.SelectPetToExploreLeft),
                PetMeta.GetEquipmentMetaId(this.petIds[0]),
                base.transform.Find("EquipmentFrame1").gameObject
            );
            this.petFrames[1] = new EquipmentFrame(
                new OnClickEquipmentFrame(this.SelectPetToExploreRight),
                PetMeta.GetEquipmentMetaId(this.petIds[1]),
                base.transform.Find("EquipmentFrame2").gameObject
            );
            // The two frames sit 90 units either side of the panel centre, e.g. 265 and 445 when
            // the centre is 355.
            base.transform.Find("EquipmentFrame1").aopz(xpos_leftpos_panel - 90);
            base.transform.Find("EquipmentFrame2").aopz(xpos_leftpos_panel + 90);

            int num = 0;
            // Only an occupied slot (id not 0) gets the view handler, so the equipment detail page
            // opens only from an assigned pet.
            while (num < this.petFrames.Length) {
                if (this.petIds[num] != 0) {
                    this.petFrames[num].SetOnViewEquipment(new SimpleRectButtonBase.OnViewEquipment(this.ViewEquipment));
                }
                num++;
            }
            List<RewardItem> list = this.explorerItem.GetExploreAward();
            // At most four rewards are shown, in list order. Example: six rewards fill Reward0 to
            // Reward3 and the last two are dropped.
            int num2              = System.Math.Min(list.Count, 4);
            this.buttons          = new List<SimpleRectButtonBase>();
            for (int i = 0; i < num2; i++) {
                RewardItem item   = list[i];
                Transform  content = base.transform.Find("Reward" + i);
                // The slot is scaled to one before the type check, so a reward whose active value
                // is 0 or below leaves a visible slot with no icon.
                content.localScale = Vector3.one;
                // Active value 1 means an equipment icon built from icon and quality; 2 or more
                // builds a non-equipment icon and passes the active value on as its second
                // argument.
                if (item.GetItemActive() == 1) {
                    EquipmentOnlyIconFrame equipmentOnlyIconFrame = new EquipmentOnlyIconFrame(
                        new EquipmentOnlyIconFrame.OnEquipment(this.ViewEquipment),
                        item.GetIcon(),
                        item.GetQuality()
                    );
                    equipmentOnlyIconFrame.GetTransform().parent        = content;
                    equipmentOnlyIconFrame.GetTransform().localPosition = new Vector3(0f, 0f, -0.1f);
                    equipmentOnlyIconFrame.GetTransform().localScale    = Vector3.one * 0.75f;
                    equipmentOnlyIconFrame.aizy();
                    // Each icon is added to buttons so Update polls it; the non-equipment branch
                    // does the same below.
                    this.buttons.Add(equipmentOnlyIconFrame);
                } else if (item.GetItemActive() >= 2) {
                    NonEquipmentOnlyIconFrame nonEquipmentOnlyIconFrame = new NonEquipmentOnlyIconFrame(
                        new NonEquipmentOnlyIconFrame.OnClick(this.ViewNonEquipment),
                        item.GetItemActive(),
                        0.87f,
                        item.GetNum(),
                        2
                    );
                    nonEquipmentOnlyIconFrame.GetTransform().parent        = content;
                    nonEquipmentOnlyIconFrame.GetTransform().localPosition = new Vector3(0f, 0f, -0.05f);
                    this.buttons.Add(nonEquipmentOnlyIconFrame);
                }
            }
            // Refresh runs before SetPetCharacter, so MarkSelectedPetCharacters turns on
            // SelectedMark children of labels that SetPetCharacter then scales and positions.
            this.Refresh();
            this.SetPetCharacter();
        }

        /// <summary>
        /// 刷新当前页面数据
        /// </summary>
        public void Refresh() {
            // While the finish page exists Refresh leaves every text and button as it was,
            // matching Update, which also stands still while that page is open.
            if (GameObject.FindWithTag("PetExplorerFinishPageManager") != null) {
                return;
            }

            // With no pet in either slot the description shows 14329, which equals
            // SuccessRateTextId; with at least one pet it shows the 14310 hint, which equals
            // SuccessRateHintTextId.
            if (this.petIds[0] == 0 && this.petIds[1] == 0) {
                CommonMenuUIData.jkq(
                    base.transform.Find("SuccessRateDesText"),
                    14329,
                    CommonMenuUIData.jjp,
                    true
                );
            } else {
                CommonMenuUIData.jkq(
                    base.transform.Find("SuccessRateDesText"),
                    14310,
                    CommonMenuUIData.jjp,
                    true
                );
            }

            // Marks are only switched on, never off, so a label marked by an earlier Refresh keeps
            // its mark if a pet is later removed without the page being rebuilt.
            this.MarkSelectedPetCharacters();

            // The three branches are decided by IsCompleted, IsValid and IsNotCompleteStartedLock on the explorer item; the order
            // matters, because IsCompleted is tested first here, so when IsCompleted is true the not-dispatched
            // branch runs even if IsNotCompleteStartedLock is also true.
            if (this.explorerItem.IsCompleted() || !this.explorerItem.IsValid()) {
                /* 未派遣 */
                this.startButton = new GeneralLongFunctionButton(
                    base.transform.Find("StartButton"),
                    new System.Action(this.explorerItem.aqnn)
                );
                // In this state the button runs explorerItem.aqnn, and its label 14313 equals
                // ExploreTextId. Each Refresh builds a new button object and replaces startButton.
                CommonMenuUIData.jkq(
                    base.transform.Find("StartButton/ButtonText"),
                    14313,
                    CommonMenuUIData.jjr,
                    true
                );
                this.startButton.UpdateEnableText();
                // Every branch centres the button on the condition panel with the same formula as
                // xpos_leftpos_panel.
                this.startButton.GetTransform().aopz(this.conditionPanel.GetTransform().localPosition.x + this.conditionPanel.GetWidth() / 2);

                // Zero scale hides the progress and time texts; the running branch sets them back
                // to scale 8.
                base.transform.Find("ProcessText").localScale = Vector3.zero;
                base.transform.Find("ExplorerTimeLeft").localScale = Vector3.zero;
            } else if (this.explorerItem.IsNotCompleteStartedLock()) {
                /* 探索中 */
                if (this.successRateIncrement != null) {
                    // The count-up animation is stopped and dropped while the expedition runs, so
                    // Update no longer advances it and the success-rate text shows the fixed value
                    // from GetSuccessRatioText instead. It is never recreated, so later Refresh calls on this
                    // page skip the animated branch's rate display.
                    this.successRateIncrement.AddToEndNums();
                    this.successRateIncrement = null;
                }
                this.startButton = new GeneralLongFunctionButton(
                    base.transform.Find("StartButton"),
                    new System.Action(this.ShowStopExploreDialog)
                );
                CommonMenuUIData.jkq(
                    base.transform.Find("StartButton/ButtonText"),
                    14341,
                    CommonMenuUIData.jjr,
                    true
                );

                // The fixed rate from the item replaces the animated value, since the counter was
                // dropped above.
                CommonMenuUIData.jkq(
                    base.transform.Find("SuccessRateText"),
                    this.explorerItem.GetSuccessRatioText(),
                    CommonMenuUIData.jjs,
                    true
                );
                this.startButton.UpdateEnableText();
                this.startButton.GetTransform().aopz(this.conditionPanel.GetTransform().localPosition.x + this.conditionPanel.GetWidth() / 2);

                base.transform.Find("ProcessText").localScale = Vector3.one * 8;
                CommonMenuUIData.jkq(
                    base.transform.Find("ProcessText"),
                    14346,
                    CommonMenuUIData.jjp,
                    true
                );

                base.transform.Find("ExplorerTimeLeft").localScale = Vector3.one * 8;
                // The remaining time is written once here; Update rewrites it every unblocked
                // frame while the expedition runs.
                CommonMenuUIData.jkq(
                    base.transform.Find("ExplorerTimeLeft"),
                    this.explorerItem.GetEndTimeInString(),
                    CommonMenuUIData.jjz,
                    true
                );
            } else {
                /* 已探索 */
                this.startButton = new GeneralLongFunctionButton(
                    base.transform.Find("StartButton"),
                    new System.Action(this.StartExplore)
                );
                // Ready-to-start state: the button opens StartExplore's dialogs, and its label
                // 14311 equals StartExploreTextId.
                CommonMenuUIData.jkq(
                    base.transform.Find("StartButton/ButtonText"),
                    14311,
                    CommonMenuUIData.jjr,
                    true
                );
                // probability comes from the item and step from GetGoldPercent for the two slot
                // ids (a 0 id is passed as is); both go to aofk with the "{0}%" format.
                int probability = this.explorerItem.GetProgressPerceint(); // 上限
                int step        = PetExplorerGeneralLogic.GetGoldPercent(
                    this.explorerItem,
                    this.petIds[0],
                    this.petIds[1]
                );// 达成
                // Null once the running branch has dropped the counter, in which case the rate
                // text is left unchanged.
                if (this.successRateIncrement != null) {
                    this.successRateIncrement.aofk(
                        base.transform.Find("SuccessRateText"),
                                       this.incrementDuration,
                                       probability,
                                       step,
                                       "{0}%",
                                       CommonMenuUIData.jjs,
                        true
                    );
                }

                // The button only looks disabled with both slots empty; a click still reaches
                // StartExplore, which then shows the "no pet selected" alert.
                if (this.petIds[0] == 0 && this.petIds[1] == 0) {
                    this.startButton.UpdateDisableText();
                } else {
                    this.startButton.UpdateEnableText();
                }

                this.startButton.GetTransform().aopz(this.conditionPanel.GetTransform().localPosition.x + this.conditionPanel.GetWidth() / 2);

                base.transform.Find("ProcessText").localScale = Vector3.zero;
                base.transform.Find("ExplorerTimeLeft").localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// All four labels are hidden first, so labels beyond the item's character count stay
        /// hidden.
        /// </summary>
        private void SetPetCharacter() {
            base.transform.Find("PetCharacterLabel1").localScale = Vector3.zero;
            base.transform.Find("PetCharacterLabel2").localScale = Vector3.zero;
            base.transform.Find("PetCharacterLabel3").localScale = Vector3.zero;
            base.transform.Find("PetCharacterLabel4").localScale = Vector3.zero;

            int[] characterId = this.explorerItem.aqnq();
            // With no required characters the whole condition block (title and panel) is hidden.
            if (characterId.Length == 0) {
                base.transform.Find("SuccessConditionText").localScale = Vector3.zero;
                this.conditionPanel.GetTransform().localScale                  = Vector3.zero;
            }

            float xpos_leftpos_panel = this.conditionPanel.GetTransform().localPosition.x + this.conditionPanel.GetWidth() / 2;

            int[] num = new int[characterId.Length];
            // Offsets are tenths of the panel width, spread evenly about the centre. Example:
            // width 510 gives 51, so four labels sit at -153, -51, 51 and 153; three at -102, 0
            // and 102. Counts above four get no case and keep offset 0.
            switch (characterId.Length) {
            case 0:
                break;
            case 1:
                num[0] = 0;
                break;
            case 2:
                num[0] = -this.conditionPanel.GetWidth() / 10;
                num[1] = this.conditionPanel.GetWidth() / 10;
                break;
            case 3:
                num[0] = -this.conditionPanel.GetWidth() / 10 * 2;
                num[1] = 0;
                num[2] = this.conditionPanel.GetWidth() / 10 * 2;
                break;
            case 4:
                num[0] = -this.conditionPanel.GetWidth() / 10 * 3;
                num[1] = -this.conditionPanel.GetWidth() / 10;
                num[2] = this.conditionPanel.GetWidth() / 10;
                num[3] = this.conditionPanel.GetWidth() / 10 * 3;
                break;
            }

            // isLeft holds for labels before the middle. Example: four labels give 1.5, so indexes
            // 0 and 1 are left; three give 1, so only index 0; one gives 0, so none.
            for (int i = 0; i < characterId.Length; i++) {
                Transform petcharacterlabel = base.transform.Find("PetCharacterLabel" + (i + 1));
                petcharacterlabel.localScale = Vector3.one * 0.8f;
                this.SetPetCharacterLabel(
                    petcharacterlabel,
                    characterId[i],
                                    xpos_leftpos_panel + num[i],
                    i < (characterId.Length - 1) / 2f
                );
            }
        }

        /// <summary>
        /// Places the label at xpos and adds a PetCharacterIcon for it to buttons so Update polls
        /// it.
        /// </summary>
        public void SetPetCharacterLabel(Transform transform, int characterId, float xpos, bool isLeft) {
            transform.aopz(xpos);
            PetCharacterIcon petCharacterIcon = new PetCharacterIcon(transform, characterId, isLeft);
            this.buttons.Add(petCharacterIcon);
        }

        private void MarkSelectedPetCharacters() {
            // Collects every attack type of the occupied slots into a set. Example: pets with
            // types {1,3} and {3,5} give {1,3,5}; required characters [3,4] then mark label 1
            // only.
            HashSet<int> selectedCharacters = new HashSet<int>();
            for (int i = 0; i < this.petIds.Length; i++) {
                if (this.petIds[i] != 0) {
                    int[] petCharacters = PetGeneralLogic.GetPetData(this.petIds[i]).GetAttackType();
                    for (int j = 0; j < petCharacters.Length; j++) {
                        selectedCharacters.Add(petCharacters[j]);
                    }
                }
            }

            int[] characterId = this.explorerItem.aqnq();
            for (int k = 0; k < characterId.Length; k++) {
                Transform petcharacterlabel = base.transform.Find("PetCharacterLabel" + (k + 1));
                if (selectedCharacters.Contains(characterId[k])) {
                    petcharacterlabel.Find("SelectedMark").localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Running expedition: ask first, because continuing stops it. Completed: the slot does
        /// nothing. Otherwise the selector opens at once.
        /// </summary>
        public void SelectPetToExploreLeft(int equipmentId) {
            if (this.explorerItem.IsNotCompleteStartedLock()) {
                /* 终止探险任务 */
                if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) {
                    GameObject gameObject = (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")
                    );

                    // Confirming the dialog calls SelectPetToExploreLeftGo, which sends the stop
                    // packet and opens the selector.
                    gameObject.GetComponent<MonoGeneralDoubleButtonDialog>()
                              .Init(10054, 14275, 0, 0, 10006, 10040, this.SelectPetToExploreLeftGo);
                    gameObject.name = "SelectPetAlertDialog";
                    gameObject.transform.aops(-2f);
                }
            } else if (this.explorerItem.IsCompleted()) {
                /* 领取探索奖励 */
                return;
            } else {
                this.SelectPetToExploreLeftGo();
            }
        }

        /// <summary>
        /// Same flow as SelectPetToExploreLeft, but for the right slot.
        /// </summary>
        public void SelectPetToExploreRight(int equipmentId) {
            if (this.explorerItem.IsNotCompleteStartedLock()) {
                /* 终止探险任务 */
                if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) {
                    GameObject gameObject = (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")
                    );

                    gameObject.GetComponent<MonoGeneralDoubleButtonDialog>()
                              .Init(10054, 14275, 0, 0, 10006, 10040, this.SelectPetToExploreRightGo);
                    gameObject.name = "SelectPetAlertDialog";
                    gameObject.transform.aops(-2f);
                }
            } else if (this.explorerItem.IsCompleted()) {
                /* 领取探索奖励 */
                return;
            } else {
                this.SelectPetToExploreRightGo();
            }
        }

        public void SelectPetToExploreLeftGo() {
            // The stop packet is sent without waiting for a reply before the page is replaced by
            // the selector.
            if (this.explorerItem.IsNotCompleteStartedLock()) {
                this.SendStopExplore();
            }


            // 打开神之眼选择页面
            if (GameObject.FindWithTag("PetSelectBoxPageManager") == null) {
                GameObject petSelectBoxPageManager =
                    (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetSelectBoxPageManager")
                    );
                petSelectBoxPageManager.name = "PetSelectBoxPageManager";
                // The selector receives the item and the current ids; true marks the left slot,
                // and the right-slot version passes false.
                petSelectBoxPageManager.GetComponent<MonoPetSelectBoxPageManager>().Init(this.explorerItem, this.petIds, true);
            }

            // The page is destroyed even when a selector already exists and none is created.
            this.Destroy();
        }

        public void SelectPetToExploreRightGo() {
            if (this.explorerItem.IsNotCompleteStartedLock()) {
                this.SendStopExplore();
            }

            // 打开神之眼选择页面
            if (GameObject.FindWithTag("PetSelectBoxPageManager") == null) {
                GameObject petSelectBoxPageManager =
                (GameObject) Instantiate(
                    AssetBundleManager.abl().apbh("MenusV2/PetExplorer/PetSelectBoxPageManager")
                );
                petSelectBoxPageManager.name = "PetSelectBoxPageManager";
                // false tells the selector the right slot is being chosen.
                petSelectBoxPageManager.GetComponent<MonoPetSelectBoxPageManager>().Init(this.explorerItem, this.petIds, false);
            }

            this.Destroy();
        }

        /// <summary>
        /// 开始探险
        /// </summary>
        private void StartExplore() {
            // With both slots empty only a single-button alert appears; nothing is sent.
            if (this.petIds[0] == 0 && this.petIds[1] == 0) {
                if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) {
                    GameObject gameObject = (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")
                    );
                    gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init(
                        10470,
                        14333 /* 派遣精灵信息 您还未选择派遣的神之眼 */,
                        null
                    );
                    gameObject.name = "HaventSelectPetAlertDialog";
                    gameObject.transform.aops(-2f);
                }
            } else {

                // Confirming this dialog calls SendBeginMission with the current slot ids.
                if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) {
                    GameObject gameObject = (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")
                    );
                    gameObject.GetComponent<MonoGeneralDoubleButtonDialog>()
                              .Init(
                                   10470, 14274 /* 是否确定派遣 */, 0, 0, 10006,
                                   10040,
                                   this.SendBeginMission
                              );
                    gameObject.name = "SelectPetConfirmDialog";
                    gameObject.transform.aops(-2f);
                }
            }
        }

        /// <summary>
        /// Unlike the slot handlers there is no tag check here; confirming only sends the stop
        /// packet and this page stays open.
        /// </summary>
        private void ShowStopExploreDialog() {
            GameObject gameObject = (GameObject) Instantiate(
                AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")
            );
            gameObject.GetComponent<MonoGeneralDoubleButtonDialog>()
                      .Init(
                           10054, 14275, 0, 0, 10006,
                           10040,
                           this.SendStopExplore
                      );
            gameObject.name = "SelectPetAlertDialog";
            gameObject.transform.aops(-2f);
        }

        private void SendStopExplore() {
            // A stop is the begin packet with both pet ids 0, for the explorer id from
            // PetExplorerGeneralLogic.GetSelectedId rather than from explorerItem.
            PetMissionBeginWritePacket packet = new PetMissionBeginWritePacket(
                0,
                0,
                PetExplorerGeneralLogic.GetSelectedId()
            );
            bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }

        /// <summary>
        /// 返回主页面
        /// </summary>
        public void BackCallBack() {
            // Opens the menu bar with 2 unless one already exists, then tears this page down.
            if (GameObject.FindWithTag("TaskAchiBoxPageMenuBar") == null) {
                GameObject taskAchiBoxPageMenuBar = (GameObject) Instantiate(
                    AssetBundleManager.abl().apbh(
                        "MenusV2/Other/TaskAchiBoxPageMenuBar"
                    )
                );
                taskAchiBoxPageMenuBar.name = "TaskAchiBoxPageMenuBar";
                taskAchiBoxPageMenuBar.GetComponent<MonoTaskAchiBoxPageMenuBar>().Init(2);
            }
            this.Destroy();
        }

        public void Update() {
            // The count-up advances before the blocking check, so it keeps running while a dialog
            // covers the page.
            if (this.successRateIncrement != null) {
                this.successRateIncrement.aofk();
            }
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("BindAccountDialog") != null ||
                GameObject.FindWithTag("WebViewNotice") != null ||
                GameObject.FindWithTag("2144BindAccountDialog") != null ||
                GameObject.FindWithTag("BindPhoneNumDialog") != null ||
                GameObject.FindWithTag("PetExplorerFinishPageManager") != null ||
                RequestStatusManager.IsAnyRequestWaiting()) {
                return;
            }
            // Buttons, frames and icons are polled only in unblocked frames, so input is ignored
            // while any of the listed dialogs or a request is pending.
            this.backButton.UpdateDisplay();
            if (this.startButton != null) {
                this.startButton.UpdateDisplay();
            }
            // Both slots are always set by initForPetExplorerDetail; the null check only guards
            // Update running before it.
            for (int i = 0; i < this.petFrames.Length; i++) {
                if (this.petFrames[i] != null) {
                    this.petFrames[i].UpdateDisplay();
                }
            }
            int j = 0;
            while (j < this.buttons.Count) {
                this.buttons[j].UpdateDisplay();
                j++;
            }
            // Keeps the remaining-time text current while the expedition runs.
            if (this.explorerItem.IsNotCompleteStartedLock()) {
                CommonMenuUIData.jkq(
                    base.transform.Find("ExplorerTimeLeft"),
                    this.explorerItem.GetEndTimeInString(),
                    CommonMenuUIData.jjz,
                    true
                );
            }
            // This runs every frame in which IsCompleted holds and no blocking dialog exists. The new
            // single-button dialog carries a tag checked above, so normally only one is created
            // before input is blocked again.
            if (this.explorerItem.IsCompleted()) {
                // The completion dialog's button runs explorerItem.aqnn, the same action as the
                // not-dispatched start button.
                GameObject gameObject = (GameObject) Instantiate(
                    AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")
                );
                gameObject.GetComponent<MonoGeneralSingleButtonDialog>()
                          .Init(
                               10470, 14347, this.explorerItem.aqnn
                          );
                gameObject.transform.aops(-2f);
            }
        }

        /// <summary>
        /// Unity's Object.Destroy takes effect at the end of the frame, so the lines after it still
        /// run and callers can open the next page afterwards.
        /// </summary>
        public void Destroy() {
            this.backButton.ahqy();
            if (this.successRateIncrement != null) {
                // Stops the count-up before the page goes away.
                this.successRateIncrement.AddToEndNums();
                this.successRateIncrement = null;
            }
            Object.Destroy(base.gameObject);
            this.buttons.Clear();
            if (this.conditionPanel != null) {
                this.conditionPanel.Dispose();
            }
            if (this.petPanel != null) {
                this.petPanel.Dispose();
            }
        }

        /// <summary>
        /// Tears this page down, then opens the equipment detail page. Which of the two overloads
        /// runs depends on the delegate type of the frame that was clicked.
        /// </summary>
        private void ViewEquipment(EquipmentMetaBase equipmentMeta) {
            this.Destroy();
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null) {
                var equipment = AssetBundleManager.abl().apbh(
                    "MenusV2/Equipment/EquipmentDetailPageManager"
                );
                GameObject equipmentDetailPageManager = (GameObject) Instantiate(equipment);
                equipmentDetailPageManager.name = "EquipmentDetailPageManager";
                // The new instance is found by tag rather than from the Instantiate result, so the
                // prefab must carry that tag.
                MonoEquipmentDetailPageManager component = GameObject.FindWithTag("EquipmentDetailPageManager")
                                                                    .GetComponent<
                                                                         MonoEquipmentDetailPageManager
                                                                     >();
                component.Init(equipmentMeta, 51);
                // Passing the item and ids lets the detail page return here with the same slot
                // choice.
                component.SetPetExplorerInfo(this.explorerItem, this.petIds, true);
            }
        }

        /// <summary>
        /// Same flow as the other ViewEquipment overload, but the detail page is built from rank,
        /// level and exp instead of a meta object.
        /// </summary>
        private void ViewEquipment(int rank, int level, int exp) {
            this.Destroy();
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null) {
                GameObject equipmentDetailPageManager =
                    (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh(
                            "MenusV2/Equipment/EquipmentDetailPageManager"
                        )
                    );
                equipmentDetailPageManager.name = "EquipmentDetailPageManager";
                MonoEquipmentDetailPageManager component =
                    GameObject.FindWithTag("EquipmentDetailPageManager")
                              .GetComponent<MonoEquipmentDetailPageManager>();
                component.Init(rank, level, exp, 51);
                component.SetPetExplorerInfo(this.explorerItem, this.petIds, true);
            }
        }

        /// <summary>
        /// Tears this page down and opens the non-equipment detail page for the clicked reward
        /// item, passing the item and ids so it can come back here.
        /// </summary>
        private void ViewNonEquipment(int itemMetaId) {
            this.Destroy();
            if (GameObject.FindWithTag("NonEquipmentDetailPageManager") == null) {
                GameObject nonEquipmentDetailPageManager =
                    (GameObject) Instantiate(
                        AssetBundleManager.abl().apbh(
                            "MenusV2/General/NonEquipmentDetailPageManager"
                        )
                    );
                nonEquipmentDetailPageManager.name = "NonEquipmentDetailPageManager";
                MonoNonEquipmentDetailPageManager component =
                    GameObject.FindWithTag("NonEquipmentDetailPageManager")
                              .GetComponent<MonoNonEquipmentDetailPageManager>();
                component.Init(itemMetaId, 8);
                component.SetPetExplorerInfo(this.explorerItem, this.petIds);
            }
        }

        /// <summary>
        /// 开始派遣
        /// </summary>
        private void SendBeginMission() {
            // The begin packet carries both slot ids as they stand, so one slot may be 0, and uses
            // the selected explorer id from PetExplorerGeneralLogic.
            PetMissionBeginWritePacket packet =
                new PetMissionBeginWritePacket(
                    this.petIds[0],
                    this.petIds[1],
                    PetExplorerGeneralLogic.GetSelectedId()
                );

            bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
    }
}
