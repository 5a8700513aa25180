using System;
using System.Collections.Generic;
using System.Linq;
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

        // The server's product list, its reply to the store's ask (308): two ids with their prices.
        static readonly byte[] Products = Boot.Body(w => { w.WriteShort(2); Product(w, "HardCoin60", "6"); Product(w, "HardCoin330", "30"); });

        // A level's fight short of stamina opens the charge; its buy, with too few crystals, sends for the product
        // list and opens the store, which has the server's two.
        [Fact]
        public void TheChargeWithTooFewCrystalsOpensTheStoreWithTheServersProducts()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(76, Products);
                boot.ToMainMenu();
                // The server's player data: level 1, no stamina, no crystals, 90 coins.
                boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(90); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabc() == 0 && PlayerGeneralLogicV2.GetCoins() == 90 && GameObject.FindWithTag("MapPageManager") != null));
                Boot.Frames(10); // the map takes a tap once it ran its steps after a level, one a frame
                Boot.Tap(GameObject.FindGameObjectsWithTag("MapLevelButton")[0]);
                GameObject detail = null;
                Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("LevelDetailPageManager")) != null && !RequestStatusManager.Waiting()));
                Boot.Tap(detail.transform.Find("FightButton").gameObject);
                GameObject charge = null;
                Assert.True(Boot.Until(() => (charge = GameObject.Find("ChargeStaminaDialog")) != null && charge.GetComponent<MonoGeneralDoubleButtonDialog>().IsActive()));
                Boot.Tap(charge.transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("StoreItemBoxPageManager") != null));
                Assert.DoesNotContain(75, boot.Server.Received);
                Assert.Contains(308, boot.Server.Received);
                Assert.Equal(new[] { "HardCoin60", "HardCoin330" }, BankGeneralLogicV2.GetStoreItemMergeListReference().ConvertAll(item => item.GetProductID()));
                // Later tests find the player with stamina (10).
                ShellPageTests.SetHardCoins(boot, 0);
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabc() == 10));
            }
        }

        // In a level, felled with fewer crystals than a revive's 60 (a bank tier), the save-me dialog offers that
        // tier; its buy opens the level's buy dialog, whose OK buys the tier (the store's product of the tier's id,
        // once the store was seen) through the channel: Google Play answers unpaid, so no receipt, no crystals.
        [Fact]
        public void AFelledPlayersPurchaseInTheLevelStaysUnpaid()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(76, Products);
                LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot, atMenu: () =>
                {
                    PageJobTests.TapTopButton(4, "StoreItemBox");
                    Assert.True(Boot.Until(() => BankGeneralLogicV2.GetStoreItemMergeListReference().Count == 2));
                    PageJobTests.TapTab(0);
                });
                MonoSaveMeDialog saveMe = LevelReplyTests.FallToTheEnemies(level);
                Boot.Tap(saveMe.transform.Find("Buy60HCButton/ButtonUp").gameObject);
                Assert.Equal(4, LevelGeneralLogicV2.zpb()); // the tier of 60 crystals (HardCoin60)
                GameObject buy = null;
                Assert.True(Boot.Until(() => (buy = GameObject.Find("LevelBuyHCDialog(Clone)")) != null && buy.GetComponent<MonoBuyHCDialog>().IsActive()));
                Boot.Tap(buy.transform.Find("OkButton/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("LevelBuyHCDialog(Clone)") == null));
                Assert.True(LevelGeneralLogicV2.aqka());
                Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                Assert.Equal(0, PlayerGeneralLogicV2.GetHardCoin());
                // Unpaid, the level's wait for the crystals runs out and it is back at the save-me.
                Assert.True(Boot.Until(() => !LevelGeneralLogicV2.aqka() && level.arom(), 60));
            }
        }

        // In the store opened from the other bar, a buy that Google Play answers unpaid ends its purchase and grants
        // nothing, so the page's next buy, paid, sends its receipt for the server's check (72).
        [Fact]
        public void AStoreBuyAnsweredUnpaidLetsTheNextBuyPaidSendItsReceipt()
        {
            using (Boot boot = new Boot())
            {
                try
                {
                    boot.Server.SetReply(76, Products);
                    boot.Server.SetReply(73, ShopAndPetReplyTests.ReceiptCheck);
                    PageJobTests.ToMainMenu(boot);
                    int hardCoin = PlayerGeneralLogicV2.GetHardCoin();
                    OtherPageJobTests.OpenStore(boot, 3);
                    Boot.Tap(OtherPageJobTests.StoreTiles()[1].Find("BuyButton").gameObject);
                    Boot.Frames(30); // the answer, and a button takes a tap at most every 0.3 seconds
                    Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                    Assert.DoesNotContain(72, boot.Server.Received);
                    Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
                    BillingClient.SetPaidForTest(true);
                    Boot.Tap(OtherPageJobTests.StoreTiles()[1].Find("BuyButton").gameObject);
                    Assert.True(Boot.Until(() => boot.Server.Received.Contains(72)));
                    Assert.Empty(boot.Logged);
                }
                finally
                {
                    BillingClient.SetPaidForTest(false);
                    BankGeneralLogicV2.DeleteIapReceipt();
                }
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
