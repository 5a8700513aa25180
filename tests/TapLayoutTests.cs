using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // Taps where each object stands, from the program's start: the box's frames stand at their places in
    // its list, the main menu's tabs clear of the pages' bottom buttons, and the buttons placed for the
    // 1136-wide screen's edges on it; each tap does its own button's job alone.
    [Collection("StandIn")]
    public class TapLayoutTests
    {
        // No tab was opened over the page by the tap: the other tabs' pages and bars are not up.
        static void NoTabOpened()
        {
            foreach (string tab in new[] { "EquipmentTopBtnManager", "MachinePageManager", "FriendTopBtnManager", "OtherTopBtnManager" })
                Assert.Null(GameObject.Find(tab));
        }

        // The box's frames that show an item, left to right.
        internal static Transform[] ItemFrames()
        {
            return Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("EquipmentFrame") && t.gameObject.activeInHierarchy
                && t.Find("EmptySprite").localScale == Vector3.zero).OrderBy(t => t.position.x).ToArray();
        }

        // The bag's two pistols (101, 102), then the equipment tab and its bar's button.
        internal static void OpenBox(Boot boot, string button)
        {
            PageJobTests.ToMainMenu(boot);
            PageJobTests.FillBag(boot);
            PageJobTests.TapTab(1);
            Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find(button + "/ButtonUp").gameObject);
            Assert.True(Boot.Until(() => ItemFrames().Length == 2));
        }

        static EquipmentMetaBase Shown(GameObject detail)
        {
            return (EquipmentMetaBase)typeof(MonoEquipmentDetailPageManager).GetField("equipment", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(detail.GetComponent<MonoEquipmentDetailPageManager>());
        }

        // A tap on each of the box's two items opens that item's detail alone; the detail's back returns to the box.
        [Fact]
        public void EachOfTheBoxsItemsOpensItsOwnDetail()
        {
            using Boot boot = new Boot();
            OpenBox(boot, "Box");
            List<int> shown = new List<int>();
            for (int i = 0; i < 2; i++)
            {
                Boot.Tap(ItemFrames()[i].gameObject);
                GameObject detail = null;
                Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("EquipmentDetailPageManager")) != null));
                shown.Add(Shown(detail).GetUID());
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") == null && ItemFrames().Length == 2));
            }
            Assert.Equal(new[] { 101, 102 }, shown.OrderBy(uid => uid));
            EquipmentReplyTests.ForgetSavedBag();
        }

        // The detail's function button (the box's: protect) locks the item shown, and the sell bar's confirm
        // asks to sell the item picked; neither reopens the equipment tab or opens another.
        [Fact]
        public void TheDetailsFunctionAndTheSellBarsConfirmDoTheirJobAlone()
        {
            using Boot boot = new Boot();
            OpenBox(boot, "Box");
            Boot.Tap(ItemFrames()[0].gameObject);
            GameObject detail = null;
            Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("EquipmentDetailPageManager")) != null));
            int uid = Shown(detail).GetUID();
            boot.Server.SetReply(313, Boot.Body(w => { w.WriteByte(1); w.WriteInt(uid); }));
            Boot.Tap(GameObject.Find("FunctionButton"));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipment(uid).IsLock()));
            Assert.False(EquipmentGeneralLogic.GetEquipment(203 - uid).IsLock());
            Assert.NotNull(GameObject.Find("EquipmentBoxPageManager"));
            NoTabOpened();

            PageJobTests.TapTab(1);
            Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Sell/ButtonUp").gameObject);
            // The sell box lists the item not locked.
            Assert.True(Boot.Until(() => ItemFrames().Length == 1));
            Boot.Tap(ItemFrames()[0].gameObject);
            // The sell bar slides up to the screen's bottom edge.
            Transform sell = GameObject.Find("EquipmentBoxSellContent").transform;
            Assert.True(Boot.Until(() => sell.position.y == -320f));
            Boot.Tap(sell.Find("ConfirmBtn").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("SellEquipmentDialog") != null));
            Assert.NotNull(GameObject.Find("EquipmentBoxPageManager"));
            NoTabOpened();
            EquipmentReplyTests.ForgetSavedBag();
        }

        // An item locked on its detail page, which saves the bag when it is opened again, is still locked when
        // the program starts again and loads the saved bag.
        [Fact]
        public void ALockedItemIsStillLockedAfterTheProgramStartsAgain()
        {
            int uid;
            using (Boot boot = new Boot())
            {
                OpenBox(boot, "Box");
                Boot.Tap(ItemFrames()[0].gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") != null));
                uid = Shown(GameObject.FindWithTag("EquipmentDetailPageManager")).GetUID();
                boot.Server.SetReply(313, Boot.Body(w => { w.WriteByte(1); w.WriteInt(uid); }));
                Boot.Tap(GameObject.Find("FunctionButton"));
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipment(uid).IsLock()));
                PageJobTests.TapTab(1);
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("Box/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => ItemFrames().Length == 2));
                Boot.Tap(ItemFrames()[0].gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentDetailPageManager") != null));
            }
            using (Boot boot = new Boot())
            {
                try
                {
                    boot.ToMainMenu();
                    Assert.True(EquipmentGeneralLogic.GetEquipment(uid).IsLock());
                    Assert.False(EquipmentGeneralLogic.GetEquipment(203 - uid).IsLock());
                    Assert.Empty(boot.Logged);
                }
                finally
                {
                    EquipmentReplyTests.ForgetSavedBag();
                }
            }
        }

        // The map's right and left arrows turn its page, its chat button (at the screen's left edge) opens the
        // chat window, and a level's fight button asks for the helper; none opens a tab.
        [Fact]
        public void TheMapsArrowsChatButtonAndFightEachDoTheirOwnJob()
        {
            using Boot boot = new Boot();
            PageJobTests.ToMainMenu(boot);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            Boot.Frames(40);
            int page = MapGeneralLogicV2.GetCurMapIndex();
            Boot.Tap(GameObject.Find("RightArrowButton"));
            Assert.True(Boot.Until(() => MapGeneralLogicV2.GetCurMapIndex() != page));
            Boot.Frames(40);
            Boot.Tap(GameObject.Find("LeftArrowButton"));
            Assert.True(Boot.Until(() => MapGeneralLogicV2.GetCurMapIndex() == page));
            Boot.Frames(40);
            NoTabOpened();

            Boot.Tap(GameObject.FindWithTag("ChatButton").transform.Find("ButtonUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("ChatWindow") != null));
            NoTabOpened();
            Boot.Tap(GameObject.FindWithTag("ChatWindow").transform.Find("CloseButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("ChatWindow") == null));

            // The player's stamina (30) is enough for the level's 5.
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(30); w.WriteInt(0); w.WriteInt(20); w.WriteInt(90); w.WriteInt(0); }));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aabc() == 30));
            Vector2 place = MapGeneralLogicV2.GetLevelMetaData(1).GetPosition();
            Boot.Tap(GameObject.FindGameObjectsWithTag("MapLevelButton").First(b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
            GameObject detail = null;
            Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("LevelDetailPageManager")) != null && !RequestStatusManager.Waiting()));
            Boot.Tap(detail.transform.Find("FightButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
            Assert.Null(GameObject.FindWithTag("ChargeStaminaPageManager"));
            NoTabOpened();
        }

        // In a level, the pause button (at the screen's right edge) pauses it; the pause dialog's back resumes
        // it and its quit ends it, not undone: the level goes back to the map, which shows its end.
        [Fact]
        public void ThePauseButtonPausesAndThePauseDialogsBackResumesAndQuitEnds()
        {
            using Boot boot = new Boot();
            // The finish reply: nothing won, the player at level 1.
            boot.Server.SetReply(66, Boot.Body(w => { w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(1); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); LevelReplyTests.NoModeResults(w); }));
            LevelManagerV2 level = LevelReplyTests.EnterStageOne(boot, cleared: true);
            Transform pause = GameObject.Find("PauseBtnUp").transform;
            // The level's controls zoom in as the battle starts, the pause button to x 544 of the 1136 screen.
            Assert.True(Boot.Until(() => level.IsBattleStart() && pause.position.x == 544f));
            MonoLevelPauseDialog dialog = Object.FindObjectsOfType<MonoLevelPauseDialog>().Single();
            Boot.Tap(pause.gameObject);
            Assert.True(Boot.Until(() => level.isPauseDialog() && dialog.IsShow()));
            Boot.Tap(dialog.transform.Find("BackButton").gameObject);
            Assert.True(Boot.Until(() => level.IsBattleStart() && !dialog.IsShow() && pause.position.x == 544f));

            Boot.Tap(pause.gameObject);
            Assert.True(Boot.Until(() => level.isPauseDialog() && dialog.IsShow()));
            Boot.Tap(dialog.transform.Find("QuitButton").gameObject);
            Assert.True(Boot.Until(() => level.IsLevelEnded()));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") != null));
            Assert.Contains(66, boot.Server.Received);
        }
    }
}
