using System.Collections.Generic;
using GooglePlayBilling;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The store: the bank opened from a screen, a purchase started by the buy dialog, which the
    // channel's pay SDK leaves unpaid, and the Google Play receipt that waits for the server's check.
    [Collection("StandIn")]
    public class StoreJobTests
    {
        public StoreJobTests() { StandIn.Reset(); }

        [Fact]
        public void StoreOpensAndAPurchaseStaysUnpaidAndGrantsNothing()
        {
            GeneralLogicManagerV2.InitLocalCustomUser();
            int hardCoin = PlayerGeneralLogicV2.GetHardCoin();
            // Too few crystals for stamina: the screen sends for the product list and opens the bank.
            MonoChargeStaminaPageManager stamina = new GameObject("ChargeStaminaPageManager").AddComponent<MonoChargeStaminaPageManager>();
            stamina.Init(1);
            stamina.ChargeStaminaCallBack();
            StandIn.Frame(1f / 30f);
            Assert.Null(GameObject.Find("StoreItemBoxPageManager"));
            // The server's product list: ids with their prices.
            BankGeneralLogicV2.MergeProductIIDList(new List<StoreItem> { new StoreItem("HardCoin60", string.Empty, "6", 0, 0, 0, 0, 0, 0, 0) }, new List<string> { "HardCoin60" });
            for (int i = 0; i < 3; i++) StandIn.Frame(1f / 30f);
            Assert.NotNull(GameObject.Find("StoreItemBoxPageManager"));

            // The in-level buy dialog buys the chosen tier (index 4, HardCoin60) through the channel (Google Play: unpaid, no receipt).
            LevelGeneralLogicV2.BuyHardCoin(4);
            MonoBuyHCDialog dialog = (Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LevelBuyHCDialog")) as GameObject).GetComponent<MonoBuyHCDialog>();
            StandIn.Frame(1f / 30f);
            dialog.OkCallBack();
            for (int i = 0; i < 3; i++) StandIn.Frame(1f / 30f);
            Assert.True(LevelGeneralLogicV2.aqka());
            LevelGeneralLogicV2.znh(false);
            Assert.Null(BankGeneralLogicV2.GetIapReceipt());
            Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
        }

        [Fact]
        public void GooglePlayReceiptWaitsForTheServerAndBlocksASecondPurchase()
        {
            GeneralLogicManagerV2.InitLocalCustomUser();
            TheBaseAccountManager googlePlay = new TheFacebookGooglePlayAccountManager("gameoneV3");
            TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountManager(googlePlay);
            googlePlay.Pay("HardCoin60", "60", 6f);
            StandIn.Frame(1f / 30f);
            StandIn.Frame(1f / 30f);
            Assert.Null(BankGeneralLogicV2.GetIapReceipt());
            try
            {
                BillingClient.SetPaidForTest(true);
                googlePlay.Pay("HardCoin60", "60", 6f);
                StandIn.Frame(1f / 30f);
                StandIn.Frame(1f / 30f);
                // Paid: the receipt is kept for the server to check and grant; nothing is granted here.
                Assert.Contains("\"productId\":\"HardCoin60\"", BankGeneralLogicV2.GetIapReceipt());
                googlePlay.Pay("HardCoin330", "330", 30f);
                StandIn.Frame(1f / 30f);
                StandIn.Frame(1f / 30f);
                Assert.DoesNotContain("HardCoin330", BankGeneralLogicV2.GetIapReceipt());
            }
            finally
            {
                BillingClient.SetPaidForTest(false);
                BankGeneralLogicV2.DeleteIapReceipt();
            }
        }
    }
}
