/*
 * Unity dialog that lists the coins and reward items from a GetDecomposeInfoReadPacket and asks
 * for confirmation. Init stores the packet, fills the title and description, wires the OK and
 * Cancel buttons and lays out a coin frame followed by one icon frame per reward. OkCallBack
 * either opens a box-full dialog or sends a DecomposeWritePacket for the stored equipment id.
 * ShowAniPage turns a DecomposeReadPacket into grouped slots for a result animation, closes this
 * dialog, and hands ShowAniPageOver to the animation page as its callback.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoEquipmentBreakDownDialog : MonoBehaviour
    {
        public const int BREAK_DOWN_REWARD_LEVEL = 1;
        public const int ITEM_INTERVAL = 15;
        private const int ANI_PAGE_TEXT_ID = 0x3a4d;
        public GameObject _rewardList;
        public GameObject _titleLabel;
        public GameObject _despLabel;
        public GeneralDialogFunctionButton _okButton;
        public GeneralDialogFunctionButton _cancelButton;
        private Action _callback;
        private GetDecomposeInfoReadPacket _decomposeInfo;

        public void Awake()
        {
        }

        public void Start()
        {
            base.transform.localScale = Vector3.one;
        }

        public void Update()
        {
            // Both buttons are null until Init runs, so these checks let Update run on frames
            // before Init.
            if (_okButton != null)
            {
                _okButton.__n452ba1ddef80246c48be7690();
            }
            if (_cancelButton != null)
            {
                _cancelButton.__n452ba1ddef80246c48be7690();
            }
        }

        public void Init(GetDecomposeInfoReadPacket getDecomposeInforeadPacket)
        {
            _decomposeInfo = getDecomposeInforeadPacket;
            // The description's one format argument is the localized name of the equipment looked
            // up from the packet's equipment id.
            CommonMenuUIData.jkq(_titleLabel.transform, 0x3a4b, CommonMenuUIData.jjp, false, new object[0]);
            CommonMenuUIData.jkq(_despLabel.transform, 0x3a4c, CommonMenuUIData.jjp, false, new object[] { LocalizationGeneralLogicData.wvb(EquipmentGeneralLogic.GetByIndex(_decomposeInfo.GetEquipmentId()).GetNameId()) });
            _okButton = new GeneralDialogFunctionButton(base.transform.FindChild("OkButton"), new Action(this.OkCallBack));
            CommonMenuUIData.jkq(base.transform.FindChild("OkButton").FindChild("DialogButtonText"), 0x2716, CommonMenuUIData.jjr, false, new object[0]);
            _cancelButton = new GeneralDialogFunctionButton(base.transform.FindChild("CancelButton"), new Action(this.CancelCallBack));
            CommonMenuUIData.jkq(base.transform.FindChild("CancelButton").FindChild("DialogButtonText"), 0x2738, CommonMenuUIData.jjr, false, new object[0]);
            List<RewardItem> rewards = _decomposeInfo.GetRewards();
            SimpleRectButtonBase[] frames = new SimpleRectButtonBase[rewards.Count];
            // Equals (3 - n) * 54 for n rewards: 3 rewards give 0, 1 reward gives 108 and 0
            // rewards give 162. The coin frame sits at this x, and each reward frame is placed
            // further right from it.
            int offsetX = (4 - rewards.Count - 1) * 0x36;
            // The coin frame comes first, built from GetCoinCount with the same type 12 that
            // ShowAniPage uses for its coin slot.
            NonEquipmentOnlyIconFrame frame = new NonEquipmentOnlyIconFrame(null, 12, 1f, _decomposeInfo.GetCoinCount(), 2);
            frame.__ndbc1b4c900ffe48d575b5da5().parent = _rewardList.transform;
            frame.__ndbc1b4c900ffe48d575b5da5().localPosition = new Vector3((float) offsetX, 0f, -0.01f);
            frame.__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.one;
            for (int i = 0; i < rewards.Count; i++)
            {
                // GetItemType goes into yql's sixth argument through a byte cast, which truncates
                // values above 255, and GetExcelId goes into its eighth as an int?.
                byte enhanceLevel = (byte) rewards[i].GetItemType();
                int? level = new int?(rewards[i].GetExcelId());
                int count = rewards[i].GetNum();
                EquipmentMetaBase meta = EquipmentMetaBase.yql(rewards[i].GetIcon(), rewards[i].GetQuality(), 0, null, null, enhanceLevel, 0, level, 0, 0, count);
                // Reward i sits at x = (width + 15) * (i + 1) + offsetX, where 15 equals
                // ITEM_INTERVAL. With a width of 100, offsetX 54 and i 0, that gives x = 169.
                frames[i] = new EquipmentOnlyIconFrame(null, meta.GetId(), meta.GetLevel(), meta.GetLevelProp(), rewards[i].GetNum(), 0.85f, 2);
                ((EquipmentOnlyIconFrame) frames[i]).__ndbc1b4c900ffe48d575b5da5().parent = _rewardList.transform;
                ((EquipmentOnlyIconFrame) frames[i]).__ndbc1b4c900ffe48d575b5da5().localPosition = new Vector3((frames[i].GetButtonWidth() + 15f) * (i + 1) + offsetX, 0f, -0.01f);
                ((EquipmentOnlyIconFrame) frames[i]).__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.one * 0.88f;
                ((EquipmentOnlyIconFrame) frames[i]).aizy();
            }
        }

        public void OkCallBack()
        {
            // Ignored while IsRequesting(0x23) is true; CancelCallBack uses the same guard.
            if (!RequestStatusManager.IsRequesting(0x23))
            {
                // Once GetNumByType for ysl has reached GetRemainNum, the box-full dialog opens
                // instead of a request. Its button calls Destroy, which closes this dialog and the
                // detail page.
                if (EquipmentGeneralLogic.GetNumByType(EquipmentGeneralLogic.ysl) >= EquipmentGeneralLogic.GetRemainNum())
                {
                    GameObject fullDialog = CommonMenuUIData.jkr("MenusV2/General/EquipmentBoxFullDialog");
                    fullDialog.GetComponent<MonoEquipmentBoxFullDialog>().setButtonCallback(new Action(this.Destroy));
                    fullDialog.transform.localPosition = Vector3.zero;
                }
                else
                {
                    // Sends only the equipment id stored by Init, and this dialog stays open here.
                    RequestStatusManager.DecomposeWritePacket(_decomposeInfo.GetEquipmentId());
                }
            }
        }

        public void CancelCallBack()
        {
            if (!RequestStatusManager.IsRequesting(0x23))
            {
                this.DestroyDialog();
            }
        }

        /// <summary>
        /// Builds the result animation. Slot 0 is coins (type 12), and each run of consecutive
        /// items sharing GetId() becomes one slot with its count.
        /// </summary>
        public void ShowAniPage(DecomposeReadPacket decomposeReadPacket)
        {
            // The first pass counts runs of consecutive items with the same GetId(), so the arrays
            // below can be sized. Kinds A, A, B, A give 3 groups, since the last A is not next to
            // the first two.
            int groupCount = 0;
            EquipmentMetaBase previous = null;
            EquipmentMetaBase current = null;
            for (int j = 0; j < decomposeReadPacket.GetItemCount(); j++)
            {
                current = EquipmentGeneralLogic.GetByIndex(decomposeReadPacket.GetItemIds()[j]);
                if ((j == 0) || ((j > 0) && (previous.GetId() != current.GetId())))
                {
                    groupCount++;
                }
                previous = current;
            }
            // Index 0 is an extra slot for coins, so with no items the arrays have length 1 and
            // show only coins. The levels array is never written, so every level passed on is 0.
            int[] types = new int[groupCount + 1];
            int[] ids = new int[groupCount + 1];
            int[] levels = new int[groupCount + 1];
            int[] rarities = new int[groupCount + 1];
            int[] counts = new int[groupCount + 1];
            types[0] = 12;
            counts[0] = decomposeReadPacket.GetCoinCount();
            // The second pass replays the same grouping, moving index on whenever the kind
            // changes. For A, A, B, A, counts become [coins, 2, 1, 1] and types [12, 1, 1, 1].
            int index = 1;
            for (int i = 0; i < decomposeReadPacket.GetItemCount(); i++)
            {
                current = EquipmentGeneralLogic.GetByIndex(decomposeReadPacket.GetItemIds()[i]);
                if (i > 0)
                {
                    if (previous.GetId() != current.GetId())
                    {
                        index++;
                    }
                }
                types[index] = 1;
                // Each later item in a group overwrites the id and rarity, so the last item of the
                // run wins. The reply names bag items by uid; the show page builds them by kind.
                ids[index] = current.GetId();
                rarities[index] = current.GetLevelProp();
                counts[index]++;
                previous = current;
            }
            // The material's meta is built only to get its localized name for the animation page's
            // text.
            EquipmentMetaBase materialMeta = EquipmentMetaBase.yql(decomposeReadPacket.GetMaterialId(), 1, 0, null, null, 0, 0, null, 0, 0, 0);
            GameObject go = CommonMenuUIData.jkr("MenusV2/Equipment/ShowEquipAniPage", "ShowEquipAniPage");
            // ShowAniPageOver uses only static calls, so it does not depend on this dialog still
            // existing after the Destroy below.
            go.GetComponent<MonoShowEquipAniPageManager>().Init(0, 0, types, ids, levels, rarities, counts, true, 0x3a4d, new Action(this.ShowAniPageOver), 7, "Effect/PureParticle/Decompose", new object[] { LocalizationGeneralLogicData.wvb(materialMeta.GetNameId()) });
            // Closes the detail page, if one exists, and this dialog once the animation page has
            // been created.
            this.Destroy();
        }

        /// <summary>
        /// Opens the market page on tab 2 if any equipment is still breakable, otherwise on tab 0.
        /// </summary>
        public void ShowAniPageOver()
        {
            GameObject page;
            // Both branches load the same prefab and differ only in the second Init argument.
            if (EquipBreakDownGeneralLogic.IsAnyEquipBreakable())
            {
                page = CommonMenuUIData.jkr("MenusV2/Market/MarketPageManager", "MarketPageManager");
                page.GetComponent<MonoMarketPageManager>().Init(0, 2);
            }
            else
            {
                page = CommonMenuUIData.jkr("MenusV2/Market/MarketPageManager", "MarketPageManager");
                page.GetComponent<MonoMarketPageManager>().Init(0, 0);
            }
        }

        private EquipmentMetaBase GetRewardMeta(int id)
        {
            EquipmentMetaBase meta = null;
            // The bounds are exclusive. Ids 201 to 399 go through yql with 0x1e78 added, so 250
            // becomes 8050, while 200 and 400 use GetByIndex.
            if ((id > 200) && (id < 400))
            {
                meta = EquipmentMetaBase.yql(id + 0x1e78, 1, 0, null, null, 0, 0, null, 0, 0, 1);
            }
            else
            {
                meta = EquipmentGeneralLogic.GetByIndex(id);
            }
            return meta;
        }

        public void Destroy()
        {
            // The detail page is found by tag and torn down before this dialog.
            GameObject detailPage = GameObject.FindWithTag("EquipmentDetailPageManager");
            if (detailPage != null)
            {
                detailPage.GetComponent<MonoEquipmentDetailPageManager>().Destroy();
            }
            this.DestroyDialog();
        }

        public void DestroyDialog()
        {
            // Any exception from the destroy call is caught and dropped, so callers such as
            // CancelCallBack never see it.
            try
            {
                if (base.gameObject != null)
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
