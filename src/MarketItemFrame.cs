/*
 * Market version of the exchange row. It reuses the base row construction but always shows the
 * fifth coin sprite, and it checks PlayerGeneralLogicV2.aabf() against the cost and, for stacked
 * items, bag space before opening a confirmation. Confirming sends either a market exchange
 * request or a market refresh exchange request. Each failure opens a new single-button dialog
 * through CommonMenuUIData.InstantiatePrefab.
 */
using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// 市场兑换道具框
    /// </summary>
    public class MarketItemFrame : ExchangeItemFrame {
        /// <summary>
        /// 道具每天限购数量达到最大值
        /// </summary>
        private const int EXCHANGE_FAILED_ITEM_BUY_COUNT_IS_MORE_THAN = 10470;

        /// <summary>
        /// 金币不足
        /// </summary>
        private const int EXCHANGE_FAILED_GOLD_IS_NOT_ENOUGH = 14922;

        /// <summary>
        /// 当前剩余交易次数
        /// </summary>
        public const int REMAINED_EXCHANGE_COUNT = 14936;

        public MarketItemFrame(ExchangeItem item,
                int tabIndex, int exchangePlace, int remainingExchangeCount)
                : base(item, tabIndex, exchangePlace, remainingExchangeCount) { }

        /// <summary>
        /// Called from the base Init during construction, so every market row shows sprites[4]
        /// whatever its exchange place.
        /// </summary>
        protected override void setExchangeTabState(Transform coinIconTransform) {
            coinIconTransform.GetComponent<SpriteRenderer>().sprite =
                    coinIconTransform.GetComponent<MonoSpriteContainer>().sprites[4];
        }

        public override void ExchangeItem() {
            GameObject dialog = null;
            // A value equal to the cost passes; 99 against a cost of 100 opens the failure dialog
            // and returns.
            if (PlayerGeneralLogicV2.aabf() < exchangeItemCost) {
                dialog = CommonMenuUIData.InstantiatePrefab("MenusV2/General/GeneralSingleButtonDialog",
                        "GeneralSingleButtonDialog");
                dialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(
                        GetExchangeCostTypeID(), EXCHANGE_FAILED_GOLD_IS_NOT_ENOUGH, 10006, null);
                return;
            }
            // Bag space is checked only when CheckIsStackedItem returns true for this row's meta.
            if (EquipmentGeneralLogic.CheckIsStackedItem(exchangeItem)) {
                int itemNum = EquipmentGeneralLogic.GetEquipmentCount(EquipmentGeneralLogic.filterAll);
                if (itemNum >= EquipmentGeneralLogic.GetMaxPropNum()) {
                    dialog = CommonMenuUIData.InstantiatePrefab("MenusV2/General/GeneralSingleButtonDialog",
                            "GeneralSingleButtonDialog");
                    dialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(
                            GetExchangeCostTypeID(), EXCHANGE_FAILED_BAG_IS_FULL, 10006, null);
                    return;
                }
            }

            // Unlike the base handler, no lookup for an existing dialog comes before creating this
            // one.
            dialog = CommonMenuUIData.InstantiatePrefab("MenusV2/General/GeneralDoubleButtonDialog",
                    "GeneralDoubleButtonDialog");
            dialog.GetComponent<MonoGeneralDoubleButtonDialog>().Init(
                    GetExchangeCostTypeID(), EXCHANGE_FAILED_GUILD_SHURIKEN_IS_NOT_ENOUGH, 0, 0,
                    10006, 10040, ConfirmExchange, null);
        }

        protected override int GetExchangeCostTypeID() {
            // Every market dialog gets the buy-limit ID as its first ID, whatever the place.
            return EXCHANGE_FAILED_ITEM_BUY_COUNT_IS_MORE_THAN;
        }

        public override void ConfirmExchange() {
            // Place 0 sends a market exchange request and place 1 a market refresh exchange
            // request; other places send nothing and do not throw.
            switch (exchangePlace) {
                case 0:
                    RequestStatusManager.SendMarketExchangeRequest(exchangeItemID);
                    break;

                case 1:
                    RequestStatusManager.SendMarketRefreshExchangeItemRequest(exchangeItemID);
                    break;
            }
        }

        public override void OnEquipmentIcon(EquipmentMetaBase equipment) {
            // The base opens the emblem dialog or the detail page first; for non-emblems the
            // market page is then destroyed as well.
            base.OnEquipmentIcon(equipment);
            if (equipment.GetEquipmentType() != (int)EquipmentTypeTag.Emblem) {
                if (GameObject.Find("MarketPageManager")) {
                    GameObject.Find("MarketPageManager").GetComponent<MonoExchangePageManager>().Destroy();
                }
            }
        }
    }
}
