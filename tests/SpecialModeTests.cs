using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The special modes as the map page opens them, fed by the server stand-in's syncs and replies.
    [Collection("StandIn")]
    public class SpecialModeTests
    {
        internal static void Text(WriteStream w, string text)
        {
            VAR_DATA_STRING s = new VAR_DATA_STRING();
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            s.SetData(bytes, (short)bytes.Length);
            w.WriteString(s);
        }

        // A rank row as the rank replies send it: uid, avatar, level, rank, point, info uid, chat ball, no pet, frame, name.
        static void Row(WriteStream w, int uid, int rank, int point, string name)
        {
            w.WriteInt(uid); w.WriteShort(1); w.WriteByte(1); w.WriteInt(rank); w.WriteInt(point); w.WriteInt(0);
            w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
            w.WriteShort(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0);
            w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteShort(0);
            Text(w, ""); Text(w, name);
        }

        static string Label(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<TextMesh>() != null ? root.transform.Find(path).GetComponent<TextMesh>().text : root.transform.Find(path).GetComponent<UILabel>().text;
        }

        // The rank rows a rank box holds (its frames' objects, laid out under it).
        static List<GameObject> Frames(GameObject box)
        {
            List<GameObject> rows = new List<GameObject>();
            for (int i = 0; i < box.transform.childCount; i++)
                if (box.transform.GetChild(i).name.StartsWith("RankPlayerFrameButton"))
                    rows.Add(box.transform.GetChild(i).gameObject);
            return rows;
        }

        // The map's switch button, then the mode's entry on the select-level page, opens the mode's map.
        internal static void OpenModeMap(string entry)
        {
            Boot.Tap(SelectLevelTests.OpenSelectLevel().transform.Find(entry).gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("SelectLevelSroller(Clone)") == null && GameObject.Find("MapView") != null));
            Boot.Frames(40);
        }

        // The special map (its entry), paged with its right arrow to the given map (the world boss page's hint, met on the way, closed).
        internal static void OpenSpecialMap(int mapId)
        {
            OpenModeMap("SpecialMapEntry");
            for (int i = 0; i < 10 && MapGeneralLogicV2.GetMainWorldMapID() != mapId; i++)
            {
                CloseBossHint();
                Boot.Tap(GameObject.Find("RightArrowButton"));
                Boot.Frames(40);
            }
            Assert.Equal(mapId, MapGeneralLogicV2.GetMainWorldMapID());
        }

        // A mode's map's status button opens its status panel, of the given name.
        internal static GameObject OpenStatusPanel(string name)
        {
            Boot.Tap(GameObject.Find("InsideWorldStatusButton(Clone)"));
            GameObject panel = null;
            Assert.True(Boot.Until(() => (panel = GameObject.Find(name)) != null));
            Boot.Frames(2);
            return panel;
        }

        // A tap on the status panel's award tab of that name shows that many rewards.
        static void TapAwardTab(GameObject panel, string tab, int rewards)
        {
            Boot.Tap(panel.transform.Find("AwardTabManager/" + tab + "/TabUp").gameObject);
            Assert.True(Boot.Until(() => panel.transform.Find("AwardTabManager/AwardBackground").childCount == rewards), tab);
        }

        [Fact]
        public void TheInsideWorldPanelShowsTheSyncedScoreAndRankAndItsRankBoxListsTheRepliedRows()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(192, Boot.Body(w =>
                {
                    w.WriteShort(1); w.WriteShort(0); w.WriteByte(1); w.WriteInt(2); w.WriteShort(2);
                    Row(w, 11, 1, 900, "First"); Row(w, 12, 2, 800, "Second");
                }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                boot.Server.Push(187, Boot.Body(w =>
                {
                    w.WriteShort(1); w.WriteByte(1); w.WriteByte(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(5);
                    w.WriteByte(1); w.WriteByte(0); w.WriteShort(0); w.WriteInt(4321);
                    w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
                }));
                boot.Server.Push(243, Boot.Body(w => { w.WriteInt(7); w.WriteInt(50); }));
                Assert.True(Boot.Until(() => InsideWorldGeneralLogic.GetMyWorldLineRank() == 7));

                OpenModeMap("InsideWorldEntry");
                GameObject panel = OpenStatusPanel("InsideWorldStatusPanel(Clone)");
                Assert.EndsWith(":7", Label(panel, "RankLabel"));
                Assert.EndsWith(":4321", Label(panel, "ScoreLabel"));

                // Its rank button opens the rank box, which asks for world line 1's page; the reply's rows are listed.
                Boot.Tap(panel.transform.Find("ShowRankButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("InsideWorldRankBoxPageManager")) != null && Frames(box).Count == 2));
                Assert.Contains(191, boot.Server.Received);
                Assert.EndsWith(": 1", Label(Frames(box)[0], "RankText"));
                Assert.EndsWith(": 900", Label(Frames(box)[0], "PointText"));
                Assert.EndsWith(": 2", Label(Frames(box)[1], "RankText"));
            }
        }

        [Fact]
        public void TheInsideWorldRewardBoxAsksForItsRankLinesAndListsTheRepliedTwo()
        {
            using (Boot boot = new Boot())
            {
                // The rank info reply (222) for the inside world's lines (8): world line 1's two rank lines.
                boot.Server.SetReply(222, Boot.Body(w => { w.WriteByte((byte)RankInfoType.BattleRank); w.WriteShort(1); w.WriteInt(1); w.WriteShort(2); RewardLine(w, 1, 1, 1, 1); RewardLine(w, 2, 2, 1, 2); }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                OpenModeMap("InsideWorldEntry");
                GameObject panel = OpenStatusPanel("InsideWorldStatusPanel(Clone)");
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("InsideWorldRankRewardBoxPageManager") != null && ShopAndPetReplyTests.Named("RewardFrame(Clone)").Length == 2));
                Assert.Contains(221, boot.Server.Received);
            }
        }

        // A faction rank row as the faction rank list sends it: uid, level, VIP, society, rank, point, costume, role, emblem, society name, name.
        internal static void FactionRow(WriteStream w, int uid, int rank, int point, string name)
        {
            w.WriteInt(uid); w.WriteShort(1); w.WriteByte(0); w.WriteInt(0); w.WriteInt(rank); w.WriteInt(point);
            w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
            Text(w, ""); Text(w, name);
        }

        // The rank list (251): the player's own row (white faction), two white rows, no black row. The client keeps
        // the list it was given for the run, so each faction test that is asked for it gives this one.
        static readonly byte[] FactionRankList = Boot.Body(w =>
        {
            w.WriteByte(1); FactionRow(w, 99, 5, 100, "Me");
            w.WriteByte(2); FactionRow(w, 11, 1, 900, "First"); FactionRow(w, 12, 2, 800, "Second");
            w.WriteByte(0);
        });

        [Fact]
        public void TheFactionPanelShowsTheSyncedRankAndPointsAndItsRankBoxListsRowsWithTheirRankAndPoints()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(251, FactionRankList);
                // The rewards (222), which the faction bar asks for when it opens on the reward tab it was left on.
                boot.Server.SetReply(222, FactionRewards);
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The battle's sign-up (its map's entry open), the player's side (white) and points, and rank.
                boot.Server.Push(229, MainMenuTests.FactionSync(1));
                boot.Server.Push(230, Boot.Body(w => { w.WriteByte(1); w.WriteInt(640); w.WriteInt(3); w.WriteByte(0); }));
                // With it the reward lines of the player's standing: a rank line of two rewards and a points line of one.
                boot.Server.Push(253, Boot.Body(w => { w.WriteInt(3); w.WriteInt(10); w.WriteShort(2); RewardLine(w, 1, 0, 2, 1); RewardLine(w, 2, 500, 1, 3); }));
                Assert.True(Boot.Until(() => FactionBattleGeneralLogic.GetUserRank() == 3));

                OpenModeMap("FactionBattleEntry");
                GameObject panel = OpenStatusPanel("FactionBattleStatusPanel(Clone)");
                Assert.EndsWith(":3", Label(panel, "RankLabel"));
                Assert.EndsWith(":640", Label(panel, "ScoreLabel"));
                // Its award tabs show the rank line's rewards, and the points line's, each where it stands.
                Assert.Equal(2, panel.transform.Find("AwardTabManager/AwardBackground").childCount);
                TapAwardTab(panel, "ScoreAwardTab", 1);
                TapAwardTab(panel, "RankAwardTab", 2);

                Boot.Tap(panel.transform.Find("ShowRankButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("FactionBattleRankBoxPageManager")) != null && Frames(box).Count == 2));
                Assert.EndsWith(": 1", Label(Frames(box)[0], "RankText"));
                Assert.EndsWith(": 900", Label(Frames(box)[0], "PointText"));
            }
        }

        // The rank info reply (222) for the faction rewards (7): the winners' rank rewards (1), two lines.
        static readonly byte[] FactionRewards = Boot.Body(w =>
        {
            w.WriteByte((byte)RankInfoType.REWARD_INFO); w.WriteShort(1); w.WriteInt((int)FactionRewardType.WIN_RANK); w.WriteShort(2);
            RewardLine(w, 1, 0, 1, 1); RewardLine(w, 2, 0, 2, 2);
        });

        [Fact]
        public void TheFactionRewardBoxAsksForTheRewardListsAndListsTheWinnersTwoRankLines()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(222, FactionRewards);
                boot.Server.SetReply(251, FactionRankList);
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The battle's sign-up (its map's entry open), the player's side (white) and points, and rank.
                boot.Server.Push(229, MainMenuTests.FactionSync(1));
                boot.Server.Push(230, Boot.Body(w => { w.WriteByte(1); w.WriteInt(640); w.WriteInt(3); w.WriteByte(0); }));
                boot.Server.Push(253, Boot.Body(w => { w.WriteInt(3); w.WriteInt(10); w.WriteShort(0); }));
                Assert.True(Boot.Until(() => FactionBattleGeneralLogic.GetUserRank() == 3));

                // The faction panel's award button opens the faction bar on its reward tab, whose box asks for the lists.
                OpenModeMap("FactionBattleEntry");
                GameObject panel = OpenStatusPanel("FactionBattleStatusPanel(Clone)");
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("FactionBattleRankRewardBoxPageManager")) != null && FactionBattleGeneralLogic.GetRewardList(FactionRewardType.WIN_RANK) != null));
                Assert.Contains(221, boot.Server.Received);
                Assert.True(Boot.Until(() => box.GetComponentsInChildren<Transform>().Count(t => t.name.Contains("RewardFrame")) == 2));
            }
        }

        // A fight as the PvP log sends it: the rival, the rival's name, the result (1 won, 2 lost) and when.
        static void Fight(WriteStream w, int rival, string name, byte result)
        {
            w.WriteInt(rival); Text(w, name); w.WriteByte(result); w.WriteInt(1700000000);
        }

        [Fact]
        public void ThePvPMapListsTheFightsOfTheLogReply()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(171, Boot.Body(w => { w.WriteShort(2); Fight(w, 21, "Rival A", 1); Fight(w, 22, "Rival B", 2); }));
                // The world boss page, where the special map opens if the player left it there, asks for the boss (a closed one).
                boot.Server.SetReply(182, BossSync(0, 0));
                PvPGeneralLogic.aaeq(0); // the log is asked for once in 300 s: an earlier test's ask, as a fresh start, is long past
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The player's data: level 30, at which the PvP map opens (and 100 crystals and coins).
                boot.Server.Push(57, Boot.Body(w => { w.WriteInt(99); w.WriteShort(30); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(100); w.WriteInt(100); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetPlayerLevel() == 30));

                // The special map, paged with its right arrow to the PvP map, which builds its log box and asks for the log.
                OpenSpecialMap(0x6a);
                GameObject log = null;
                Assert.True(Boot.Until(() => (log = GameObject.Find("PvPLogBoxScroller")) != null && log.transform.childCount == 2));
                Assert.Contains(170, boot.Server.Received);
                Assert.StartsWith("Rival A", log.transform.GetChild(0).GetComponent<UILabel>().text);
                Assert.StartsWith("Rival B", log.transform.GetChild(1).GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void TheWorldBossPanelShowsTheSyncedBossScoreAndRankAndItsRankBoxListsTheRepliedRows()
        {
            using (Boot boot = new Boot())
            {
                // The player's own ranking (page 2) of the first boss level band: two rows.
                boot.Server.SetReply(184, Boot.Body(w =>
                {
                    w.WriteInt(2); w.WriteInt(1); w.WriteShort(2);
                    Row(w, 11, 1, 900, "First"); Row(w, 12, 2, 800, "Second");
                }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The boss of map 108, open, and the player's standing: score 5000 (also the reply to the boss page's ask); then the player's rank, 4.
                boot.Server.SetReply(182, BossSync(1, 5000));
                boot.Server.Push(182, BossSync(1, 5000));
                // With it the reward lines of rank 4 (two rewards) and of the next rank (one).
                boot.Server.Push(259, Boot.Body(w => { w.WriteInt(4); w.WriteInt(10); w.WriteShort(1); RewardLine(w, 1, 0, 2, 1); w.WriteShort(1); RewardLine(w, 2, 0, 1, 1); }));
                Assert.True(Boot.Until(() => WorldBossGeneralLogic.HasBossItem() && WorldBossGeneralLogic.GetWorldBossUserRank() == 4));

                OpenSpecialMap(0x6c);
                CloseBossHint();
                GameObject panel = OpenStatusPanel("WorldBossPanel(Clone)");
                Assert.EndsWith(":4", Label(panel, "RankLabel"));
                Assert.EndsWith(":5000", Label(panel, "ScoreLabel"));
                // Its award tabs show the rewards of the player's rank, and of the next rank, each where it stands.
                Assert.Equal(2, panel.transform.Find("AwardTabManager/AwardBackground").childCount);
                TapAwardTab(panel, "NextRankAwardTab", 1);
                TapAwardTab(panel, "RankAwardTab", 2);

                Boot.Tap(panel.transform.Find("ShowRankButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("WorldBossRankBoxPageManager")) != null && Frames(box).Count == 2));
                Assert.Contains(183, boot.Server.Received);
                Assert.EndsWith(": 1", Label(Frames(box)[0], "RankText"));
                Assert.EndsWith(": 900", Label(Frames(box)[0], "PointText"));
                Assert.EndsWith(": 2", Label(Frames(box)[1], "RankText"));
            }
        }

        // The world boss sync (182): the boss at level 1, open or closed, and the player's standing (fights, group, form, score ...).
        internal static byte[] BossSync(byte open, int score, int coins = 0)
        {
            return Boot.Body(w =>
            {
                w.WriteInt(0); w.WriteByte(0); w.WriteByte(1); w.WriteByte(open); w.WriteShort(0);
                w.WriteInt(0); w.WriteInt(0); w.WriteInt(0);
                w.WriteShort(1); w.WriteInt(0); w.WriteShort(1); w.WriteInt(0); w.WriteShort(0);
                w.WriteShort(1); w.WriteShort(0); w.WriteInt(108);
                w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteInt(score); w.WriteInt(0); w.WriteInt(coins); w.WriteInt(0);
            });
        }

        [Fact]
        public void TheWorldBossRewardBoxAsksForTheBossRewardsAndListsTheRepliedTwo()
        {
            using (Boot boot = new Boot())
            {
                // The rank info reply (222) for the boss rewards (11): the mirror boss's (1) two rank lines.
                boot.Server.SetReply(222, Boot.Body(w =>
                {
                    w.WriteByte((byte)RankInfoType.WorldBossRewardList); w.WriteShort(1); w.WriteInt(WorldBossGeneralLogic.COIN_TYPE_MIRROR); w.WriteShort(2);
                    RewardLine(w, 1, 0, 1, 1); RewardLine(w, 2, 0, 2, 2);
                }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                boot.Server.SetReply(182, BossSync(1, 5000));
                boot.Server.Push(182, BossSync(1, 5000));
                Assert.True(Boot.Until(() => WorldBossGeneralLogic.HasBossItem()));

                // The boss panel's award button opens the rank bar on its reward page, whose box asks for the rewards.
                OpenSpecialMap(0x6c);
                CloseBossHint();
                GameObject panel = OpenStatusPanel("WorldBossPanel(Clone)");
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.FindWithTag("WorldBossRewardBoxPageManager")) != null && WorldBossGeneralLogic.GetWorldBossRankRewardItems(WorldBossGeneralLogic.COIN_TYPE_MIRROR) != null));
                Assert.Contains(221, boot.Server.Received);
                Assert.True(Boot.Until(() => box.GetComponentsInChildren<Transform>().Count(t => t.name.Contains("RewardFrame")) == 2));
            }
        }

        // The boss page explains the world boss on its first showing (a hint dialog, once a profile), which the player closes by its OK.
        internal static void CloseBossHint()
        {
            Boot.Frames(2);
            if (GameObject.FindWithTag("GeneralSingleButtonDialog") != null)
                CloseNotice();
        }

        // The one-button dialog shown, closed by a tap on its OK.
        static void CloseNotice()
        {
            Boot.Frames(30); // the dialog scales in
            Boot.Tap(GameObject.FindWithTag("GeneralSingleButtonDialog").transform.Find("OkButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("GeneralSingleButtonDialog") == null));
            Boot.Frames(30);
        }

        [Fact]
        public void TheWorldBossMapOpensItsPageWhoseTwoBossButtonsShowTheSyncedBossLevels()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(182, BossSync(1, 5000));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The boss is closed when the page opens; the page's own sync finds it open.
                boot.Server.Push(182, BossSync(0, 5000));
                Assert.True(Boot.Until(() => WorldBossGeneralLogic.HasBossItem() && !WorldBossGeneralLogic.GetBossItem().IsOpen()));

                // The special map, paged with its right arrow to the world boss map, opens the boss page, which asks for the boss (315).
                OpenSpecialMap(0x6c);
                GameObject page = null;
                Assert.True(Boot.Until(() => (page = GameObject.Find("WorldBossPageManager")) != null && WorldBossGeneralLogic.GetBossItem().IsOpen()));
                Assert.Contains(315, boot.Server.Received);
                Boot.Frames(2);
                // The fox's and the mirror's buttons are open on the boss's level 1: levels 1501 and 1511.
                foreach (string button in new[] { "BossButtonFox", "BossButtonMirror" })
                    Assert.Equal(Vector3.zero, page.transform.Find(button + "/ClosedMark").localScale);
                // A tap on the fox's button opens its level's detail.
                CloseBossHint();
                Boot.Tap(page.transform.Find("BossButtonFox").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("WorldBossLevelDetailManager") != null));
            }
        }

        // The map's exchange button opens its store of two goods; the first, too dear for the coins held, only
        // brings a notice and sends nothing (the exchange, of the given type); the second is exchanged.
        static void ExchangeTheSecondGoodOnceTheFirstIsRefused(Boot boot, int exchange)
        {
            Boot.Tap(GameObject.Find("InsideWorldExchangeButton(Clone)"));
            Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("ReceiveButton").Length == 2));
            Boot.Frames(10);

            Boot.Tap(ShopAndPetReplyTests.Named("ReceiveButton")[0]);
            Assert.NotNull(GameObject.FindWithTag("GeneralSingleButtonDialog"));
            CloseNotice();
            Assert.DoesNotContain(exchange, boot.Server.Received);

            Boot.Tap(ShopAndPetReplyTests.Named("ReceiveButton")[1]);
            Boot.Frames(30);
            Boot.Tap(GameObject.FindWithTag("GeneralDoubleButtonDialog").transform.Find("LeftButton").gameObject);
        }

        [Fact]
        public void TheWorldBossExchangeButtonOpensTheFoxStoreAndAnExchangeLeavesTheRepliedCoins()
        {
            using (Boot boot = new Boot())
            {
                // The fox's store: two goods, of 6 and 3 coins; the exchange's reply (185): 2 fox coins left, one good.
                boot.Server.SetReply(182, BossSync(1, 5000, 5));
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.WorldBossFox); w.WriteShort(2); ShopAndPetReplyTests.Good(w, 1, 6); ShopAndPetReplyTests.Good(w, 2, 3); }));
                boot.Server.SetReply(185, Boot.Body(w => { w.WriteByte(0); w.WriteInt(2); w.WriteShort(1); ShopAndPetReplyTests.Good(w, 1, 6); }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // 5 fox coins, and a bag of 100 places (an exchange needs room).
                boot.Server.Push(182, BossSync(1, 5000, 5));
                boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(100); w.WriteByte(0); }));
                Assert.True(Boot.Until(() => WorldBossGeneralLogic.GetWorldBossCoin(0) == 5 && EquipmentGeneralLogic.GetMaxPropNum() == 100));

                OpenSpecialMap(0x6c);
                CloseBossHint();
                ExchangeTheSecondGoodOnceTheFirstIsRefused(boot, 185);
                Assert.True(Boot.Until(() => WorldBossGeneralLogic.GetWorldBossCoin(0) == 2 && ShopAndPetReplyTests.Named("ReceiveButton").Length == 1));
                Assert.Contains(185, boot.Server.Received);
            }
        }

        [Fact]
        public void TheInsideWorldExchangeButtonOpensItsStoreAndAnExchangeSendsTheInsideWorldsExchange()
        {
            using (Boot boot = new Boot())
            {
                // The inside world's store: two goods, of 6 and 3 coins; the exchange's reply (189): the good and its count.
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.Insideworld); w.WriteShort(2); ShopAndPetReplyTests.Good(w, 1, 6); ShopAndPetReplyTests.Good(w, 2, 3); }));
                boot.Server.SetReply(189, Boot.Body(w => { w.WriteInt(2); w.WriteInt(1); }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The inside world open with 5 coins, and a bag of 100 places.
                boot.Server.Push(187, Boot.Body(w =>
                {
                    w.WriteShort(1); w.WriteByte(1); w.WriteByte(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(5);
                    w.WriteByte(1); w.WriteByte(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
                }));
                boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(100); w.WriteByte(0); }));
                Assert.True(Boot.Until(() => InsideWorldGeneralLogic.GetHindranceCoin() == 5 && EquipmentGeneralLogic.GetMaxPropNum() == 100));

                OpenModeMap("InsideWorldEntry");
                // The second is exchanged by the inside world's exchange (189, not the world boss's 185), whose reply the page waits for.
                ExchangeTheSecondGoodOnceTheFirstIsRefused(boot, 189);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(189) && !RequestStatusManager.IsRequesting(RequestStatusManager.SYNC_INSIDE_WORLD_EXCHANGE_REQUEST_ID)));
                Assert.DoesNotContain(185, boot.Server.Received);
            }
        }

        // The rank info reply (222) for the deep sea's reward groups (7): a rank line (kind 1), a rank band line (2) and a points line (3).
        static readonly byte[] DeepSeaRewards = Boot.Body(w =>
        {
            w.WriteByte((byte)RankInfoType.REWARD_INFO); w.WriteShort(1); w.WriteInt(1); w.WriteShort(3);
            RewardLine(w, 1, 0, 1, 1); RewardLine(w, 2, 0, 2, 2); RewardLine(w, 3, 500, 1, 3);
        });

        // The deep sea's rank list (261): two rows. The client keeps the list it was given for the run, so each deep
        // sea test that is asked for it gives this one.
        static readonly byte[] DeepSeaRankList = Boot.Body(w =>
        {
            w.WriteInt(1); w.WriteShort(2);
            Row(w, 11, 1, 900, "First"); Row(w, 12, 2, 800, "Second");
        });

        [Fact]
        public void TheDeepSeaPanelShowsTheSyncedScoreAndRankAndItsRankBoxListsTheRepliedRows()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(261, DeepSeaRankList);
                // The rewards (222), which the deep sea bar asks for when it opens on the reward tab it was left on.
                boot.Server.SetReply(222, DeepSeaRewards);
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The sea, open until a day from now, with 3210 of 10000 points; then the player's rank, 6.
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(257, Boot.Body(w =>
                {
                    w.WriteByte(1); w.WriteInt(end); w.WriteInt(0); w.WriteInt(3210); w.WriteInt(10000);
                    w.WriteByte(0); w.WriteShort(0); w.WriteShort(0);
                }));
                // With it the reward lines of the player's standing: a rank line of two rewards and a points line.
                boot.Server.Push(263, Boot.Body(w => { w.WriteInt(6); w.WriteInt(10); w.WriteShort(2); RewardLine(w, 1, 0, 2, 1); RewardLine(w, 2, 500, 1, 3); }));
                Assert.True(Boot.Until(() => DeepSeaGeneralLogic.GetCurrDeepSeaScore() == 3210 && DeepSeaGeneralLogic.GetCurrDeepSeaRank() == 6));

                OpenModeMap("DeepSeaEntry");
                GameObject panel = OpenStatusPanel("DeepSeaStatusPanel(Clone)");
                Assert.EndsWith(":6", Label(panel, "RankLabel"));
                Assert.EndsWith(":3210", Label(panel, "ScoreLabel"));
                // Its award tabs show the rank line's rewards, and the points line's, each where it stands.
                Assert.Equal(2, panel.transform.Find("AwardTabManager/AwardBackground").childCount);
                TapAwardTab(panel, "ScoreAwardTab", 1);
                TapAwardTab(panel, "RankAwardTab", 2);

                Boot.Tap(panel.transform.Find("ShowRankButton").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("DeepSeaRankBoxPageManager")) != null && Frames(box).Count == 2));
                Assert.Contains(260, boot.Server.Received);
                Assert.EndsWith(": 1", Label(Frames(box)[0], "RankText"));
                Assert.EndsWith(": 900", Label(Frames(box)[0], "PointText"));
                Assert.EndsWith(": 2", Label(Frames(box)[1], "RankText"));
            }
        }

        [Fact]
        public void TheDeepSeaRewardBoxAsksForItsRewardLinesAndListsTheRepliedTwoRankLines()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(222, DeepSeaRewards);
                boot.Server.SetReply(261, DeepSeaRankList);
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(257, Boot.Body(w =>
                {
                    w.WriteByte(1); w.WriteInt(end); w.WriteInt(0); w.WriteInt(3210); w.WriteInt(10000);
                    w.WriteByte(0); w.WriteShort(0); w.WriteShort(0);
                }));
                Assert.True(Boot.Until(() => DeepSeaGeneralLogic.GetCurrDeepSeaScore() == 3210));

                // The panel's award button opens the deep sea bar on its rank reward tab, whose box finds no lines and asks for them.
                OpenModeMap("DeepSeaEntry");
                GameObject panel = OpenStatusPanel("DeepSeaStatusPanel(Clone)");
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("DeepSeaRankRewardBoxPageManager") != null && ShopAndPetReplyTests.Named("RewardFrame(Clone)").Length == 2));
                Assert.Contains(221, boot.Server.Received);
            }
        }

        // A reward line as RankRewardItem.Read reads it: id, kind (3: points), rank, points asked for, level, then its rewards (kind 2: gold, and the amount; the item type given, 0 by default).
        internal static void RewardLine(WriteStream w, int id, int point, int rewards, byte kind = 3, byte itemType = 0)
        {
            w.WriteInt(id); w.WriteByte(kind); w.WriteInt(0); w.WriteInt(point); w.WriteInt(0); w.WriteShort((short)rewards);
            for (int i = 0; i < rewards; i++)
            {
                w.WriteShort(2); w.WriteInt(100); w.WriteShort(0); w.WriteInt(0); w.WriteByte(0); w.WriteByte(itemType); w.WriteByte(0);
            }
        }

        // From the start to the carnival's map, the carnival open until a day from now with one stage opened an hour ago,
        // and 120 points.
        static void ToTheCarnivalMapAt120Points(Boot boot)
        {
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
            int opened = (int)System.DateTimeOffset.UtcNow.AddHours(-1).ToUnixTimeSeconds();
            boot.Server.Push(288, Boot.Body(w =>
            {
                w.WriteByte(1); w.WriteInt(end); w.WriteInt(120); w.WriteByte(1); w.WriteInt(opened); w.WriteShort(0); w.WriteShort(0);
            }));
            Assert.True(Boot.Until(() => CarnivalGeneralLogic.GetCurPoint() == 120));
            OpenModeMap("CarnivalEntry");
        }

        [Fact]
        public void TheCarnivalStatusButtonOpensItsPanelWithTheRepliedTopReward()
        {
            using (Boot boot = new Boot())
            {
                // The carnival's reward lines: the one for 1000 points, the top, holds two rewards.
                boot.Server.SetReply(290, Boot.Body(w => { w.WriteShort(2); RewardLine(w, 1, 500, 1); RewardLine(w, 2, 1000, 2); }));
                ToTheCarnivalMapAt120Points(boot);
                // The carnival map's status button asks for the reward lines; their reply opens the status panel.
                GameObject panel = OpenStatusPanel("GeneralStatusPanel(Clone)");
                Assert.Contains(289, boot.Server.Received);
                Assert.EndsWith(":120", Label(panel, "RankLabel"));
                Assert.Equal(2, panel.transform.Find("AwardTabManager/AwardBackground").childCount);
            }
        }

        [Fact]
        public void TheCarnivalRewardBoxAsksForItsRewardLinesAndListsTheRepliedTwo()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(290, Boot.Body(w => { w.WriteShort(1); RewardLine(w, 1, 500, 1); }));
                // The rank info reply (222) for the event's rewards (6): one group of two point lines.
                boot.Server.SetReply(222, Boot.Body(w => { w.WriteByte((byte)RankInfoType.Event); w.WriteShort(1); w.WriteInt(1); w.WriteShort(2); RewardLine(w, 3, 500, 1); RewardLine(w, 4, 1000, 2); }));
                ToTheCarnivalMapAt120Points(boot);
                GameObject panel = OpenStatusPanel("GeneralStatusPanel(Clone)");

                // The panel's reward button opens the reward box, which finds no lines and asks for them.
                Boot.Tap(panel.transform.Find("Button2").gameObject);
                GameObject box = null;
                Assert.True(Boot.Until(() => (box = GameObject.Find("GeneralRewardBoxPageManager")) != null));
                Assert.True(Boot.Until(() => CarnivalGeneralLogic.GetRankRewardsList(3).Count == 2));
                Assert.Contains(221, boot.Server.Received);
                Assert.Equal(2, box.GetComponentsInChildren<Transform>().Count(t => t.name.Contains("RewardFrame")));
            }
        }

        // A point line whose rank the carnival's 120 points reach exactly is taken from the reward box.
        [Fact]
        public void TheCarnivalRewardBoxTakesTheLineWhoseRankThePointsReachExactly()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(290, Boot.Body(w => { w.WriteShort(1); RewardLine(w, 1, 500, 1); }));
                // The rank info reply (222) for the event's rewards: one point line (kind 3) of rank 120, no rewards.
                boot.Server.SetReply(222, Boot.Body(w => { w.WriteByte((byte)RankInfoType.Event); w.WriteShort(1); w.WriteInt(1); w.WriteShort(1); w.WriteInt(3); w.WriteByte(3); w.WriteInt(120); w.WriteInt(0); w.WriteInt(0); w.WriteShort(0); }));
                ToTheCarnivalMapAt120Points(boot);
                Boot.Tap(OpenStatusPanel("GeneralStatusPanel(Clone)").transform.Find("Button2").gameObject);
                Assert.True(Boot.Until(() => CarnivalGeneralLogic.GetRankRewardsList(3).Count == 1));
                Boot.Frames(2);
                Boot.Tap(GameObject.Find("RewardFrame(Clone)").transform.Find("GetButton").gameObject);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(306)));
                Assert.Empty(boot.Logged);
            }
        }

        // The run-run-run map's status button opens its panel.
        internal static GameObject OpenTheRunRunRunPanel()
        {
            OpenModeMap("RunRunRunEntry");
            return OpenStatusPanel("RunRunRunStatusPanel(Clone)");
        }

        [Fact]
        public void TheRunRunRunRewardBoxListsItsRankInfoLinesAndTheStoriesRewardLinesWhenTheyCome()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(222, Boot.Body(w => { w.WriteByte((byte)RankInfoType.RunRunRun); w.WriteShort(1); w.WriteInt(1); w.WriteShort(2); RewardLine(w, 3, 500, 1); RewardLine(w, 4, 1000, 1); }));
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The run-run-run story (0), open until a day from now, with 700 points.
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(225, Boot.Body(w => { w.WriteByte(0); w.WriteByte(1); w.WriteInt(end); w.WriteInt(700); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }));
                // (Asked before its first sync, the story's state throws.)
                Assert.True(Boot.Until(() => { try { return AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun); } catch (KeyNotFoundException) { return false; } }));

                // The run-run-run map's status button opens its panel, whose award button opens the reward box: no lines yet.
                GameObject panel = OpenTheRunRunRunPanel();
                Boot.Tap(panel.transform.Find("ShowAwardButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("RunRunRunRewardBoxPageManager") != null));
                // It asks for its lines (221, run-run-run's list 1); the rank info reply's two score lines are listed.
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("RewardFrame(Clone)").Length == 2));
                Assert.Contains(221, boot.Server.Received);

                // The stories' reward lines (248): one score line of the run-run-run story; the open box lists it.
                boot.Server.Push(248, Boot.Body(w => { w.WriteShort(1); w.WriteByte(0); w.WriteShort(1); RewardLine(w, 1, 500, 1); }));
                Assert.True(Boot.Until(() => ShopAndPetReplyTests.Named("RewardFrame(Clone)").Length == 1));
            }
        }

        [Fact]
        public void TheRunRunRunPanelShowsTheSyncedScoreAndTheRewardsOfTheBestPointLineThePlayerReached()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(225, Boot.Body(w => { w.WriteByte(0); w.WriteByte(1); w.WriteInt(end); w.WriteInt(700); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }));
                // The player's run-run-run rank (3 of 10) and the two point lines reached: 500 (one reward) and 1000 (two).
                boot.Server.Push(246, Boot.Body(w => { w.WriteByte(0); w.WriteInt(3); w.WriteInt(10); w.WriteShort(2); RewardLine(w, 1, 500, 1, 3, 2); RewardLine(w, 2, 1000, 2, 3, 2); }));
                Assert.True(Boot.Until(() => AdditionalStoryGeneralLogic.GetPlayerRankRewardItem(AdditionalStoryType.RunRunRun) != null));

                GameObject panel = OpenTheRunRunRunPanel();
                Assert.EndsWith(":700", Label(panel, "ScoreLabel"));
                Assert.Equal(2, panel.transform.Find("AwardTabManager/AwardBackground").childCount);
            }
        }

        [Fact]
        public void TheHauntedHouseMapsStatusPanelShowsTheStorysSyncedCoins()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // The haunted house story (1), open until a day from now, with 35 coins; its panel shows no score or rank, its coins.
                int end = (int)System.DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                boot.Server.Push(225, Boot.Body(w => { w.WriteByte(1); w.WriteByte(1); w.WriteInt(end); w.WriteInt(700); w.WriteInt(35); w.WriteShort(0); w.WriteShort(0); }));
                Assert.True(Boot.Until(() => { try { return AdditionalStoryGeneralLogic.GetStoryCoin(AdditionalStoryType.HauntedHouse) == 35; } catch (KeyNotFoundException) { return false; } }));

                OpenModeMap("HauntedHouseEntry");
                GameObject panel = OpenStatusPanel("HauntedHouseStatusPanel(Clone)");
                Assert.EndsWith("X 35", Label(panel, "CoinLabel"));
            }
        }

        [Fact]
        public void EachModesLevelTypeBuildsItsLevelDesignAsTheLevelStartAsksForIt()
        {
            StandIn.Reset();
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            // Stage 1 entered as the begin reply enters it, its level (whose stage data ships) of each mode's level type in turn.
            LevelMetaDataV2 stage = MapGeneralLogicDataV2.AllLevelMeta[1];
            var designs = new (int type, System.Type design)[]
            {
                (10, typeof(LevelDesignV3B)), (250, typeof(LevelDesignV3A)), (300, typeof(LevelDesignWorldBoss)), (310, typeof(LevelDesignWorldBoss)),
                (500, typeof(LevelDesignRunRunRun)), (700, typeof(LevelDesignHauntedHouseA)), (701, typeof(LevelDesignHauntedHouseB)),
                (750, typeof(LevelDesignTimeDriven)), (801, typeof(LevelDesignFactionDefence)), (802, typeof(LevelDesignFactionOffence)),
            };
            try
            {
                foreach (var (type, design) in designs)
                {
                    MapGeneralLogicDataV2.AllLevelMeta[1] = new LevelMetaDataV2(1, type, 20001, 1, 1, "TEXT20001", Vector2.zero);
                    LevelGeneralLogicV2.InitInfo(1, 0, 0, 2, new byte[2], new short[2], new byte[2], 0, null, null, 0, 0, 0, 0, false, null, null, false);
                    LevelGeneralLogicV2.aqjm();
                    Assert.IsType(design, LevelDesignGlobalScript.GenerateLevelDesign());
                }
            }
            finally
            {
                MapGeneralLogicDataV2.AllLevelMeta[1] = stage;
                StandIn.Reset();
            }
        }

        [Fact]
        public void AMiniGameStartsOnItsMapWhenTheChanceReplyAllowsIt()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // Level 4 of map 2 (the shaking game's map) cleared, and one chance, received long ago.
                boot.Server.Push(140, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteShort(4); w.WriteByte(2); w.WriteByte(0); w.WriteByte(0); w.WriteInt(0); }));
                boot.Server.Push(163, Boot.Body(w => { w.WriteInt(1); w.WriteInt(0); }));
                Assert.True(Boot.Until(() => MapMiniGameGeneralLogic.ShowDailyPlay()));

                // The map paged to map 2 by its right arrow, then opened again by the map tab (after the equipment tab), starts its game.
                Boot.Frames(40);
                Boot.Tap(GameObject.Find("RightArrowButton"));
                Boot.Frames(40);
                Assert.Equal(2, MapGeneralLogicV2.GetCurMapIndex());
                try
                {
                    Assert.Equal(0, MapMiniGameGeneralLogic.GetMinigameIx());
                    PageJobTests.TapTab(1);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") == null));
                    PageJobTests.TapTab(0);
                    Assert.True(Boot.Until(() => MapMiniGameGeneralLogic.GetMinigameIx() == 2));
                }
                finally
                {
                    MapMiniGameGeneralLogic.SetMinigameIx(0);
                    MapGeneralLogicV2.aqlf(1);
                }
            }
        }
    }
}
