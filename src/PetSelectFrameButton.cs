/*
 * Builds one selectable pet row for the pet explorer's selection list. The constructor loads the
 * pet's data and equipment meta, then fills the name, level, attack-type icons and recommended add
 * ratio. It also creates the select button and the weapon icon button, and derives the scroller
 * name from the pet's add ratio. Update has to be called every frame to drive the base button, the
 * select button, each attack-type icon and the weapon icon button. Selecting hands the pet id to
 * the MonoPetSelectBoxPageManager; tapping the weapon icon opens an equipment detail page handed
 * to that manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class PetSelectFrameButton : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        #region Fields
        private int m_PetId;
        private GameObject m_PageButtonGO;
        /// <summary>
        /// Distance limits passed to base.Init together with the BG transform.
        /// </summary>
        private const int MAX_Y_DISTANCE = 861;
        private const int MAX_X_DISTANCE = 112;
        /// <summary>
        /// Returned by GetFrameWidth and reported to the scroller as the item height.
        /// </summary>
        private const int BUTTON_RECT_LENGTH = 150;
        private const float CENTER_OFFSET_Y = -6f;

        private PetDataItem m_PetData;
        private string m_InfoBarText;
        /// <summary>
        /// Holds 999 minus the add ratio in whole percent, as text, and serves as the row's
        /// scroller name. It stays "0" until UpdateAddRatioText runs at the end of the constructor.
        /// </summary>
        private string m_AddtionRatio = "0";

        private GeneralShortFunctionButton m_FuncButton;
        private PetExplorerItem m_PetExplorerItem;
        /// <summary>
        /// Last value given to SetState; it starts false, so a first SetState(false) changes
        /// nothing.
        /// </summary>
        private bool m_Selected;
        /// <summary>
        /// Attack-type icon buttons, updated every frame by Update.
        /// </summary>
        private List<SimpleRectButtonBase> mPetCharacterList;
        /// <summary>
        /// Weapon icon button; it stays null when the pet shows no weapon icon, which Update
        /// checks.
        /// </summary>
        private GeneralFunctionButtonBase petIconButton;

        private const int TEXTID_ADDRATIO = 14308;
        private const int TEXTID_SELECT = 10045;
        private const int TEXT_ITEM_SELECT = 10035;
        private const int TEXTID_NOWSELECT = 14304;
        private const int TEXTID_FULL = 14303;

        #endregion

        #region Constructors
        public PetSelectFrameButton(int petId, PetExplorerItem petexploreritem)
        {
            m_PetId = petId;
            m_PetData = PetGeneralLogic.GetPetDataItem(petId);
            m_PetExplorerItem = petexploreritem;
            m_PageButtonGO = GameObject.Instantiate((AssetBundleManager.GetInstance().LoadAssetWith("MenusV2/PetExplorer/PetSelectFrameButton") as GameObject)) as GameObject;
            // The BG child, not the root, is given to the base button as both transforms.
            base.Init(m_PageButtonGO.transform.Find("BG"), m_PageButtonGO.transform.Find("BG"), MAX_Y_DISTANCE, MAX_X_DISTANCE);
            // The row starts with an empty info bar, which SetInfoBar hides.
            SetInfoBar(string.Empty);
            mPetCharacterList = new List<SimpleRectButtonBase>();
            m_PageButtonGO.transform.Find("BG").renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");

            #region Init Static Text

            //Add ratio text "追加比率"
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("AddRatioText"), TEXTID_ADDRATIO, CommonMenuUIData.FontColorWhite, true);

            //Button text "装备"
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("SelectButton/ButtonText"), TEXTID_SELECT, CommonMenuUIData.FontColorOrange, true);

            #endregion

            #region Init Texts From Confighouse

            // Name and level come from the equipment meta mapped from the pet id, not from the pet
            // data.
            EquipmentMetaBase equipmentBase = EquipmentGeneralLogic.GetEquipmentMetaFromConfigHouse(PetMeta.GetEquipmentMetaId(petId));
            //Name text
            CommonMenuUIData.SetFontText(
                m_PageButtonGO.transform.Find("NameText"), LocalizationGeneralLogicData.GetLocalizedTextContent(equipmentBase.GetEquipNameId()), CommonMenuUIData.FontColorWhiteBold, true, new object[0]);

            //Level Text
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("LevelText"), "LV." + equipmentBase.GetLevel(), CommonMenuUIData.FontColorWhite, true, new object[0]);

            //Level text will be set right with Name text, for example: LV.1    神之剑
            m_PageButtonGO.transform.Find("LevelText").SetTextRightX(m_PageButtonGO.transform.Find("NameText").GetComponent<TextMesh>().renderer.bounds.max.x + 10f);

            #endregion

            #region Init PetCharacterIcons

            // Ids the explorer already has selected, in a set for the per-icon check below.
            HashSet<int> petId_hash = new HashSet<int>(petexploreritem.GetSelectId());
            int[] attackType = m_PetData.GetAttackType();
            // One icon per attack type, in slots PetCharacterIcon_1 upward; a slot missing from
            // the prefab is skipped.
            for (int i = 0; i < attackType.Length; i++)
            {
                string petCharacterIconName = "PetCharacterIcon_" + (i + 1).ToString();
                Transform checkExistPetCharacterIcon = m_PageButtonGO.transform.Find(petCharacterIconName);
                if (checkExistPetCharacterIcon != null)
                {
                    // The third argument is true for the first half of the icons. With 4 types,
                    // (4-1)/2 = 1.5 marks i = 0 and 1; with 3 types, 1.0 marks only i = 0; with 1
                    // type, none.
                    PetCharacterIcon iconButton = new PetCharacterIcon(checkExistPetCharacterIcon, attackType[i], i < (attackType.Length - 1) / 2f);
                    mPetCharacterList.Add(iconButton);
                    // An attack type the explorer has selected shows this icon's own SelectedMark.
                    if (petId_hash.Contains(attackType[i]))
                    {
                        checkExistPetCharacterIcon.Find("SelectedMark").localScale = Vector3.one;
                    }
                }
            }
            // Slots past the attack-type count, up to the fourth, are shrunk away, which expects
            // the prefab to have all four slots. With 2 types, slots 3 and 4 are hidden.
            for (int i = attackType.Length; i < 4; i++)
            {
                m_PageButtonGO.transform.Find("PetCharacterIcon_" + (i + 1).ToString()).localScale = Vector3.zero;
            }
            #endregion

            #region Init Static Texts

            //Add ratio text "追加比率"
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("AddRatioText"), TEXTID_ADDRATIO, CommonMenuUIData.FontColorWhite, true);

            //Button text "装备"
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("SelectButton/ButtonText"), TEXTID_SELECT, CommonMenuUIData.FontColorOrange, true);
            
            #endregion

            #region Init Dynamic Texts
            // Shows the recommended ratio, which is separate from the GetAddRatio value that
            // UpdateAddRatioText uses for the scroller name.
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("AddRatioNumText"), PetExplorerGeneralLogic.GetRecommendAddRatio(petexploreritem, petId), CommonMenuUIData.FontColorWhiteBold, true);

            #endregion

            #region Init Functional Buttons
                // The select button calls OnClickSelectButton.
                m_FuncButton = new GeneralShortFunctionButton(m_PageButtonGO.transform.Find("SelectButton"), OnClickSelectButton);
            #endregion

            // Runs after m_PetExplorerItem and m_PetId are stored, since it reads both.
            UpdateAddRatioText();
            InitFrameIcon();
        }
        #endregion

        #region PageFunctions
        public void Destroy()
        {
        }

        /// <summary>
        /// Turns the add ratio into the row name. Ratio 0.25 gives 999 - 25 = 974, and 0.257
        /// truncates to 25 and also gives 974, so higher ratios give smaller numbers.
        /// </summary>
        private void UpdateAddRatioText()
        {
            float additionRatio = PetExplorerGeneralLogic.GetAddRatio(m_PetExplorerItem, m_PetId);
            int sort_addRatio = 999 - (int)(additionRatio * 100f);

            m_AddtionRatio = sort_addRatio.ToString();
        }

        /// <summary>
        /// Shows the pet's weapon icon and makes it a button, or hides the Icon when there is no
        /// weapon or no meta for it.
        /// </summary>
        private void InitFrameIcon()
        {
            int iconId = -1;
            // 0 means no weapon; iconId then stays -1 and the Icon is hidden.
            int equipmentMetaId = m_PetData.GetWeapon();
            if (equipmentMetaId != 0)
            {
                EquipmentMetaBase equipmentMeta = EquipmentGeneralLogic.GetEquipmentMetaFromConfigHouse(PetMeta.GetEquipmentMetaId(equipmentMetaId));
                if (equipmentMeta != null)
                    iconId = equipmentMeta.GetIconId();
            }

            Transform frameIconTransform = m_PageButtonGO.transform.Find("Icon");

            if (iconId >= 0)
            {
                // Equipment icons are paged in sheets of 441. Id 441 gives 440/441 = 0, the
                // unsuffixed sheet, with local id 441; id 442 gives sheet 1, AllEquipmentIcons1,
                // with local id 1. Unlike the friend portraits, sheet 0 is loaded and cached too.
                int matIndex = (iconId - 1) / 441;
                if (matIndex >= 0)
                {
                    // The cache is EquipmentFrame's static one, so sheets are shared with that
                    // class and loaded only on their first request.
                    if (!EquipmentFrame.EQUIP_ICON_MATERIALS.ContainsKey(matIndex))
                        EquipmentFrame.EQUIP_ICON_MATERIALS.Add(matIndex, AssetBundleManager.GetInstance().LoadAssetWith(@"MenusV2/Equipment/AllEquipmentIcons/AllEquipmentIcons" + (matIndex > 0 ? matIndex.ToString() : string.Empty)) as Material);
                    frameIconTransform.renderer.material = EquipmentFrame.EQUIP_ICON_MATERIALS[matIndex];
                    iconId = iconId - matIndex * 441;
                }

                // Read after the swap so the UV fits the sheet now on the Icon.
                Material material = frameIconTransform.renderer.material;
                int textureWidth = material.mainTexture.width;
                int textureHeight = material.mainTexture.height;

                frameIconTransform.GetComponent<MeshFilter>().mesh.uv = EquipmentGeneralLogicData.GetMeshUV(iconId, textureWidth, textureHeight);

                // The Icon becomes its own button calling OnClickEquipButton, and Update drives it
                // from then on.
                petIconButton = new GeneralFunctionButtonBase(frameIconTransform, OnClickEquipButton, 88, 88);
                petIconButton.ShowButton();
            }
            else
            {
                frameIconTransform.localScale = Vector3.zero;
            }

            // The row-level SelectedMark starts hidden; SetSelected shows it.
            m_PageButtonGO.transform.Find("SelectedMark").localScale = Vector3.zero;
        }

        public void OnClickSelectButton()
        {

            // Without a PetSelectBoxPageManager in the scene the click does nothing.
            if (GameObject.FindWithTag("PetSelectBoxPageManager"))
            {
                MonoPetSelectBoxPageManager petSelectBoxPageManager = GameObject.FindWithTag("PetSelectBoxPageManager").GetComponent<MonoPetSelectBoxPageManager>();
                petSelectBoxPageManager.SetPetAndDestroy(m_PetId);
            }
        }

        #endregion

        #region BaseFrameEvents
        /// <summary>
        /// Taps on the row itself do nothing; the select and icon buttons handle their own.
        /// </summary>
        public override void OnTap()
        {
        }
        public override void OnPress()
        {
            // Plays UI sound 0 on press whenever an object tagged MainMenuTab exists.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                MonoMainMenuTab mono = GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>();
                mono.GetUIAudioManager().PlayUIAudio(0);
            }
        }
        public override void Update()
        {
            base.Update();
            // The child buttons are updated here, after the base button.
            m_FuncButton.Update();
            for (int i = 0; i < mPetCharacterList.Count; i++)
            {
                mPetCharacterList[i].Update();
            }
            if (petIconButton != null)
            {
                petIconButton.Update();
            }
        }

        public void DestroyFrame()
        {
            // Destroys the prefab root and empties the attack-type list, so Update no longer
            // reaches those icons.
            GameObject.Destroy(m_PageButtonGO);
            mPetCharacterList.Clear();
        }

        public int GetPetId()
        {
            return m_PetId;
        }

        /// <summary>
        /// Stores the text and shows InfoBar only when the text is non-empty (scale 1, else 0); a
        /// prefab without InfoBar skips this.
        /// </summary>
        private void SetInfoBar(string text)
        {
            m_InfoBarText = text;
            if (m_PageButtonGO.transform.Find("InfoBar"))
            {
                m_PageButtonGO.transform.Find("InfoBar").localScale = Vector3.one * (string.IsNullOrEmpty(m_InfoBarText) ? 0 : 1);
                CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("InfoBar/Text"), m_InfoBarText, CommonMenuUIData.FontColorPureWhite, true);
            }
        }

        public void SetLevelFull()
        {
            // Shows the full notice and hides the select button without changing m_Selected. A
            // later SetState(false) while m_Selected is false therefore leaves both as they are.
            SetInfoBar(LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_FULL));
            m_FuncButton.HideButton();
        }

        /// <summary>
        /// Acts only on a change. True after false shows the now-selected notice and hides the
        /// button; false after true clears the bar and shows the button again. Repeating the same
        /// value does nothing.
        /// </summary>
        public void SetState(bool selected)
        {
            if (selected)
            {
                if (!m_Selected)    //from not select to select
                {
                    SetInfoBar(LocalizationGeneralLogicData.GetLocalizedTextContent(TEXTID_NOWSELECT));
                    m_FuncButton.HideButton();
                }
            }
            else
            {
                if (m_Selected)     //from select to not select
                {
                    SetInfoBar(string.Empty);
                    m_FuncButton.ShowButton();
                }
            }
            m_Selected = selected;
        }

        public void SetSelected()
        {
            // Shows the row-level mark that InitFrameIcon hid.
            m_PageButtonGO.transform.Find("SelectedMark").localScale = Vector3.one;
        }

        public void SetItemSelect()
        {
            // Replaces the select button's label with TEXT_ITEM_SELECT, keeping the orange colour.
            CommonMenuUIData.SetFontText(m_PageButtonGO.transform.Find("SelectButton/ButtonText"), TEXT_ITEM_SELECT, CommonMenuUIData.FontColorOrange, true);
        }

        #endregion

        public virtual Transform GetTransform()
        {
            return m_PageButtonGO.transform;
        }

        public virtual int GetFrameWidth()
        {
            return BUTTON_RECT_LENGTH;
        }

        protected override void UnshowInnerRect()
        {
        }

        protected override void ShowInnerRect()
        {
        }

        /// <summary>
        /// The scroller name is the inverted add ratio from UpdateAddRatioText, not the pet id, so
        /// two pets with the same ratio get the same name.
        /// </summary>
        public virtual string GetInitializeID()
        {
            return m_AddtionRatio;
        }

        #region Events
        /// <summary>
        /// Opens the detail page only when none is open. The new instance must carry the
        /// EquipmentDetailPageManager tag, since it is looked up by tag right after. It is set up
        /// with the equipment meta of the pet itself and then passed to the pet select box manager,
        /// which has to exist.
        /// </summary>
        private void OnClickEquipButton()
        {
            EquipmentMetaBase equipmentBase = EquipmentGeneralLogic.GetEquipmentMetaFromConfigHouse(PetMeta.GetEquipmentMetaId(m_PetId));
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAssetWith(@"MenusV2/Equipment/EquipmentDetailPageManager"))).name = @"EquipmentDetailPageManager";
                MonoEquipmentDetailPageManager equipmentDetailPageManager = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
                equipmentDetailPageManager.Init(equipmentBase, 56);
                GameObject.FindWithTag("PetSelectBoxPageManager").GetComponent<MonoPetSelectBoxPageManager>().SetPetExplorerInfo(equipmentDetailPageManager);
            }
        }
        #endregion

        // The row's calls under the names the pet select box uses.
        public int GetPetMID() { return GetPetId(); }
        /// <summary>
        /// SetSelect and SetDisplay both only show the row-level selected mark, while SetSelectView
        /// goes through SetState(true).
        /// </summary>
        public void SetSelect() { SetSelected(); }
        public void SetDisplay() { SetSelected(); }
        public void SetSelectView() { SetState(true); }
        public void Detach() { DestroyFrame(); }

        /// <summary>
        /// An expired pet cannot be sent: its select button goes.
        /// </summary>
        public void SetExpired()
        {
            m_FuncButton.HideButton();
        }

        /// <summary>
        /// Enables or disables the select button; SetState and SetLevelFull show or hide it
        /// separately.
        /// </summary>
        public void SetButtonEnable(bool enable)
        {
            if (enable)
            {
                m_FuncButton.Enable();
            }
            else
            {
                m_FuncButton.Disable();
            }
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetInitializeID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetFrameWidth(); }
    }
}
