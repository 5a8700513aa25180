/*
 * Builds and refreshes one row of the pet explorer list: the explorer's name, rate, points and
 * reward icons, plus a state that is not started, running with a progress bar, or finished and
 * flashing. The row owns a copy of its prefab, joins a vertical scroller through
 * IVerticalScrollerFrame, and redraws everything from its PetExplorerItem on each Update call.
 * Tapping it opens the explorer detail page, warns that no pet is owned, or collects the rewards
 * once progress reaches 1. DestroySelf removes the prefab copy and stops the flasher.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetExplorerFrameButton : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int PET_EXPLORER_FRAME_WIDTH = 861;
        private const int PET_EXPLORER_FRAME_HEIGHT = 112;

        private const int PROGRESS_BAR_HEIGHT = 150;

        private const float INNER_LEFT_FIX = -6f;

        private const int FINISHED_TEXT_MES = 14266;
        private const int CAN_FINISH_DRIVE_TEXT_MES = 14267;
        private const int FINISH_DRIVE_DOWN_TEXT_MES = 14346;

        private const float AWARDTEXT_BASE_SCALE = 1.5f;
        private const float FLASH_STEP = 0.1f;
        private const float TIMELEFT_BASE_SCALE = 1.5f;
        private const float TIME_BASE_SCALE = 1.5f;

        /// <summary>
        /// Pale yellow scaled to 70 percent, used as the flash color of the row background.
        /// </summary>
        private static readonly Color FLASH_START_COLOR = new Color(1f, 0.941f, 0.427f) * 0.7f;

        /// <summary>
        /// Progress bar geometry is read once from the prefab, so each redraw scales from these
        /// originals rather than from the last drawn values.
        /// </summary>
        private float INNER_MIDDLE_ORI_X;
        private float INNER_RIGHT_ORI_X;
        private float INNER_LEFT_ORI_X;

        private PetExplorerItem _petExplorerItem;
        private GameObject _thisObject;

        private Flasher _globalFlasher;

        /// <summary>
        /// Child names of the reward icon slots, taken in award order.
        /// </summary>
        private static readonly string[] awardEquipmentIconString = { "Icon1", "Icon2" };

        public PetExplorerFrameButton(PetExplorerItem petExplorerItem)
        {
            _petExplorerItem = petExplorerItem;
            _thisObject = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerFrameButton") as GameObject) as GameObject;
            // The background child is both the touch area and the shown rect, sized 861 by 112.
            CommonInit(_thisObject.transform.Find("BG"), _thisObject.transform.Find("BG"), PET_EXPLORER_FRAME_WIDTH, PET_EXPLORER_FRAME_HEIGHT);
            _thisObject.transform.Find("BG").renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("TitleText"), _petExplorerItem.GetExplorerNameText(), CommonMenuUIData.COLOR_BASE, true);

            INNER_MIDDLE_ORI_X = _thisObject.transform.Find("ProgressBar/InnerMiddle").localScale.x;
            INNER_RIGHT_ORI_X = _thisObject.transform.Find("ProgressBar/InnerRight").localPosition.x;
            INNER_LEFT_ORI_X = _thisObject.transform.Find("ProgressBar/InnerLeft").localPosition.x + INNER_LEFT_FIX;

            _globalFlasher = new Flasher(_thisObject.transform.Find("BG").renderer, FLASH_START_COLOR, AWARDTEXT_BASE_SCALE, 0.1f, TIME_BASE_SCALE, 1, null, TIMELEFT_BASE_SCALE, true);

            // Both icons pick their sprite by using the item's sub type as a 0-based index into
            // their own sprite container.
            _thisObject.transform.Find("PetExplorerTypeIcon/Icon").GetComponent<SpriteRenderer>().sprite = _thisObject.transform.Find("PetExplorerTypeIcon").GetComponent<MonoSpriteContainer>().sprites[_petExplorerItem.GetItemSubType()];
            _thisObject.transform.Find("Icon").GetComponent<SpriteRenderer>().sprite = _thisObject.transform.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[_petExplorerItem.GetItemSubType()];
            UpdateItemData();
        }

        /// <summary>
        /// Called every frame from Update: the coin icons, both award texts and the time left text
        /// are hidden first, then the branch for the current state shows what it needs.
        /// </summary>
        public void UpdateItemData()
        {
            _thisObject.transform.Find("SoftCoinIcon").localScale = Vector3.zero;
            _thisObject.transform.Find("ExpCoinIcon").localScale = Vector3.zero;
            _thisObject.transform.Find("StaminaCoinIcon").localScale = Vector3.zero;
            _thisObject.transform.Find("HardCoinIcon").localScale = Vector3.zero;
            _thisObject.transform.Find("AwardText_1").localScale = Vector3.zero;
            _thisObject.transform.Find("AwardText_2").localScale = Vector3.zero;
            _thisObject.transform.Find("TimeLeftText").localScale = Vector3.zero;
            string simpleHeadTag = string.Format("<color=#{0}>", CommonMenuUIData.GetSingleColorString(CommonMenuUIData.COLOR_WHITE));
            string simpleTailTag = "</color>";
            CommonMenuUIData.SetSimpleTextMesh(_thisObject.transform.Find("RateText"), simpleHeadTag + _petExplorerItem.GetExplorerRate() + simpleTailTag);
            CommonMenuUIData.SetSimpleTextMesh(_thisObject.transform.Find("PointText"), simpleHeadTag + _petExplorerItem.GetExplorerPoint() + simpleTailTag);
            // Points are hidden for monster icon type 0.
            if (_petExplorerItem.GetMonsterIconType() == 0)
            {
                _thisObject.transform.Find("PointText").localScale = Vector3.zero;
            }
            _thisObject.transform.Find("TimeLeftText").localScale = Vector3.zero;
            // Not started: the progress bar is hidden, the message with ID 14266 is shown,
            // flashing stops, and the cost string, when there is one, is placed starting at the
            // title's right edge.
            if (!_petExplorerItem.IsAlreadyStarted())
            {
                _thisObject.transform.Find("ProgressBar").localScale = Vector3.zero;
                _thisObject.transform.Find("FinishedText").localScale = Vector3.one * 6.5f;
                CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("FinishedText"), 14266, CommonMenuUIData.COLOR_BASE, true, new object[0]);
                if (_globalFlasher != null)
                {
                    _globalFlasher.StopFlash();
                }
                string explorerCostString = _petExplorerItem.GetExplorerCostString();
                if (!string.IsNullOrEmpty(explorerCostString))
                {
                    _thisObject.transform.Find("TimeLeftText").localScale = Vector3.one * 6.5f;
                    TransformExtension.SetLocalPosX(_thisObject.transform.Find("TimeLeftText"), _thisObject.transform.Find("TitleText").GetComponent<TextMesh>().renderer.bounds.max.x);
                    CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("TimeLeftText"), explorerCostString, CommonMenuUIData.COLOR_NORMAL, true);
                }
                else
                {
                    _thisObject.transform.Find("TimeLeftText").localScale = Vector3.zero;
                }
                CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("TimeText"), _petExplorerItem.GetExplorerTimeText(), CommonMenuUIData.COLOR_WHITE, true);
            }
            else if (_petExplorerItem.GetProgressCalPercent() < 1f)
            {
                // Running: the right cap moves from the left origin toward its original x by the
                // progress fraction, and the middle is scaled by it; e.g. left 0, right 200 and
                // progress 0.25 put the cap at 50 and the middle at a quarter of its original
                // scale.
                _thisObject.transform.Find("ProgressBar").localScale = Vector3.one;
                TransformExtension.SetLocalPosX(_thisObject.transform.Find("ProgressBar/InnerRight"), INNER_LEFT_ORI_X + (INNER_RIGHT_ORI_X - INNER_LEFT_ORI_X) * _petExplorerItem.GetProgressCalPercent());
                TransformExtension.SetSidePropScaleX(_thisObject.transform.Find("ProgressBar/InnerMiddle"), INNER_MIDDLE_ORI_X * _petExplorerItem.GetProgressCalPercent());
                _thisObject.transform.Find("FinishedText").localScale = Vector3.zero;
                if (_globalFlasher != null)
                {
                    _globalFlasher.StopFlash();
                }
                CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("TimeText"), LocalizationGeneralLogicData.GetTextMapContentByID(FINISH_DRIVE_DOWN_TEXT_MES) + _petExplorerItem.GetTimeDiffText(), CommonMenuUIData.COLOR_NORMAL, true);
            }
            else
            {
                // Finished: the finish message shows, and StartFlash is called with 999 only when
                // the row is not already flashing, so the per-frame redraw does not restart it.
                _thisObject.transform.Find("ProgressBar").localScale = Vector3.zero;
                _thisObject.transform.Find("FinishedText").localScale = Vector3.one * 6.5f;
                CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("FinishedText"), CAN_FINISH_DRIVE_TEXT_MES, CommonMenuUIData.COLOR_BASE, true, new object[0]);
                if (_globalFlasher != null)
                {
                    if (!_globalFlasher.IsFlashing())
                    {
                        _globalFlasher.StartFlash(999);
                    }
                }
                CommonMenuUIData.SetAutoResizedTextMesh(_thisObject.transform.Find("TimeText"), LocalizationGeneralLogicData.GetTextMapContentByID(FINISH_DRIVE_DOWN_TEXT_MES) + _petExplorerItem.GetTimeDiffText(), CommonMenuUIData.COLOR_NORMAL, true);
            }
            // Reward icons are redrawn in every state.
            UpdateExplorerAwardSetting();
        }

        private void UpdateExplorerAwardSetting()
        {
            int[] explorerAward = _petExplorerItem.GetExplorerAward();
            // Runs for GetAwardKindNum entries and pairs each award MID with the slot name at the
            // same index.
            for (int i = 0; i < _petExplorerItem.GetAwardKindNum(); ++i)
            {
                SetSpriteEquipmentAwardIcon(explorerAward[i], awardEquipmentIconString[i]);
            }
        }

        private void SetSpriteEquipmentAwardIcon(int equipmentMID, string itemLocationPath)
        {
            // -1 marks no icon: an MID of 0, or one with no meta, hides the slot.
            int iconID = -1;
            if (equipmentMID != 0)
            {
                EquipmentMetaBase metaByMID = EquipmentGeneralLogic.GetMetaByMID(equipmentMID);
                if (metaByMID != null)
                {
                    iconID = metaByMID.GetIconID();
                }
            }
            if (iconID >= 0)
            {
                _thisObject.transform.Find(itemLocationPath).localScale = Vector3.one * 0.79f;
                // Icons are split across sheets of 441; e.g. icon ID 442 falls on sheet 1 and
                // becomes 1 there, while 441 stays on sheet 0 as 441.
                int sheetIndex = (iconID - 1) / 441;
                if (sheetIndex >= 0)
                {
                    // Sheet materials are loaded once and cached in the shared dictionary on
                    // EquipmentFrame; sheet 0 loads the path with no number appended.
                    if (!EquipmentFrame.iconMaterials.ContainsKey(sheetIndex))
                    {
                        EquipmentFrame.iconMaterials.Add(sheetIndex, AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/AllEquipmentIcons/AllEquipmentIcons" + (sheetIndex <= 0 ? string.Empty : sheetIndex.ToString())) as Material);
                    }
                    _thisObject.transform.Find(itemLocationPath).renderer.material = EquipmentFrame.iconMaterials[sheetIndex];
                    iconID -= sheetIndex * 441;
                }
                // The UV comes from the icon ID within its sheet and the size of that sheet's
                // texture.
                int textureWidth = _thisObject.transform.Find(itemLocationPath).renderer.material.mainTexture.width;
                int textureHeight = _thisObject.transform.Find(itemLocationPath).renderer.material.mainTexture.height;
                _thisObject.transform.Find(itemLocationPath).GetComponent<MeshFilter>().mesh.uv = EquipmentGeneralLogicData.GetIconUV(iconID, textureWidth, textureHeight);
            }
            else
            {
                _thisObject.transform.Find(itemLocationPath).localScale = Vector3.zero;
            }
        }

        public void OnStartExplore()
        {
            // Records this explorer as current before opening its detail page; null is passed for
            // the pet slots.
            PetExplorerGeneralLogic.SetCurrentExplorerID(_petExplorerItem.GetExploreID());
            if (GameObject.FindWithTag("TaskAchiBoxPageMenuBar"))
            {
                GameObject.FindWithTag("TaskAchiBoxPageMenuBar").GetComponent<MonoTaskAchiBoxPageMenuBar>().Destroy();
            }
            if (GameObject.Find("PetExplorerDetailPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerDetailPageManager")).name = "PetExplorerDetailPageManager";
                GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(_petExplorerItem, null);
            }
        }

        public override void OnTap()
        {
            if (!_petExplorerItem.IsAlreadyStarted())
            {
                // Starting needs at least one equipment of type 8; with none, a single-button
                // dialog is shown, unless one is already open.
                if (EquipmentGeneralLogic.GetEquipmentMetaListByEquipTypes(new int[] { 8 }).Count <= 0)
                {
                    if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                    {
                        Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
                        GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10996, null);
                    }
                }
                else
                {
                    OnStartExplore();
                }
            }
            else
            {
                // Below full progress the tap reopens the detail page; at 1 or above it collects
                // the rewards.
                if (_petExplorerItem.GetProgressCalPercent() < 1f)
                {
                    OnStartExplore();
                }
                else
                {
                    _petExplorerItem.RecieveAwards();
                }
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayCommonIconSelectAudio(0);
            }
        }

        public override void Update()
        {
            base.Update();
            if (_globalFlasher != null)
            {
                _globalFlasher.Update();
            }
            // The row redraws from its item every frame, which is what lets the progress bar and
            // time text advance.
            UpdateItemData();
        }

        public void DestroySelf()
        {
            // Stops the flasher after the prefab copy is queued for destruction; Unity destroys
            // the copy at frame end.
            Object.Destroy(_thisObject);
            if (_globalFlasher != null)
            {
                _globalFlasher.StopFlash();
                _globalFlasher = null;
            }
        }

        public virtual Transform GetTransform()
        {
            return _thisObject.transform;
        }

        /// <summary>
        /// Slot height reported to the scroller is 150, more than the 112 used for the touch rect.
        /// </summary>
        public virtual int GetFrameHeight()
        {
            return PROGRESS_BAR_HEIGHT;
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public virtual string GetOrderString()
        {
            // The order key is 99 minus the sub type, as text; sub type 3 gives "96".
            return string.Concat(99 - _petExplorerItem.GetItemSubType());
        }

        public int GetExploreID()
        {
            return _petExplorerItem.GetExploreID();
        }

        /// <summary>
        /// Type 6 items open the emblem dialog; other items close the menu bar and open the
        /// equipment detail page when none is found by name.
        /// </summary>
        public void OnChildStartTouch(EquipmentMetaBase itemMeta)
        {
            if (itemMeta.GetEquipType() == 6)
            {
                if (GameObject.FindWithTag("ViewEmblemDetailDialog") == null)
                {
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Emblem/ViewEmblemDetailDialog")).name = "ViewEmblemDetailDialog";
                    GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>().Init(itemMeta.GetEquipmentID(), 4);
                }
            }
            else
            {
                if (GameObject.FindWithTag("TaskAchiBoxPageMenuBar"))
                {
                    GameObject.FindWithTag("TaskAchiBoxPageMenuBar").GetComponent<MonoTaskAchiBoxPageMenuBar>().Destroy();
                }
                if (GameObject.Find("EquipmentDetailPageManager") == null)
                {
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                    // For type 9, the page is given the item's required level as its chip count,
                    // and the meta is raised to its max level before the detail init.
                    if (itemMeta.GetEquipType() == 9)
                    {
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetDisplayPetChipNum(itemMeta.GetRequireLevel());
                        itemMeta.SetLevel(itemMeta.GetMaxLevel());
                    }
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().InitForFriendItemDetail(itemMeta, null, 20);
                }
            }
        }

        // The row's calls under the names the explorer box uses.
        public int GetPetExplorerItemID() { return GetExploreID(); }
        public void Refresh() { UpdateItemData(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetOrderString(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetFrameHeight(); }
    }
}
