using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The equipment tab's box, detail page, sell and break down dialogs and the emblem dialog, each
    // reached from the program's start by taps where each object stands: every tap does the job of
    // the one button under it.
    [Collection("StandIn")]
    public class EquipmentTapTests
    {
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        // A tap on the box's frame of the item of this uid.
        static void TapItem(int uid)
        {
            MonoEquipmentBoxPageManager box = GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>();
            List<EquipmentFrame> frames = (List<EquipmentFrame>)typeof(MonoEquipmentBoxPageManager).GetField("m_EquipFrameList", Own).GetValue(box);
            Boot.Tap(frames.First(f => f.GetKeyWord() == uid.ToString()).GetGameObject());
            Boot.Frames(2);
        }

        static void TapButton(GameObject button) => Boot.Tap(button.transform.Find("ButtonUp").gameObject);

        // A tap on a dialog's button, once the dialog has scaled in; it closes the dialog, and the
        // page under it takes taps again after 0.3 s, as a button takes no second tap before.
        static void TapDialogButton(string dialog, string button)
        {
            Boot.Frames(30);
            Boot.Tap(GameObject.Find(dialog).transform.Find(button + "/DialogButtonUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find(dialog) == null));
            Boot.Frames(10);
        }

        // The box: its sort button opens the sort panel, whose tapped type alone sorts the box; its
        // filter tabs (all, weapons, costumes, skills) filter it.
        [Fact]
        public void TheBoxsSortTypeAndFilterTabsEachDoTheirOwnJob()
        {
            using (Boot boot = new Boot())
            {
                TapLayoutTests.OpenBox(boot, "Box");
                TapButton(GameObject.Find("SortButton"));
                Assert.NotNull(GameObject.FindWithTag("SortPanel"));
                TapButton(GameObject.Find("SortPanel").transform.Find("SortType2").gameObject);
                Assert.Equal(EquipmentGeneralLogic.EQUIPMENT_UID_SORT_TYPE, EquipmentGeneralLogic.m_sortIndex);
                Assert.Null(GameObject.FindWithTag("SortPanel"));
                Assert.NotNull(GameObject.Find("EquipmentBoxPageManager"));

                Transform bar = GameObject.Find("EquipFilterTabManager(Clone)").transform;
                Boot.Tap(bar.Find("Filter3/TabUp").gameObject);
                Boot.Frames(1);
                Assert.Empty(TapLayoutTests.ItemFrames());
                Boot.Tap(bar.Find("Filter2/TabUp").gameObject);
                Boot.Frames(1);
                Assert.Equal(2, TapLayoutTests.ItemFrames().Length);
            }
        }

        // The power-up and evolve boxes: a tapped item's detail page offers the box's own job, whose
        // button opens its page.
        [Fact]
        public void TheDetailPagesButtonOpensThePageOfItsBox()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                foreach ((string box, string page) in new[] { ("Power-Up", "EquipmentPowerUpPageManager"), ("Evo", "EquipmentEvoUpPageManager") })
                {
                    PageJobTests.TapTab(1);
                    Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find(box + "/ButtonUp").gameObject);
                    Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                    TapItem(101);
                    TapButton(GameObject.Find("FunctionButton"));
                    Assert.True(Boot.Until(() => GameObject.Find(page) != null));
                    Assert.Null(GameObject.FindWithTag("EquipmentDetailPageManager"));
                    Assert.Null(GameObject.Find("EquipmentBoxPageManager"));
                }
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The sell box: the sell bar's button asks to confirm selling the picked item; the dialog takes
        // no tap while it scales in, then Cancel sells nothing, OK sells it, and it is gone.
        [Fact]
        public void TheSellDialogsCancelKeepsAndItsOkSellsThePickedItem()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(304, Boot.Body(w => { w.WriteShort(1); w.WriteInt(101); w.WriteInt(777); }));
                TapLayoutTests.OpenBox(boot, "Sell");
                TapItem(101);
                Transform sell = GameObject.Find("EquipmentBoxSellContent").transform;
                Assert.True(Boot.Until(() => sell.position.y == -320f));
                foreach (string button in new[] { "CancelButton", "OkButton" })
                {
                    TapButton(sell.Find("ConfirmBtn").gameObject);
                    // While it scales in, the dialog takes no tap.
                    Boot.Tap(GameObject.Find("SellEquipmentDialog").transform.Find(button + "/DialogButtonUp").gameObject);
                    Assert.NotNull(GameObject.Find("SellEquipmentDialog"));
                    TapDialogButton("SellEquipmentDialog", button);
                }
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetTotalNum() == 1));
                Assert.Null(EquipmentGeneralLogic.GetEquipment(101));
                Assert.Equal(777, PlayerGeneralLogicV2.GetCoins());
                Assert.Single(boot.Server.Received, type => type == 304);
            }
        }

        // The market's break down tab: a tapped item's break down button shows what it gives (50 coins,
        // two materials); Cancel closes that, OK breaks the item down and, on the reply, shows the
        // pistol it gave by its kind (1), not its uid.
        [Fact]
        public void TheBreakDownDialogsCancelClosesAndItsOkLeadsToTheShowPage()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(292, Boot.Body(w =>
                {
                    w.WriteShort(1); w.WriteInt(101); w.WriteInt(50); w.WriteByte(2);
                    for (int i = 0; i < 2; i++) { w.WriteShort(0); w.WriteInt(1); w.WriteShort(4); w.WriteInt(3001 + i); w.WriteByte(1); w.WriteByte(4); w.WriteByte(0); }
                }));
                boot.Server.SetReply(294, Boot.Body(w => { w.WriteShort(1); w.WriteInt(101); w.WriteShort(0); w.WriteInt(50); w.WriteShort(1); w.WriteInt(102); w.WriteShort(1); }));
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(0); })); // the market's goods: none
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                int coins = PlayerGeneralLogicV2.GetCoins();
                PageJobTests.TapTab(1);
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Store/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("MarketPageManager") != null && boot.Server.Received.Contains(219)));
                Boot.Frames(5);
                Boot.Tap(GameObject.Find("EquipFilterTabManager(Clone)").transform.Find("Filter3/TabUp").gameObject);
                Boot.Frames(2);
                TapItem(101);
                foreach (string button in new[] { "CancelButton", "OkButton" })
                {
                    TapButton(GameObject.Find("FunctionButton"));
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("BreakDownEquipmentRewardDialog") != null));
                    TapDialogButton("BreakDownEquipmentRewardDialog", button);
                }
                Assert.Null(EquipmentGeneralLogic.GetEquipment(101));
                Assert.Equal(coins + 50, PlayerGeneralLogicV2.GetCoins());
                Assert.Single(boot.Server.Received, type => type == 293);
                GameObject show = null;
                Assert.True(Boot.Until(() => (show = GameObject.FindWithTag("EquipmentShowAniPageManager")) != null, 20));
                Assert.Equal(1, typeof(MonoEquipmentShowAniPageManager).GetField("equipID", Own).GetValue(show.GetComponent<MonoEquipmentShowAniPageManager>()));
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The emblem box: a tapped emblem's dialog; its first button only closes it, its second
        // equips the emblem.
        [Fact]
        public void TheEmblemDialogsFirstButtonClosesAndItsSecondEquips()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(208, Boot.Body(w => { w.WriteByte(0); w.WriteInt(4); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(205, Boot.Body(w => { w.WriteShort(2); w.WriteInt(3); w.WriteInt(4); }));
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetEmblemBox().Count == 2));
                PageJobTests.TapTab(4);
                Boot.Tap(GameObject.FindWithTag("OtherTopButtonScroller").transform.Find("Emblem/ButtonUp").gameObject);
                Boot.Frames(3);
                MonoEmblemBoxPageManager box = GameObject.Find("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>();
                GameObject frame = ((List<EmblemFrame>)typeof(MonoEmblemBoxPageManager).GetField("m_emblemFrames", Own).GetValue(box)).First(f => f.GetValueToString() == "4").GetTrans().gameObject;
                foreach (string button in new[] { "Button1", "Button2" })
                {
                    Boot.Tap(frame);
                    Boot.Frames(2);
                    TapButton(GameObject.FindWithTag("ViewEmblemDetailDialog").transform.Find(button).gameObject);
                    Boot.Frames(10); // a frame takes no second tap within 0.3 s
                    Assert.Null(GameObject.FindWithTag("ViewEmblemDetailDialog"));
                }
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetCurEmblemId() == 4));
                Assert.Single(boot.Server.Received, type => type == 207);
            }
        }

        // The market's break down tab: its back closes the list and the market and brings back the
        // equipment bar, with no exception or error logged.
        [Fact]
        public void TheBreakDownTabsBackClosesTheMarket()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(0); })); // the market's goods: none
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                PageJobTests.TapTab(1);
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Store/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("MarketPageManager") != null && boot.Server.Received.Contains(219)));
                Boot.Frames(5);
                Boot.Tap(GameObject.Find("EquipFilterTabManager(Clone)").transform.Find("Filter3/TabUp").gameObject);
                Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                Boot.Frames(10);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.Find("MarketPageManager") == null && GameObject.Find("EquipmentTopBtnManager") != null));
                Assert.Null(GameObject.Find("EquipmentBoxPageManager"));
                Assert.Empty(boot.Logged);
                EquipmentReplyTests.ForgetSavedBag();
            }
        }
    }
}
