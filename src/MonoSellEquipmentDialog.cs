/*
 * Confirmation dialog for selling a list of equipment. Awake sets the fixed texts and wires the OK
 * and Cancel buttons. Init totals the selling prices of the given IDs and picks a warning for rare
 * items or items with entries, and it supplies the list that OK later sends before OK clears and
 * refreshes the equipment box page. Update polls both buttons each frame unless a connection,
 * error or exception dialog is present.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class MonoSellEquipmentDialog : MonoDialogBase {
        /// <summary>
        /// 确认卖出对话框标题本地化ID
        /// </summary>
        const int sellDialogTitleID = 10010;

        /// <summary>
        /// 警告：您要卖出的物品中包含紫色及以上的稀有装备
        /// </summary>
        const int warningText1 = 10038;
        /// <summary>
        /// 警告：您要卖出的物品中包含设置有词条的装备
        /// </summary>
        const int warningText2 = 10623;
        /// <summary>
        /// 紫色及有词条装备警告
        /// </summary>
        const int warningText3 = 10626;
        /// <summary>
        /// 提示玩家确认卖出道具信息
        /// </summary>
        const int sellMessageID = 10037;
        /// <summary>
        /// 价格
        /// </summary>
        const int priceInSellID = 10039;

        const int unusedTextID1 = 10005;
        const int unusedTextID2 = 10005;

        /// <summary>
        /// 确认按钮
        /// </summary>
        GeneralDialogFunctionButton okButton;
        /// <summary>
        /// 取消按钮
        /// </summary>
        GeneralDialogFunctionButton cancelButton;

        /// <summary>
        /// 卖出装备ID列表
        /// </summary>
        List<int> sellEquipmentIDList;

        /// <summary>
        /// 设置标题，信息描述，设置回调函数
        /// </summary>
        public override void Awake() {
            CommonMenuUIData.TextSetting(base.transform.Find("TitleText"),
                sellDialogTitleID, CommonMenuUIData.highlightColor, true);
            CommonMenuUIData.TextSetting(base.transform.Find("DespText"),
                sellMessageID, CommonMenuUIData.highlightColor, true);

            // OK and Cancel are bound to the two callbacks below, and their captions use
            // localization IDs 10006 and 10040.
            okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), ConfirmSellCallBack);
            CommonMenuUIData.TextSetting(base.transform.Find("OkButton/DialogButtonText"), 10006, CommonMenuUIData.boldColor, true);
            cancelButton = new GeneralDialogFunctionButton(base.transform.Find("CancelButton"), CancelSellCallBack);
            CommonMenuUIData.TextSetting(base.transform.Find("CancelButton/DialogButtonText"), 10040, CommonMenuUIData.boldColor, true);
            base.Awake();
        }

        public override void Start() {
            base.Start();
        }

        /// <summary>
        /// 设置显示内容
        /// </summary>
        /// <param name="equipmentIDs"></param>
        public void Init(List<int> equipmentIDs) {
            // A null list becomes empty, so the price reads 0, the warning is hidden and OK sends
            // an empty list.
            if (equipmentIDs == null) {
                equipmentIDs = new List<int>();
            }
            sellEquipmentIDList = equipmentIDs;

            //出售收入
            int income = 0;
            //是否包含优质装备
            bool needWarning1 = false;
            //是否有词条装备
            bool needWarning2 = false;

            // For example, two items selling for 100 and 250, one of them rarity 3 and neither
            // with entries, give an income of 350 and the rare-item warning alone.
            for (int i = 0; i < equipmentIDs.Count; ++i) {
                EquipmentMetaBase equipment = EquipmentGeneralLogic.GetEquipmentMeta(equipmentIDs[i]);
                // IDs with no meta add nothing to the price or the warnings but stay in the list
                // that OK sends.
                if (equipment != null) {
                    // 计算总价
                    income += equipment.GetSellingPrice();

                    // 判断是否包含优质以上的装备
                    if (equipment.GetRarity() >= 3) {
                        // Rarity 3 or higher triggers the rare-item warning.
                        needWarning1 = true;
                    }

                    // 判断是否有词条
                    if (equipment.GetPropEntryNum() > 0) {
                        // Any item with at least one entry triggers the entry warning.
                        needWarning2 = true;
                    }
                }
            }

            // The price line is the localized label, a space, and the total.
            CommonMenuUIData.TextSetting(base.transform.Find("PriceText"),
                LocalizationGeneralLogicData.Mark_CN(priceInSellID) + " " + income, CommonMenuUIData.highlightColor, true);

            //显示警告信息
            if (needWarning1 && needWarning2 == true) {
                // Both warnings together use the combined text; otherwise the single warning that
                // applies is shown in red, and with neither the text is hidden by scaling it to
                // zero.
                CommonMenuUIData.TextSetting(base.transform.Find("WarningText"), warningText3, CommonMenuUIData.highlightRedColor, true);
            } else if (needWarning1) {
                CommonMenuUIData.TextSetting(base.transform.Find("WarningText"), warningText1, CommonMenuUIData.highlightRedColor, true);
            } else if (needWarning2) {
                CommonMenuUIData.TextSetting(base.transform.Find("WarningText"), warningText2, CommonMenuUIData.highlightRedColor, true);
            } else {
                base.transform.Find("WarningText").localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// 确认卖出
        /// </summary>
        public void ConfirmSellCallBack() {
            // The dialog is destroyed before the request is sent. The equipment box page must
            // exist with its tag, because FindWithTag returns null otherwise and the next calls
            // would throw.
            Destroy();
            RequestStatusManager.SendSellEquipmentRequest(sellEquipmentIDList);
            // After the request is sent, the page's sell list is cleared and the page is
            // refreshed.
            GameObject.FindWithTag("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().ClearSellList();
            GameObject.FindWithTag("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().RefreshForSell();
        }

        /// <summary>
        /// 取消卖出
        /// </summary>
        public void CancelSellCallBack() {
            Destroy();
        }

        /// <summary>
        /// 按钮检值
        /// </summary>
        public override void Update() {
            // Button checks pause while any of the three blocking dialogs is found by tag.
            base.Update();
            //连接中不能操作
            if (GameObject.FindWithTag("ConnectionDialog") != null
                    || GameObject.FindWithTag("ErrorDialog") != null
                    || GameObject.FindWithTag("ExceptionAlertDialog") != null) {
                return;
            }

            //判断各个按钮是否点按
            if (IsActive()) {
                // Buttons are polled only while IsActive reports true.
                okButton.CheckButton();
                cancelButton.CheckButton();
            }
        }

        /// <summary>
        /// 脚本销毁控制
        /// </summary>
        public override void Destroy() {
            base.Destroy();
        }
    }
}
