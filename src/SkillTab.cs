/*
 * Builds a tab for one skill index of an item. For pets, the constructor shows the skill type's
 * icon and name on both tab faces, and for every item it instantiates a detail frame beside the
 * tabs. Opening the tab scales that frame to one and fills its title, description, cost and
 * cooldown from the equipment, and closing scales it to zero. UpdateSelf swaps in new equipment
 * and refills the frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Tab for one skill slot of an item; it owns a detail frame that is shown while the tab is
    /// active.
    /// </summary>
    public class SkillTab : SingleTabBase {
        /// <summary>
        /// Tab size passed to SingleTabBase.
        /// </summary>
        private const int tabWidth = 160;
        private const int tabHeight = 80;
        /// <summary>
        /// cost at instance
        /// </summary>
        private const int SkillCostAtInstance = 10989;
        /// <summary>
        /// cost per second
        /// </summary>
        private const int SkillCostPerSec = 10995;

        /// <summary>
        /// Replaced by UpdateSelf; every query on it uses m_index as the skill slot.
        /// </summary>
        private EquipmentMetaBase equipment;
        /// <summary>
        /// Hidden and shown only through its scale.
        /// </summary>
        private Transform detailFrame;

        /// <summary>
        /// Maps a skill type to the suffix of the icon child, Icon0 to Icon3, with active and area
        /// skills sharing Icon1. A type missing from this map makes the constructor throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<PetSkillDataItem.PET_SKILL_TYPE, int> IconType = new Dictionary<PetSkillDataItem.PET_SKILL_TYPE, int> {
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_PASSIVE, 0},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE, 1},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE_AREA, 1},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_BUFF, 2},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_LOVE_SP, 3}
        };

        /// <summary>
        /// Maps a skill type to the localization ID of the tab name; the passive entry is 0, and
        /// the active and area types share 10986.
        /// </summary>
        private static readonly Dictionary<PetSkillDataItem.PET_SKILL_TYPE, int> IconDescID = new Dictionary<PetSkillDataItem.PET_SKILL_TYPE, int> {
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_PASSIVE, 0},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE, 10986},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE_AREA, 10986},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_BUFF, 10987},
            {PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_LOVE_SP, 10988}
        };

        public SkillTab(EquipmentMetaBase equipment, Transform tabFrame, Transform tabBackground,
                int index, TabManagerBase manager)
                : base(tabFrame, tabBackground, tabWidth, tabHeight, index, manager, 0.1f, -0.1f) {
            this.equipment = equipment;

            // Only pets get icons and names; every item gets a detail frame.
            PetMeta pet = this.equipment as PetMeta;
            if (pet != null) {
                // The pet's skill type for this slot arrives as an int and is cast to the
                // dictionaries' enum key.
                int petSkillType = pet.GetSkillType(m_index);

                // The matching icon child gets scale one on both the off and on faces.
                m_offTab.Find("Icon" + IconType[(PetSkillDataItem.PET_SKILL_TYPE)petSkillType]).localScale = Vector3.one * 1;
                m_onTab.Find("Icon" + IconType[(PetSkillDataItem.PET_SKILL_TYPE)petSkillType]).localScale = Vector3.one * 1;

                // The name uses the highlight colour on the off face and the red highlight on the
                // on face.
                CommonMenuUIData.TextSetting(m_offTab.Find("Name"), IconDescID[(PetSkillDataItem.PET_SKILL_TYPE)petSkillType],
                    CommonMenuUIData.highlightColor, true);
                CommonMenuUIData.TextSetting(m_onTab.Find("Name"), IconDescID[(PetSkillDataItem.PET_SKILL_TYPE)petSkillType],
                    CommonMenuUIData.highlightRedColor, true);
            }

            // Every item gets this frame, parented under the tab's grandparent at local position
            // (0, 13, 0) rather than inside either tab face.
            detailFrame = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/SkillTab")) as GameObject).transform;
            detailFrame.parent = m_offTab.parent.parent;
            detailFrame.localPosition = new Vector3(0f, 13f, 0f);
        }

        /// <summary>
        /// Shows the detail frame, then fills it in order: title from the prop name, description,
        /// then the cost and cooldown lines.
        /// </summary>
        protected override void OnOpenFunc() {
            if (detailFrame != null) {
                detailFrame.localScale = Vector3.one;
            }

            bool isActivated = IsSkillActivated();
            string name = equipment.GetPropName(m_index);
            CommonMenuUIData.TextSetting(detailFrame.Find("TitleText"), name, CommonMenuUIData.highlightRedColor, true);

            string desp;
            // A positive show level gives the dynamic description plus the level display;
            // otherwise the static description shows in grey until the skill is activated.
            if (equipment.GetPropShowLevel(m_index) > 0) {
                desp = equipment.GetDynamicDesc(m_index, equipment.GetPropShowLevel(m_index),
                        CommonMenuUIData.highlightColor, CommonMenuUIData.numberColor);
                CommonMenuUIData.TextWithColorSetting(detailFrame.Find("DespText"), desp);
                MonoEquipmentDetailPageManager.SetupSkillFramePropLevels(detailFrame,
                        equipment.GetPropShowLevel(m_index), equipment.GetPropWhetherScaleLevel(m_index));
            } else {
                desp = equipment.GetPropDesc(m_index);
                CommonMenuUIData.TextSetting(detailFrame.Find("DespText"), desp,
                        isActivated ? CommonMenuUIData.highlightColor : CommonMenuUIData.grayColor, true);
            }

            PetMeta petMeta = equipment as PetMeta;
            // Non-pet items show no cost or cooldown.
            if (petMeta == null) {
                CommonMenuUIData.TextSetting(detailFrame.Find("CostText"), string.Empty, CommonMenuUIData.highlightColor, true);
                CommonMenuUIData.TextSetting(detailFrame.Find("CDText"), string.Empty, CommonMenuUIData.highlightColor, true);
            } else {
                if (!isActivated) {
                    // An inactive pet skill shows label 10995 followed by its activation cost in
                    // red, with an empty cooldown line.
                    CommonMenuUIData.TextSetting(detailFrame.Find("CostText"), LocalizationGeneralLogicData.Mark_CN(10995) + petMeta.GetPropActiveCost(m_index), CommonMenuUIData.highlightRedColor, true);
                    CommonMenuUIData.TextSetting(detailFrame.Find("CDText"), string.Empty, CommonMenuUIData.highlightColor, true);
                } else {
                    int petSkillType = petMeta.GetSkillType(m_index);
                    // Activated active and area skills show label 10989 and the skill coin
                    // formatted with no decimals; the cooldown line is dynamic when a show level
                    // exists and static otherwise.
                    if (petSkillType == (int)PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE || petSkillType == (int)PetSkillDataItem.PET_SKILL_TYPE.PET_SKILL_TYPE_ACTIVE_AREA) {
                        CommonMenuUIData.TextSetting(detailFrame.Find("CostText"), LocalizationGeneralLogicData.Mark_CN(10989) + petMeta.GetSkillCoin(m_index).ToString("f0"), CommonMenuUIData.highlightColor, true);
                        if (petMeta.GetPropShowLevel(m_index) > 0) {
                            CommonMenuUIData.TextWithColorSetting(detailFrame.Find("CDText"), petMeta.GetDynamicActiveCost(m_index, petMeta.GetPropShowLevel(m_index), CommonMenuUIData.highlightColor, CommonMenuUIData.numberColor));
                        } else {
                            CommonMenuUIData.TextSetting(detailFrame.Find("CDText"), petMeta.GetPropCoolDownDesc(m_index), CommonMenuUIData.highlightColor, true);
                        }
                    } else {
                        // Other activated skill types clear both lines.
                        CommonMenuUIData.TextSetting(detailFrame.Find("CostText"), string.Empty, CommonMenuUIData.highlightColor, true);
                        CommonMenuUIData.TextSetting(detailFrame.Find("CDText"), string.Empty, CommonMenuUIData.highlightColor, true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the frame by scaling it to zero.
        /// </summary>
        protected override void OnCloseFunc() {
            if (detailFrame != null) {
                detailFrame.localScale = Vector3.zero;
            }
        }

        protected override void OnSwitchFunc() { }

        public bool IsSkillActivated() {
            return equipment.CheckSkillActive(m_index);
        }

        public Transform GetDetailFrame() {
            return detailFrame;
        }

        /// <summary>
        /// Refreshes the tab after the equipment changes; because it calls OnOpenFunc, the detail
        /// frame is also scaled to one.
        /// </summary>
        public void UpdateSelf(EquipmentMetaBase component) {
            equipment = component;
            OnOpenFunc();
        }
    }
}
