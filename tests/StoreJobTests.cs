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

        // A text as the server writes it: its UTF-8 length, then its bytes.
        static void Text(WriteStream w, string text)
        {
            VAR_DATA_STRING data = new VAR_DATA_STRING();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            data.SetData(bytes, (short)bytes.Length);
            w.WriteString(data);
        }

        // A product as GetStoreProductIDListReadPacket reads it: id, name, price, then its seven numbers.
        static void Product(WriteStream w, string id, string price)
        {
            Text(w, id); Text(w, string.Empty); Text(w, price);
            for (int i = 0; i < 7; i++) w.WriteInt(0);
        }

        [Fact]
        public void StoreOpensAndAPurchaseStaysUnpaidAndGrantsNothing()
        {
            using (Boot boot = new Boot())
            {
                // The server's product list, its reply to the store's ask (308): two ids with their prices.
                boot.Server.SetReply(76, Boot.Body(w => { w.WriteShort(2); Product(w, "HardCoin60", "6"); Product(w, "HardCoin330", "30"); }));
                boot.ToMainMenu();
                // The server's player data: level 1, 10 stamina, no crystals, 90 coins.
                boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(0); w.WriteInt(90); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetHardCoin() == 0 && PlayerGeneralLogicV2.GetCoins() == 90));
                int hardCoin = PlayerGeneralLogicV2.GetHardCoin();
                // Too few crystals for stamina: the screen sends for the product list and opens the bank.
                MonoChargeStaminaPageManager stamina = new GameObject("ChargeStaminaPageManager").AddComponent<MonoChargeStaminaPageManager>();
                stamina.Init(1);
                stamina.ChargeStaminaCallBack();
                Assert.True(Boot.Until(() => GameObject.Find("StoreItemBoxPageManager") != null));
                Assert.Contains(308, boot.Server.Received);
                Assert.Equal(new[] { "HardCoin60", "HardCoin330" }, BankGeneralLogicV2.GetStoreItemMergeListReference().ConvertAll(item => item.GetProductID()));

                // The in-level buy dialog buys the chosen tier (index 4, HardCoin60) through the channel (Google Play: unpaid, no receipt).
                LevelGeneralLogicV2.BuyHardCoin(4);
                MonoBuyHCDialog dialog = (Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/LevelBuyHCDialog")) as GameObject).GetComponent<MonoBuyHCDialog>();
                Boot.Frames(1);
                dialog.OkCallBack();
                Boot.Frames(3);
                Assert.True(LevelGeneralLogicV2.aqka());
                LevelGeneralLogicV2.znh(false);
                Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
            }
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
