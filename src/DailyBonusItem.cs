/*
 * Builds one tile of a daily bonus grid from an instantiated prefab. The constructor fills a day
 * title and a reward description from localized templates and sets the scale of the icon for the
 * reward type, calling SetEquipmentIcon for equipment rewards. Tapping toggles a BonusInfo popup
 * that shows those two strings, destroying any popup already found by that tag. Pressing calls
 * aicb(0) on the main menu tab's audio manager when that tab exists. GetBonus marks the tile as
 * collected, and DestroyItem removes the tile's GameObject.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class DailyBonusItem : SimpleRectButtonBase
    {
        private const Int32 ITEM_WIDTH = 62;
        private const Int32 ITEM_HEIGHT = 62;
        private const Int32 TITLE_TEXT_ID = 10265;
        private const Int32 HARD_COIN_TEXT_ID = 10267;
        private const Int32 SOFT_COIN_TEXT_ID = 10266;
        private const Int32 FRIEND_POINT_TEXT_ID = 10264;
        private const Int32 BH_COIN_TEXT_ID = 14921;
        private GameObject itemObject;
        private String titleText;
        private String descText;
        /// <summary>
        /// Zero-based day index: the title shows day + 1, and OnTap uses day % 7 to pick which side
        /// the popup opens on.
        /// </summary>
        private Int32 day;
        /// <summary>
        /// Reward type 1 to 5, matched by the constructor's switch; any other value makes the
        /// constructor throw InvalidStateException.
        /// </summary>
        private Int32 type;
        /// <summary>
        /// The reward amount put into the description for types 1, 2, 3 and 5, or the equipment
        /// meta ID handed to EquipmentMetaBase.yql for type 4.
        /// </summary>
        private Int32 info;

        public DailyBonusItem(Int32 day, Int32 type, Int32 info)
        {
            this.itemObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/DailyBonus/DailyBonusItem")) as GameObject;
            // Both transform arguments are the item's root, with a 62 by 62 size equal to
            // ITEM_WIDTH and ITEM_HEIGHT.
            base.CommonInit(this.itemObject.transform, this.itemObject.transform, 62, 62);
            this.day = day;
            this.type = type;
            this.info = info;
            // Matches the literal text #1; Replace swaps every occurrence, and a template without
            // #1 is kept exactly as fetched.
            Regex placeholder = new Regex("#1");
            this.titleText = LocalizationGeneralLogicData.wvb(10265);
            if (placeholder.IsMatch(this.titleText))
            {
                // Day 0 puts 1 in place of #1, and day 6 puts 7.
                this.titleText = placeholder.Replace(this.titleText, this.day + 1 + string.Empty);
            }
            // Each case scales only its own icon, so icons of other types keep the scale the
            // prefab gives them. Types 1, 2, 3 and 5 fill descText from a template with info; type
            // 4 takes the equipment name instead.
            switch (this.type)
            {
                case 1:
                    this.itemObject.transform.Find("SoftCoinIcon").localScale = UnityEngine.Vector3.one * 1.5f;
                    this.descText = LocalizationGeneralLogicData.wvb(10266);
                    if (placeholder.IsMatch(this.descText))
                    {
                        this.descText = placeholder.Replace(this.descText, this.info + string.Empty);
                    }
                    break;
                case 3:
                    this.itemObject.transform.Find("HardCoinIcon").localScale = UnityEngine.Vector3.one * 1.5f;
                    this.descText = LocalizationGeneralLogicData.wvb(10267);
                    if (placeholder.IsMatch(this.descText))
                    {
                        this.descText = placeholder.Replace(this.descText, this.info + string.Empty);
                    }
                    break;
                case 2:
                    this.itemObject.transform.Find("FriendPointIcon").localScale = UnityEngine.Vector3.one * 1.5f;
                    this.descText = LocalizationGeneralLogicData.wvb(10264);
                    if (placeholder.IsMatch(this.descText))
                    {
                        this.descText = placeholder.Replace(this.descText, this.info + string.Empty);
                    }
                    break;
                case 4:
                    // The equipment icon gets unit scale rather than 1.5, and SetEquipmentIcon
                    // supplies both its material and descText.
                    this.itemObject.transform.Find("EquipmentIcon").localScale = UnityEngine.Vector3.one * 1f;
                    this.SetEquipmentIcon();
                    break;
                case 5:
                    this.itemObject.transform.Find("BhCoinIcon").localScale = UnityEngine.Vector3.one * 1.5f;
                    this.descText = LocalizationGeneralLogicData.wvb(14921);
                    if (placeholder.IsMatch(this.descText))
                    {
                        this.descText = placeholder.Replace(this.descText, this.info + string.Empty);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Looks up the equipment by info and maps its figure ID onto a sheet of 441 icons. It
        /// caches that sheet's material in the shared EquipmentFrame.aiyn dictionary, then points
        /// the EquipmentIcon mesh's UVs at the icon's slot. Example: figure ID 500 gives sheet (500
        /// - 1) / 441 = 1, loaded from AllEquipmentIcons1, and local index 500 - 441 = 59. Figure
        /// ID 441 gives sheet 0, the path without a suffix, and keeps index 441.
        /// </summary>
        public void SetEquipmentIcon()
        {
            EquipmentMetaBase item = EquipmentMetaBase.yql(this.info, 1, 0, null, null, 0, 0, null, 0, 0, 0);
            Int32 iconIndex = item.GetFigureId();
            Int32 zoomI = (iconIndex - 1) / 441;
            if (zoomI >= 0)
            {
                // Each sheet is loaded once and shared with every other reader of aiyn. A null
                // load result is cached too, and the null checks below then leave the icon
                // unchanged.
                if (!EquipmentFrame.aiyn.ContainsKey(zoomI))
                {
                    Dictionary<Int32, Material> iconMaterials = EquipmentFrame.aiyn;
                    Int32 key = zoomI;
                    AssetBundleManager bundleManager = AssetBundleManager.abl();
                    String path = "MenusV2/Equipment/AllEquipmentIcons/AllEquipmentIcons" + ((zoomI > 0) ? zoomI.ToString() : string.Empty);
                    Material mat = bundleManager.apbh(path) as Material;
                    iconMaterials.Add(key, mat);
                }
                iconIndex -= zoomI * 441;
            }
            // Each nested check only skips the icon assignment; descText is still set at the end.
            if (this.itemObject != null)
            {
                if (EquipmentFrame.aiyn.ContainsKey(zoomI))
                {
                    if (EquipmentFrame.aiyn[zoomI] != null)
                    {
                        if (EquipmentFrame.aiyn[zoomI].mainTexture != null)
                        {
                            Int32 width = EquipmentFrame.aiyn[zoomI].mainTexture.width;
                            Int32 height = EquipmentFrame.aiyn[zoomI].mainTexture.height;
                            if (this.itemObject.transform.Find("EquipmentIcon") != null)
                            {
                                this.itemObject.transform.Find("EquipmentIcon").GetComponent<Renderer>().material = EquipmentFrame.aiyn[zoomI];
                                // The UVs come from the sheet-relative index and the texture's
                                // pixel size, so the index must already be reduced by zoomI * 441
                                // here.
                                this.itemObject.transform.Find("EquipmentIcon").GetComponent<MeshFilter>().mesh.uv = EquipmentGeneralLogicData.GetTextureUV(iconIndex, width, height);
                            }
                        }
                    }
                }
            }
            // Equipment rewards show the item's localized name as their description, with no
            // amount substituted.
            this.descText = LocalizationGeneralLogicData.wvb(item.GetNameId());
        }

        /// <summary>
        /// Acts as a toggle: a second tap on the same tile removes its own popup and returns
        /// without reopening it.
        /// </summary>
        public override void OnTap()
        {
            if (this.itemObject.transform.Find("BonusInfo"))
            {
                UnityEngine.Object.Destroy(this.itemObject.transform.Find("BonusInfo").gameObject);
                return;
            }
            // A popup still open on another tile is found by its tag and destroyed, so the new one
            // replaces it.
            if (GameObject.FindWithTag("BonusInfo"))
            {
                UnityEngine.Object.Destroy(GameObject.FindWithTag("BonusInfo"));
            }
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/DailyBonus/BonusInfo")) as GameObject;
            gameObject.name = "BonusInfo";
            // Because the popup is parented to the tile, destroying the tile in DestroyItem also
            // destroys the popup.
            gameObject.transform.parent = this.itemObject.transform;
            // Days whose index mod 7 is 0 to 3 put the popup 190 units left and the rest 190 units
            // right. Day 9 gives 2, so left; day 5 gives 5, so right.
            gameObject.transform.localPosition = new Vector3((Single)((this.day % 7 <= 3) ? -190 : 190), 100f, 0.05f);
            CommonMenuUIData.jkq(gameObject.transform.Find("TitleText"), this.titleText, CommonMenuUIData.jjp, true);
            CommonMenuUIData.jkq(gameObject.transform.Find("DespText"), this.descText, CommonMenuUIData.jjp, true);
        }

        /// <summary>
        /// Without an object tagged MainMenuTab, a press does nothing here.
        /// </summary>
        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
            }
        }

        public override void Update()
        {
            base.Update();
        }

        public void DestroyItem()
        {
            UnityEngine.Object.Destroy(this.itemObject);
        }

        public Transform GetTransform()
        {
            return this.itemObject.transform;
        }

        public Transform Trans
        {
            get { return GetTransform(); }
        }

        public void GetBonus()
        {
            ShowGettedMark();
        }

        /// <summary>
        /// Sets GettedMark to 1.5 scale; GetBonus does nothing beyond this.
        /// </summary>
        public void ShowGettedMark()
        {
            this.itemObject.transform.Find("GettedMark").localScale = UnityEngine.Vector3.one * 1.5f;
        }

        /// <summary>
        /// Both overrides are empty, so calls from the base class to show or hide the inner rect
        /// change nothing on this tile.
        /// </summary>
        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }
    }
}
