using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The server's replies for pets, the pet explorer, the egg machine, the market and the store,
    // set on the server stand-in and read by the program from its start on the main menu.
    [Collection("StandIn")]
    public class ShopAndPetReplyTests
    {
        // An exchange item as ExchangeItem.GetFromStream reads it: a non-equipment good (kind 2)
        // of the given price (its display item weapon 1), or of another kind and item (kind 1: equipment).
        internal static void Good(WriteStream w, short id, int price, short kind = 2, int item = 1)
        {
            w.WriteShort(id); w.WriteShort(id); w.WriteByte(0); w.WriteInt(1);
            w.WriteShort(kind); w.WriteInt(price); w.WriteShort(id); w.WriteInt(item); w.WriteByte(1); w.WriteByte(1); w.WriteByte(0);
        }

        internal static GameObject[] Named(string name)
        {
            // In the order they stand on the screen, left to right.
            return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).OrderBy(t => t.position.x).Select(t => t.gameObject).ToArray();
        }

        static void ToMainMenu(Boot boot)
        {
            boot.ToMainMenu();
            // The server's player data (level 1, 10 stamina, no crystals, 90 coins) and bag sync (an empty bag of 100 places).
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(0); w.WriteInt(90); w.WriteInt(0); }));
            boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(100); w.WriteByte(0); }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetMaxPropNum() == 100 && PlayerGeneralLogicV2.GetCoins() == 90));
        }

        [Fact]
        public void TheMarketListsTheServersGoodsAndABuyChangesTheCoins()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                int coins = PlayerGeneralLogicV2.GetCoins();
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(2); Good(w, 1, coins + 1); Good(w, 2, 1); }));
                boot.Server.SetReply(298, Boot.Body(w => { w.WriteByte(1); w.WriteInt(coins - 1); w.WriteShort(2); Good(w, 1, coins + 1); Good(w, 2, 1); }));
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
                Boot.Frames(2);
                // The equipment bar's store button.
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Store/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => Named("ReceiveButton").Length == 2));
                Assert.Equal(2, MarketGeneralLogic.GetItems().Count);
                Boot.Frames(10);

                // Too few coins for the first good: a notice, and nothing is sent.
                Boot.Tap(Named("ReceiveButton")[0]);
                Assert.NotNull(GameObject.FindWithTag("GeneralSingleButtonDialog"));
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralSingleButtonDialog").transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralSingleButtonDialog") == null));
                Boot.Frames(30);
                Assert.DoesNotContain(297, boot.Server.Received);

                Boot.Tap(Named("ReceiveButton")[1]);
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralDoubleButtonDialog").transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetCoins() == coins - 1));
            }
        }

        // The market lists an emblem (5001, item type 6) and a weapon: the emblem's icon, tapped, opens the
        // emblem detail dialog over the market, which stays open.
        [Fact]
        public void TheMarketsEmblemIconOpensTheEmblemDialogOverTheMarket()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(2); Good(w, 1, 1, 1, 5001); Good(w, 2, 1, 1, 1); }));
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
                Boot.Frames(2);
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Store/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => Named("EquipmentOnlyIconFrame(Clone)").Length == 2));
                Boot.Frames(10);
                Boot.Tap(Named("EquipmentOnlyIconFrame(Clone)")[0]);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewEmblemDetailDialog") != null, 5));
                Boot.Frames(10);
                Assert.NotNull(GameObject.Find("MarketPageManager"));
                Assert.Null(GameObject.Find("EquipmentDetailPageManager"));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
        }

        // A pet mission as SyncPetMissionListPacket reads it (PetMissionInfo's order).
        static void Mission(WriteStream w, short id)
        {
            w.WriteShort(0); w.WriteShort(id); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0);
            w.WriteInt(1); w.WriteInt(1); w.WriteInt(1); w.WriteInt(2500); w.WriteInt(10);
        }

        // A mission's award as PetMissionGetAwardReadPacket reads it: the mission of pets 7001 and 7002, with the
        // given result (4: no pet found; below 4 the server refuses it), 100 mora and 50 exp.
        static byte[] Award(int mission, byte result)
        {
            return Boot.Body(w => { w.WriteInt(mission); w.WriteInt(7001); w.WriteInt(7002); w.WriteByte(result); w.WriteInt(100); w.WriteInt(50); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteShort(0); });
        }

        // The server lists missions 1 and 2; from the map's task box, the explorer page's first mission, not started,
        // opens its detail page, whose start button shows start. Each pet frame, tapped, opens the select page, whose
        // first pet's select button fills it; the start, confirmed, sends the mission (235) with both pets, and the
        // server's begin reply (236: two seconds) shows it running (stop). Finished, the page asks to collect its award
        // (237): the server's refusal shows nothing, and the award, asked again, shows the finish page.
        [Fact]
        public void AMissionStartedWithTwoPetsRunsAndItsAwardShowsOnceFinished()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            StartWithPets(boot);
            boot.Server.Push(233, Boot.Body(w => { w.WriteShort(2); Mission(w, 1); Mission(w, 2); }));
            boot.Server.Push(234, Boot.Body(w => { w.WriteShort(0); w.WriteShort(0); }));
            try
            {
                Assert.True(Boot.Until(() => GameObject.Find("TaskButton") != null));
                Boot.Frames(40);
                Boot.Tap(GameObject.Find("TaskButton"));
                Assert.True(Boot.Until(() => GameObject.Find("TaskAchiBoxPageMenuBar") != null));
                Boot.Tap(GameObject.Find("TaskAchiBoxPageMenuBar").transform.Find("PetExplorerButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("PetExplorerBoxPageManager") != null));
                Assert.Equal(new[] { 1, 2 }, PetExplorerGeneralLogic.GetPetExplorerItemList().Select(e => e.id));
                GameObject[] frames = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "PetExplorerFrameButton(Clone)").OrderByDescending(t => t.position.y).Select(t => t.gameObject).ToArray();
                Assert.Equal(2, frames.Length);
                Boot.Frames(10);
                Boot.Tap(frames[0].transform.Find("BG").gameObject);
                GameObject detail = null;
                string start() => detail.transform.Find("StartButton/ButtonText").GetComponent<TextMesh>().text;
                Assert.True(Boot.Until(() => (detail = GameObject.Find("PetExplorerDetailPageManager")) != null));
                Assert.Equal("Text14311", start());
                int mission = PetExplorerGeneralLogic.GetSelectedId();
                boot.Server.SetReply(236, Boot.Body(w => { w.WriteByte(0); w.WriteInt(mission); w.WriteInt(7001); w.WriteInt(7002); w.WriteInt(2); w.WriteInt(5000); w.WriteInt(0); }));
                boot.Server.SetReply(238, Award(mission, 1));
                foreach (string slot in new[] { "EquipmentFrame1", "EquipmentFrame2" })
                {
                    Boot.Frames(10);
                    Boot.Tap(detail.transform.Find(slot).gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("PetSelectBoxPageManager") != null));
                    Boot.Frames(10);
                    Boot.Tap(Named("SelectButton")[0].transform.Find("ButtonUp").gameObject);
                    Assert.True(Boot.Until(() => (detail = GameObject.Find("PetExplorerDetailPageManager")) != null));
                }
                Boot.Frames(10);
                Boot.Tap(detail.transform.Find("StartButton/ButtonUp").gameObject);
                GameObject confirm = null;
                Assert.True(Boot.Until(() => (confirm = GameObject.FindWithTag("GeneralDoubleButtonDialog")) != null));
                Boot.Frames(30);
                Boot.Tap(confirm.transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => start() == "Text14341"));
                Assert.Single(boot.Server.Received, type => type == 235);
                Assert.Equal(new[] { 7001, 7002 }, PetExplorerGeneralLogic.GetPetExplorerItem(mission).GetPets());

                // Finished: the page's collect dialog, whose OK asks for the award; refused, then given.
                foreach (int asked in new[] { 1, 2 })
                {
                    GameObject collect = null;
                    Assert.True(Boot.Until(() => (collect = GameObject.FindWithTag("GeneralSingleButtonDialog")) != null));
                    Boot.Frames(30);
                    Boot.Tap(collect.transform.Find("OkButton").gameObject);
                    Assert.True(Boot.Until(() => boot.Server.Received.Count(type => type == 237) == asked));
                    if (asked == 1)
                    {
                        Boot.Frames(30);
                        Assert.Null(GameObject.FindWithTag("PetExplorerFinishPageManager"));
                        boot.Server.SetReply(238, Award(mission, 4));
                    }
                }
                Assert.True(Boot.Until(() => GameObject.FindWithTag("PetExplorerFinishPageManager") != null));
                Assert.Equal(100, PetExplorerGeneralLogic.CurrentAward.GetMora());
                Boot.Frames(10);
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        [Fact]
        public void ADrawsReplyOpensTheEggAnimationOnTheDrawnItem()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                // The draw at the low machine (tier 1) gives weapon 1 at level 1.
                boot.Server.SetReply(63, Boot.Body(w => { w.WriteByte(1); w.WriteByte(0); w.WriteShort(1); w.WriteInt(1); w.WriteShort(1); }));
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab2/TabUp").gameObject);
                Boot.Frames(2);
                Boot.Tap(GameObject.FindWithTag("MachinePageManager").transform.Find("LowMachine").gameObject);
                GameObject dialog = GameObject.Find("LowMachineDialog");
                Boot.Frames(30);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EggMachineAniPageManager") != null));
                Boot.Frames(10);
                Assert.NotNull(GameObject.Find("EggMachine(Clone)"));
            }
        }

        // A pet as PetItem.fromReadStream reads it: the given pet at the given level and exp.
        static void Pet(WriteStream w, short id, short level, int exp = 0)
        {
            w.WriteShort(id); w.WriteShort(level); w.WriteInt(exp); w.WriteShort(100); w.WriteShort(0);
            w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteShort(0);
        }

        // The player data (57) with 100 coins, a bag (59) of the pet food 3001 (uids 201, 202) and the
        // pet bag (210): pets 7001, at level 1 with 10 of its 100 exp eaten, and 7002.
        static void StartWithPets(Boot boot)
        {
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(0); w.WriteInt(100); w.WriteInt(0); }));
            boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(30); w.WriteByte(2); EquipmentReplyTests.Item(w, 4, 3001, 201, 1); EquipmentReplyTests.Item(w, 4, 3001, 202, 1); }));
            boot.Server.Push(210, Boot.Body(w => { w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(2); Pet(w, 7001, 1, 10); Pet(w, 7002, 1); w.WriteShort(0); }));
            Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7002) != null && EquipmentGeneralLogic.GetEquipment(202) != null && PlayerGeneralLogicV2.GetCoins() == 100));
        }

        // The power-up box lists the two pets; the first's detail page's power-up button opens its power-up page, whose
        // button sends nothing with no food picked; the food picked in the material box, it feeds the pet
        // (215), and the server's reply sets its level.
        [Fact]
        public void FeedingAPetFromItsDetailPageSetsTheLevelTheServersReplySays()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            StartWithPets(boot);
            // The feeding's reply: a small bonus, and the pet at level 3.
            boot.Server.SetReply(216, Boot.Body(w => { w.WriteByte(0); w.WriteByte((byte)FeedPetEffectType.SmallBonus); w.WriteInt(10); w.WriteShort(1); Pet(w, 7001, 3); }));
            try
            {
                PageJobTests.TapTopButton(1, "Power-Up");
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                Boot.Tap(TapLayoutTests.ItemFrames()[0].gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") != null));
                EquipmentVipJobTests.TapNamed("FunctionButton");
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentPowerUpPageManager") != null));
                Assert.Equal(7001, MonoEquipmentPowerUpPageManager.GetMainEquipmentUID());
                EquipmentVipJobTests.TapNamed("PowerUpButton(Clone)");
                Boot.Frames(10);
                Assert.DoesNotContain(215, boot.Server.Received);
                // The first material frame opens the material box, which lists the two foods; one picked,
                // the box's back returns to the power-up page.
                Boot.Tap(Named("EquipmentFrame(Clone)")[0]);
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                Boot.Tap(TapLayoutTests.ItemFrames()[0].gameObject);
                EquipmentVipJobTests.TapNamed("BackButton(Clone)");
                EquipmentVipJobTests.TapNamed("PowerUpButton(Clone)");
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7001).GetLevel() == 3));
                Assert.Single(boot.Server.Received, type => type == 215);
                Assert.True(RequestStatusManager.IsFinished(RequestStatusManager.FEED_PET_REQUEST_ID));
                // The fed pet's power-up animation page opens, and at its end the pet's result page, with its level
                // and its synchronisation (its level of its top level, 10).
                Assert.NotNull(GameObject.FindWithTag("EquipmentPowerUpAniManager"));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentPowerUpResultPageManager") != null));
                Assert.True(Boot.Until(() => UnityEngine.Object.FindObjectsOfType<TextMesh>().Any(t => t.text == "Text100243 Text1002510")));
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<TextMesh>(), t => t.text == "Text10994 3 / 10");
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The pet bag's full sync (210) lists the pets the player holds: after two, one that lists only 7002 leaves
        // the pet box with 7002 alone.
        [Fact]
        public void AFullPetSyncDropsAPetItNoLongerLists()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            StartWithPets(boot);
            try
            {
                boot.Server.Push(210, Boot.Body(w => { w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1); Pet(w, 7002, 1); w.WriteShort(0); }));
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7001) == null));
                PageJobTests.TapTopButton(1, "PetBox");
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 1));
                Boot.Frames(10);
                Assert.Single(TapLayoutTests.ItemFrames());
                Assert.NotNull(PetMeta.GetPetMeta(7002));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // Pet 7001 evolves into 7002 with the chip 8001 (PetEvolveData, EvolveData). The evolve box lists the pet, whose
        // detail page's evolve button opens its evolve page. With no chip, the page warns that a material is missing and
        // its button sends nothing; back, a sync of two chips (8001, 8002) puts both in the bag, the page opened again
        // finds the chip held and its button sends the evolve (217), and the reply (218) gives pet 7002 in 7001's place.
        [Fact]
        public void APetEvolvesFromTheEvolveBoxAsTheReplySays()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            boot.Server.Push(210, Boot.Body(w => { w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1); Pet(w, 7001, 1); w.WriteShort(0); }));
            boot.Server.SetReply(218, Boot.Body(w => { w.WriteByte(0); w.WriteShort(1); Pet(w, 7002, 1); }));
            Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7001) != null));
            try
            {
                PageJobTests.TapTopButton(1, "Evo");
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 1));
                Boot.Tap(TapLayoutTests.ItemFrames()[0].gameObject);
                EquipmentVipJobTests.TapNamed("FunctionButton");
                GameObject page = null;
                Assert.True(Boot.Until(() => (page = GameObject.Find("EquipmentEvoUpPageManager")) != null));
                Boot.Frames(10);
                Assert.Equal("Text10152", page.transform.Find("GeneralWarningText").GetComponent<TextMesh>().text);
                Boot.Tap(GameObject.Find("EvoUpButton").transform.Find("ButtonUp").gameObject);
                Boot.Frames(10);
                Assert.DoesNotContain(217, boot.Server.Received);

                boot.Server.Push(210, Boot.Body(w => { w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1); Pet(w, 7001, 1); w.WriteShort(2); w.WriteInt(8001); w.WriteInt(1); w.WriteInt(8002); w.WriteInt(2); }));
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipmentMeta(PetChipMeta.GetPetIDByMID(8001)) != null));
                Assert.Equal(2, (EquipmentGeneralLogic.GetEquipmentMeta(PetChipMeta.GetPetIDByMID(8002)) as PetChipMeta).GetPetID());
                EquipmentVipJobTests.TapNamed("BackButton(Clone)");
                EquipmentVipJobTests.TapNamed("FunctionButton");
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentEvoUpPageManager") != null));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("EvoUpButton").transform.Find("ButtonUp").gameObject);
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7002) != null));
                Assert.Single(boot.Server.Received, type => type == 217);
                Assert.Null(PetMeta.GetPetMeta(7001));
                // The evolve animation turns into the evolved pet's show page, and that into its detail page.
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentEvoUpAniManager") != null));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentShowAniPageManager") != null));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") != null));
                Assert.Null(GameObject.FindWithTag("EquipmentEvoUpAniManager"));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // With no pet the pet box's button only tells so (its OK leaves the bar); with two, the box lists them
        // and its detail page's buttons each do their own job: a skill tab shows its own skill, the sync
        // button asks to confirm (cancel sends nothing, OK sends the full sync (213), whose reply sets the
        // pet), and the back returns to the pet box.
        [Fact]
        public void ThePetBoxsPetDetailPagesButtonsEachDoTheirOwnJob()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            try
            {
                PageJobTests.TapTopButton(1, "PetBox");
                Assert.NotNull(GameObject.FindWithTag("GeneralSingleButtonDialog"));
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralSingleButtonDialog").transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralSingleButtonDialog") == null));
                Assert.NotNull(GameObject.FindWithTag("EquipmentTopButtonScroller"));
                Assert.Null(GameObject.Find("EquipmentBoxPageManager"));

                StartWithPets(boot);
                PageJobTests.TapTopButton(1, "PetBox");
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                Boot.Tap(TapLayoutTests.ItemFrames()[0].gameObject);
                GameObject detail = null;
                Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("EquipmentDetailPageManager")) != null));
                Transform tabs = detail.transform.Find("SkillTabManger(Clone)");
                Transform[] skills() => Enumerable.Range(0, tabs.childCount).Select(tabs.GetChild).Where(t => t.name == "SkillTab(Clone)").ToArray();
                Assert.Equal(5, skills().Length);
                Boot.Frames(10);
                Boot.Tap(tabs.Find("Skill2/TabUp").gameObject);
                Boot.Frames(2);
                Assert.Equal(new[] { false, true, false, false, false }, skills().Select(t => t.localScale == Vector3.one));

                // The full sync's reply: the pet at its top level, 10.
                boot.Server.SetReply(214, Boot.Body(w => { w.WriteByte(0); w.WriteShort(1); Pet(w, 7001, 10); }));
                foreach (string button in new[] { "RightButton", "LeftButton" })
                {
                    EquipmentVipJobTests.TapNamed("PetSynUpButton(Clone)");
                    GameObject confirm = null;
                    Assert.True(Boot.Until(() => (confirm = GameObject.FindWithTag("GeneralDoubleButtonDialog")) != null));
                    Boot.Frames(30);
                    Boot.Tap(confirm.transform.Find(button).gameObject);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralDoubleButtonDialog") == null));
                    Boot.Frames(10);
                    Assert.Equal(button == "LeftButton", boot.Server.Received.Contains(213));
                }
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7001).GetLevel() == 10));
                Assert.Single(boot.Server.Received, type => type == 213);

                EquipmentVipJobTests.TapNamed("BackButton(Clone)");
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") == null && TapLayoutTests.ItemFrames().Length == 2));
            }
            finally
            {
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The server's check of the receipt: a success (kind 1) of 60 crystals, named, with no heroes.
        internal static readonly byte[] ReceiptCheck = Boot.Body(w =>
        {
            w.WriteInt((1 << 28) | 60);
            VAR_DATA_STRING name = new VAR_DATA_STRING();
            name.SetData(System.Text.Encoding.UTF8.GetBytes("60"), 2);
            w.WriteString(name);
            w.WriteInt(60); w.WriteInt(6); w.WriteShort(0); w.WriteShort(0);
        });

        [Fact]
        public void APaidReceiptEndsAsTheServersCheckSays()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(73, ReceiptCheck);
                ToMainMenu(boot);
                int hardCoin = PlayerGeneralLogicV2.GetHardCoin();
                TheBaseAccountManager googlePlay = new TheFacebookGooglePlayAccountManager("gameoneV3");
                TheBaseAccountManager.GetInstance()._GetCallbackHandler().SetAccountManager(googlePlay);
                try
                {
                    GooglePlayBilling.BillingClient.SetPaidForTest(true);
                    googlePlay.Pay("HardCoin60", "60", 6f);
                    Assert.True(Boot.Until(() => GameObject.Find("IAPSuccessDialog") != null));
                    Assert.Contains(72, boot.Server.Received);
                    // The receipt is ended; the crystals come with the server's own sync, not from the receipt.
                    Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                    Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
                }
                finally
                {
                    GooglePlayBilling.BillingClient.SetPaidForTest(false);
                    BankGeneralLogicV2.DeleteIapReceipt();
                }
            }
        }

        // The server lists mission 2 with an award, then mission 1 as newly begun: the explorer page flies mission
        // 1's frame in at the head of the list. A sync that lists no mission running before that frame has landed
        // takes it off the page, which keeps mission 2's, with no exception or error logged.
        [Fact]
        public void AMissionThatEndsWhileItsFrameFliesInLeavesTheExplorerPage()
        {
            using Boot boot = new Boot();
            boot.ToMainMenu();
            boot.Server.Push(233, Boot.Body(w => { w.WriteShort(1); Mission(w, 2); }));
            boot.Server.Push(234, Boot.Body(w => { w.WriteShort(0); w.WriteShort(0); }));
            boot.Server.Push(234, Boot.Body(w => { w.WriteShort(1); w.WriteShort(1); w.WriteShort(1); w.WriteInt(60); }));
            Assert.True(Boot.Until(() => PetExplorerGeneralLogic.GetPOPCount() > 0 && GameObject.Find("TaskButton") != null));
            Boot.Frames(40);
            Boot.Tap(GameObject.Find("TaskButton"));
            Assert.True(Boot.Until(() => GameObject.Find("TaskAchiBoxPageMenuBar") != null));
            Boot.Tap(GameObject.Find("TaskAchiBoxPageMenuBar").transform.Find("PetExplorerButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("PetExplorerBoxPageManager") != null && PetExplorerGeneralLogic.GetPOPCount() == 0));
            boot.Server.Push(234, Boot.Body(w => { w.WriteShort(0); w.WriteShort(0); }));
            Assert.True(Boot.Until(() => !PetExplorerGeneralLogic.IsInPop(1)));
            Boot.Frames(150);
            Assert.Equal(1, Named("PetExplorerFrameButton(Clone)").Count(frame => frame.transform.localScale != Vector3.zero));
            Assert.Empty(boot.Logged);
        }
    }
}
