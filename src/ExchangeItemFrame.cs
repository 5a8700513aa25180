/*
 * Builds one row of an exchange list from an ExchangeItem. Init creates an equipment meta and
 * instantiates the row prefab, then fills the icon, name, cost and coin icon and wires the receive
 * button to ExchangeItem. That handler checks purchase state, the balance for the current exchange
 * place and bag space, in that order. It then opens either a single-button notice or a
 * double-button confirmation whose confirm callback is ConfirmExchange, which sends the request
 * chosen by exchangePlace. Tapping the equipment icon opens an emblem dialog or the equipment
 * detail page. The row gives the vertical scroller its root, an item-ID tag and a fixed height,
 * and subclasses override the virtual steps.
 */
using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// 各个道具显示Frame
    /// </summary>
    public class ExchangeItemFrame : IVerticalScrollerFrame {
        #region 兑换失败原因

        /// <summary>
        /// 背包已满
        /// </summary>
        public const int EXCHANGE_FAILED_BAG_IS_FULL = 10837;

        /// <summary>
        /// 名誉值不足
        /// </summary>
        public const int EXCHANGE_FAILED_FRIEND_COIN_IS_NOT_ENOUGH = 10846;

        /// <summary>
        /// 项目点不足
        /// </summary>
        public const int EXCHANGE_FAILED_UNION_COIN_IS_NOT_ENOUGH = 10838;

        /// <summary>
        /// 公会贡献值不足
        /// </summary>
        public const int EXCHANGE_FAILED_GUILD_COIN_IS_NOT_ENOUGH = 10952;

        /// <summary>
        /// 街机币不足
        /// </summary>
        public const int EXCHANGE_FAILED_WORLDBOSS_COIN_IS_NOT_ENOUGH = 10917;

        /// <summary>
        /// Returned by GetExchangeCostTypeID for places 0 and 3 and passed to the dialogs as their
        /// first ID; it holds the same value as EXCHANGE_FAILED_GUILD_COIN_IS_NOT_ENOUGH.
        /// </summary>
        public const int EXCHANGE_COST_TYPE_COIN = 10952;

        /// <summary>
        /// 赏金币不足
        /// </summary>
        public const int EXCHANGE_FAILED_BOUNTY_COIN_IS_NOT_ENOUGH = 14307;

        /// <summary>
        /// 公会备战苦无不足
        /// </summary>
        public const int EXCHANGE_FAILED_GUILD_SHURIKEN_IS_NOT_ENOUGH = 10847;

        /// <summary>
        /// 单个兑换道具超过交换次数
        /// </summary>
        public const int EXCHANGE_FAILED_ITEM_EXCHANGE_COUNT_IS_MORE_THAN = 10900;

        /// <summary>
        /// 免费兑换次数不足，请等待冷却
        /// </summary>
        private const int EXCHANGE_FAILED_CD_IS_NOT_CLEAR = 10955;

        /// <summary>
        /// 竞技场工会贡献值不足
        /// </summary>
        public const int EXCHANGE_FAILED_CONTEST_GUILD_COIN_IS_NOT_ENOUGH = 14340;

        /// <summary>
        /// Returned by GetExchangeCostTypeID for places 1 and 2; it holds the same value as
        /// EXCHANGE_FAILED_FRIEND_COIN_IS_NOT_ENOUGH.
        /// </summary>
        public const int EXCHANGE_COST_TYPE_GUILD = 10846;

        #endregion 兑换失败原因

        /// <summary>每个道具框的高度</summary>
        private const int EXCHANGE_FRAME_HEIGHT = 220;

        /// <summary>兑换按钮文字</summary>
        public const int EXCHANGE_ITEM_LETTER = 10302;

        /// <summary>每个商品的最大可兑换次数</summary>
        private const int EXCHANGE_WEAPON_MAX_EXCHANGE_COUNT = 1;

        /// <summary>
        /// Exchange ID of this entry; ConfirmExchange sends it and GetFrameTag returns it as the
        /// row's name.
        /// </summary>
        protected int exchangeItemID;
        /// <summary>
        /// Price in the currency of exchangePlace, compared against the player's balance in
        /// ExchangeItem.
        /// </summary>
        protected int exchangeItemCost;
        /// <summary>
        /// Meta built in Init from subtype, grade and extra; it supplies the equipment name and the
        /// emblem check, and it is what the detail page opened from the icon shows.
        /// </summary>
        protected EquipmentMetaBase exchangeItem;
        /// <summary>
        /// Copied from the local flag in Init; when false, ExchangeItem reports the cooldown
        /// message before any balance is checked.
        /// </summary>
        private bool canBePurchased;
        /// <summary>
        /// Instantiated row prefab that holds every view of this frame; DestroyFrame destroys it
        /// and GetFrameTransform returns its transform.
        /// </summary>
        private GameObject root;

        private GeneralShortFunctionButton exchangeButton;
        private GeneralShortFunctionButton disableTextButton;

        /// <summary>
        /// Created only for items of type 1, so UpdateButtonsState checks it for null.
        /// </summary>
        private EquipmentOnlyIconFrame equipmentFrame;

        /// <summary>交易地点</summary>
        protected int exchangePlace;
        /// <summary>当前交易地点兑换道具的可购买次数</summary>
        protected int remainingExchangeCount;

        public ExchangeItemFrame(ExchangeItem item, int tabIndex, int exchangePlace, int remainingExchangeCount)
        {
            // Init is virtual and is called from the constructor, so a subclass override of Init
            // or setExchangeTabState runs before the subclass constructor body; MarketItemFrame's
            // coin icon override takes effect this way.
            Init(item, tabIndex, exchangePlace, remainingExchangeCount);
        }

        /// <summary>
        /// Init the component with exchange data
        /// </summary>
        /// <param name="item">Exchange item</param>
        /// <param name="exchangePlace">Exchange coin type</param>
        protected virtual void Init(ExchangeItem item, int tabIndex, int exchangePlace, int remainingExchangeCount)
        {
            // Type 1 gets an EquipmentOnlyIconFrame and the meta's own name, while types above 1
            // get a sprite and a name picked by offset from the type.
            int exchangeItemId = item.GetExchangeItemId();
            int exchangeItemGrade = item.GetExchangeItemGrade();
            int exchangeItemSubtype = item.GetExchangeItemSubtype();
            int exchangeItemCost = item.GetExchangeItemCost();
            int exchangeCount = item.GetExchangeCount();
            int exchangeItemType = item.GetExchangeItemType();
            int exchangeItemExtra = item.GetExchangeItemExtra();
            bool filterFlag = true;
            this.exchangeItemID = exchangeItemId;
            this.exchangeItemCost = exchangeItemCost;
            // The meta is built for every item type, not only for type 1, so exchangeItem is set
            // before the emblem check and before OnEquipmentIcon can use it.
            this.exchangeItem = EquipmentMetaBase.CreateEquipment(exchangeItemSubtype, exchangeItemGrade, 0,
                null, null, (byte)exchangeItemExtra, 0, null, 0, 0, 0);
            this.exchangePlace = exchangePlace;
            this.remainingExchangeCount = remainingExchangeCount;
            this.canBePurchased = filterFlag;

            // The prefab is loaded through AssetBundleManager and cloned; every later Find looks
            // up children of this clone by path.
            root = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Exchange/ExchangeItemFrame") as GameObject) as GameObject;
            // ExchangeItem is virtual, so when a subclass overrides it, the button calls the
            // subclass handler.
            exchangeButton = new GeneralShortFunctionButton(root.transform.Find("ReceiveButton"), ExchangeItem);
            if (exchangeItemType == 1)
            {
                equipmentFrame = new EquipmentOnlyIconFrame(OnEquipmentIcon, exchangeItemSubtype, exchangeItemGrade, exchangeItemExtra);
                // Parenting under root makes the icon frame move with the row and be destroyed
                // along with it; its local position is reset to zero after the emblem tint.
                equipmentFrame.GetFrameTransform().parent = root.transform;
                equipmentFrame.OnActive();
                // Only emblems get SetIconDefaultColor.
                if (exchangeItem.GetEquipmentType() == (int)EquipmentTypeTag.Emblem)
                {
                    equipmentFrame.SetIconDefaultColor();
                }
                equipmentFrame.GetFrameTransform().localPosition = Vector3.zero;
            }
            else if (exchangeItemType > 1)
            {
                // The row's MonoSpriteContainer holds one sprite per non-equipment type, offset by
                // 2: type 2 uses sprites[0] and type 3 uses sprites[1]. Types 0 or below set no
                // icon.
                root.transform.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                    root.transform.GetComponent<MonoSpriteContainer>().sprites[exchangeItemType - 2];
            }

            // The button caption uses localization ID EXCHANGE_ITEM_LETTER in the bold colour.
            CommonMenuUIData.TextSetting(root.transform.Find("ReceiveButton/ButtonText"), EXCHANGE_ITEM_LETTER,
                CommonMenuUIData.boldColor, true);

            string exchangeName = string.Empty;
            if (exchangeItemType == 1)
            {
                exchangeName = LocalizationGeneralLogicData.Mark_CN(exchangeItem.GetNameId());
            }
            else
            {
                // Other types map to consecutive localization IDs starting at 10900: type 2 gives
                // 10900 and type 4 gives 10902.
                exchangeName = LocalizationGeneralLogicData.Mark_CN(10900 + exchangeItemType - 2);
            }
            string name = exchangeName;

            // The level suffix appears only for equipment whose grade is not 1; for example, grade
            // 3 produces the name followed by " LV.3".
            if (exchangeItemType == 1 && exchangeItemGrade != 1)
            {
                name += " LV." + exchangeItemGrade;
            }
            // A count suffix is appended only when the exchange count is not one, and equipment
            // and other types use different templates.
            if (exchangeCount != 1)
            {
                string maxCountDesp = string.Empty;
                if (exchangeItemType == 1)
                {
                    maxCountDesp = LocalizationGeneralLogicData.Mark_CN(10950);
                }
                else
                {
                    maxCountDesp = LocalizationGeneralLogicData.Mark_CN(10951);
                }

                // The template's "#1" placeholder receives the count, so a count of 5 puts "5"
                // where "#1" stood.
                maxCountDesp = maxCountDesp.Replace("#1", exchangeCount.ToString());
                name += maxCountDesp;
            }

            CommonMenuUIData.TextSetting(root.transform.Find("NameText"), name,
                CommonMenuUIData.highlightColor, true);
            // The cost is shown as "x  " followed by the number, so a cost of 300 gives "x  300".
            CommonMenuUIData.TextSetting(root.transform.Find("CostText"), string.Format("x  {0}", exchangeItemCost), CommonMenuUIData.highlightColor, true);

            if (!filterFlag)
            {
                exchangeButton.OnActive();
                disableTextButton = new GeneralShortFunctionButton(root.transform.Find("DisableButton"), ExchangeItem);
            }
            // This runs last, so the coin icon follows exchangePlace as stored above; an unknown
            // place throws here and construction of the row fails.
            setExchangeTabState(root.transform.Find("CoinIcon"));
        }

        /// <summary>
        /// Maps the exchange place to a sprite index in the CoinIcon container: place 0 uses
        /// sprites[0], 1 uses sprites[1], 3 uses sprites[2] and 2 uses sprites[3]. Any other place
        /// throws InvalidStateException.
        /// </summary>
        protected virtual void setExchangeTabState(Transform coinIconTransform)
        {
            switch (exchangePlace)
            {
                case 0:
                    coinIconTransform.GetComponent<SpriteRenderer>().sprite = coinIconTransform.GetComponent<MonoSpriteContainer>().sprites[0];
                    break;

                case 1:
                    coinIconTransform.GetComponent<SpriteRenderer>().sprite = coinIconTransform.GetComponent<MonoSpriteContainer>().sprites[1];
                    break;

                case 3:
                    coinIconTransform.GetComponent<SpriteRenderer>().sprite = coinIconTransform.GetComponent<MonoSpriteContainer>().sprites[2];
                    break;

                case 2:
                    coinIconTransform.GetComponent<SpriteRenderer>().sprite = coinIconTransform.GetComponent<MonoSpriteContainer>().sprites[3];
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException("Unknown exchange Tab:" + exchangePlace);
            }
        }

        /// <summary>
        /// 兑换道具
        /// </summary>
        public virtual void ExchangeItem()
        {
            // The first failing check picks the message: purchasability, then the balance for this
            // exchange place, then bag space. showTip ends up true only when every check passed.
            bool showTip = true;
            int tipID = 0;
            // The same cost-type ID is passed as the first ID to whichever dialog opens.
            int messageID = GetExchangeCostTypeID();
            if (!canBePurchased)
            {
                showTip = false;
                tipID = EXCHANGE_FAILED_CD_IS_NOT_CLEAR;
            }
            else if (exchangePlace == 1 && WorldBossGeneralLogic.GetWorldBossCoin((byte)0) < exchangeItemCost)
            {
                // Place 1 reads WorldBossGeneralLogic's balance at index 0; a balance of 499
                // against a cost of 500 fails here, while an equal balance passes.
                showTip = false;
                tipID = EXCHANGE_FAILED_UNION_COIN_IS_NOT_ENOUGH;
            }
            else if (exchangePlace == 2 && WorldBossGeneralLogic.GetWorldBossCoin((byte)1) < exchangeItemCost)
            {
                showTip = false;
                // Place 2 reads the same source at index 1.
                tipID = EXCHANGE_FAILED_CONTEST_GUILD_COIN_IS_NOT_ENOUGH;
            }
            else if (exchangePlace == 0 && InsideWorldGeneralLogic.GetHindranceCoin() < exchangeItemCost)
            {
                showTip = false;
                // Place 0 pays with InsideWorldGeneralLogic's hindrance coin.
                tipID = EXCHANGE_FAILED_WORLDBOSS_COIN_IS_NOT_ENOUGH;
            }
            else if (exchangePlace == 3 && AdditionalStoryGeneralLogic.GetStoryCoin(AdditionalStoryType.HauntedHouse) < exchangeItemCost)
            {
                showTip = false;
                // Place 3 pays with the HauntedHouse story coin.
                tipID = EXCHANGE_FAILED_BOUNTY_COIN_IS_NOT_ENOUGH;
            }
            else if (EquipmentGeneralLogic.GetEquipmentCount(EquipmentGeneralLogic.filterAll) >= EquipmentGeneralLogic.GetMaxPropNum())
            { // 装备仓库已达上限
                showTip = false;
                // The bag check applies at every place and fails once the equipment count has
                // reached the maximum, for example 200 of 200.
                tipID = EXCHANGE_FAILED_BAG_IS_FULL;
            }
            else
            {
                showTip = true;
                // Every check passed, so the confirmation dialog opens with this ID as its second
                // argument.
                tipID = EXCHANGE_FAILED_GUILD_SHURIKEN_IS_NOT_ENOUGH;
            }

            if (!showTip)
            {
                // A dialog is created only when none with this tag exists, so repeated taps do not
                // stack dialogs; the new clone is then found by tag so Init can be called on it.
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null) {
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>()
                        .Init(messageID, tipID, 10006, null);
                }
            }
            else
            {
                if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null) {
                    // The clone is renamed ExchangeDialog but is still located by its
                    // GeneralDoubleButtonDialog tag, and ConfirmExchange is handed over as the
                    // confirm callback.
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralDoubleButtonDialog")).name = "ExchangeDialog";
                    GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>()
                        .Init(messageID, tipID, 0, 0, 10006, 10040, ConfirmExchange, null);
                }
            }
        }

        /// <summary>
        /// Picks the dialogs' first ID from the exchange place: 1 and 2 give
        /// EXCHANGE_COST_TYPE_GUILD, 0 and 3 give EXCHANGE_COST_TYPE_COIN, and any other place
        /// gives 0.
        /// </summary>
        protected virtual int GetExchangeCostTypeID()
        {
            if (exchangePlace == 1)
            {
                return EXCHANGE_COST_TYPE_GUILD;
            }
            else if (exchangePlace == 2)
            {
                return EXCHANGE_COST_TYPE_GUILD;
            }
            else if (exchangePlace == 0)
            {
                return EXCHANGE_COST_TYPE_COIN;
            }
            else if (exchangePlace == 3)
            {
                return EXCHANGE_COST_TYPE_COIN;
            }
            return 0;
        }

        /// <summary>
        /// Sends the request for this row's item by place: places 1 and 2 share one request that
        /// differs by a second argument of 0 or 1, places 0 and 3 each have their own request, and
        /// any other place throws.
        /// </summary>
        public virtual void ConfirmExchange()
        {
            switch (exchangePlace)
            {
                case 1:
                    RequestStatusManager.SendExchangeItemExchangeRequest(exchangeItemID, 0);
                    break;

                case 2:
                    RequestStatusManager.SendExchangeItemExchangeRequest(exchangeItemID, 1);
                    break;

                case 0:
                    RequestStatusManager.SendWorldBossExchangeItemExchangeRequest(exchangeItemID);
                    break;

                case 3:
                    RequestStatusManager.SendAdditionalStoryExchange(exchangeItemID);
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException("Unknown exchange tab:" + exchangePlace);
            }
        }

        /// <summary>
        /// Emblems open the emblem detail dialog with the equipment's ID; all other equipment
        /// closes the exchange page and opens the equipment detail page.
        /// </summary>
        public virtual void OnEquipmentIcon(EquipmentMetaBase equipment)
        {
            if (equipment.GetEquipmentType() == (int)EquipmentTypeTag.Emblem)
            {
                if (GameObject.FindWithTag("ViewEmblemDetailDialog") == null)
                {
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Emblem/ViewEmblemDetailDialog")).name = "ViewEmblemDetailDialog";
                    GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>()
                        .Init(equipment.GetEquipmentId(), 5);
                }
            }
            else
            {
                // The exchange page is torn down before the detail page is created.
                if (GameObject.Find("ExchangePageManager") != null)
                {
                    GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Destroy();
                }
                if (GameObject.Find("EquipmentDetailPageManager") == null)
                {
                    Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                    // For chip items, the chip count is taken from this frame's own meta, not from
                    // the equipment passed in, and the meta is then shown at its max level.
                    if (equipment.GetEquipmentType() == (int)EquipmentTypeTag.EquipmentChip)
                    {
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().
                            SetDisplayPetChipNum(exchangeItem.GetChipShowNum());
                        exchangeItem.SetLevel(exchangeItem.GetMaxLevel());
                    }
                    // The detail page is given this frame's exchangeItem rather than the equipment
                    // argument, together with remainingExchangeCount.
                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().InitForFriendItemDetail(exchangeItem,
                        null, remainingExchangeCount);
                }
                // The same lookup runs again after the detail page is set up, here tested through
                // UnityEngine.Object's implicit bool conversion.
                if (GameObject.Find("ExchangePageManager"))
                {
                    GameObject.Find("ExchangePageManager").GetComponent<MonoExchangePageManager>().Destroy();
                }
            }
        }

        /// <summary>
        /// 按钮检值
        /// </summary>
        public void UpdateButtonsState()
        {
            // Forwards the per-frame input checks to whichever of the three controls exist; each
            // may be null depending on the item type and purchase state.
            if (exchangeButton != null)
            {
                exchangeButton.CheckButton();
            }
            if (equipmentFrame != null)
            {
                equipmentFrame.CheckButton();
            }
            if (disableTextButton != null)
            {
                disableTextButton.CheckButton();
            }
        }

        public void DestroyFrame()
        {
            // Destroying root also removes the icon frame parented under it.
            Object.Destroy(root);
        }

        /// <summary>
        /// Returns the item ID as text, which IVerticalScrollerFrame.GetName also serves as the
        /// row's name.
        /// </summary>
        public string GetFrameTag()
        {
            return exchangeItemID.ToString();
        }

        public Transform GetFrameTransform()
        {
            return root.transform;
        }

        public int GetPerFrameHeight()
        {
            // Every row reports the same height of 220, which the scroller uses as the item
            // height.
            return EXCHANGE_FRAME_HEIGHT;
        }

        // The frame's calls under the names the exchange page uses.
        public int __ne7cf46a078fed4fafd0b5e3a() { return GetPerFrameHeight(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetFrameTag(); }
        Transform IVerticalScrollerFrame.GetTransform() { return GetFrameTransform(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetPerFrameHeight(); }
    }
}
