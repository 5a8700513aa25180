using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // One level of each mode, started from its map (reached through the map's select-level page) as a player
    // starts it (its level button, the detail's fight, a helper; the PvP map's rivals button and a rival) and
    // played to its end.
    [Collection("StandIn")]
    public class ModeLevelTests
    {
        // From the main menu, with the bag and a friend (of the given level) synced and the syncs pushed
        // that open the mode, until the mode is open; the level's begin reply hands in the given level,
        // and its finish reply (120 coins and 10 EXP, no item) ends it, with the modes' results: the world
        // boss's 900 points, the inside world's rank 3 (A) and 7 coins, the run's time 95, the event's rank 2
        // (B), the carnival's rank 4 (S), the event's 40 points and the haunted house's 6 coins.
        static void ToTheMap(Boot boot, int levelId, Func<bool> modeOpen, int friendLevel, params (int type, byte[] body)[] syncs)
        {
            boot.Server.SetReply(65, Boot.Body(w => LevelReplyTests.Stage(w, levelId, 0)));
            boot.Server.SetReply(66, Boot.Body(w =>
            {
                w.WriteInt(120); w.WriteInt(10); w.WriteInt(0); w.WriteByte(0); w.WriteShort(1); w.WriteInt(10); w.WriteInt(620); w.WriteInt(5);
                w.WriteInt(900); w.WriteInt(3); w.WriteInt(7); w.WriteInt(95); w.WriteInt(2); w.WriteInt(4); w.WriteInt(40);
                w.WriteByte((byte)AdditionalStoryType.HauntedHouse); w.WriteInt(6);
            }));
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            LevelReplyTests.SyncTheBagAndAFriend(boot, friendLevel);
            foreach (var (type, body) in syncs) boot.Server.Push(type, body);
            Assert.True(Boot.Until(() => { try { return modeOpen(); } catch (KeyNotFoundException) { return false; } }));
        }

        // The mode's map (the map's switch button, then its entry on the select-level page), whose level button starts the level.
        static LevelManagerV2 EnterFromItsMap(Boot boot, int levelId, string entry, Func<bool> modeOpen, params (int type, byte[] body)[] syncs)
        {
            ToTheMap(boot, levelId, modeOpen, 10, syncs);
            SpecialModeTests.OpenModeMap(entry);
            return LevelReplyTests.PlayLevelFromTheMap(levelId);
        }

        // The special map paged with its right arrow to the given map, the world boss page's hint closed.
        static void ToTheSpecialMap(int mapId)
        {
            SpecialModeTests.OpenSpecialMap(mapId);
            SpecialModeTests.CloseBossHint();
        }

        // Played as a player plays (LevelReplyTests.PlayToTheEnd: the enemies sought, faced and shot, and the stick
        // held forward, toward the goal once the level has set one), until the level finishes with the player standing
        // and the two enemies of the stage's wave shot dead; it sends its finish (or the given request) and goes back
        // to the map.
        static void PlayToTheEnd(Boot boot, LevelManagerV2 level, int sent = 66)
        {
            Assert.True(Boot.Until(() => level.IsBattleStart() || level.aros()));
            List<BaseNPC> met = LevelReplyTests.PlayToTheEnd(level, Vector3.right * 100f);
            Assert.True(level.aros(), "the level did not end, or the player fell");
            Assert.Equal(2, met.Count);
            Assert.All(met, npc => Assert.True(npc.IsDead()));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null && boot.Server.Received.Contains(sent)));
        }

        // The map shows the level's end page: the finish reply's coins and EXP counted up, and the mode's result (the
        // named part of the page, shown or, as the faction battle's points when there are none, hidden) down to its
        // last text, and the given rank's letter alone on its rank icon. The page's back button closes it, back on the
        // mode's map, and no exception was logged.
        static void TheEndPageShowsAndGoesBack(string result, Func<string, bool> text, int mapId, bool shown = true, string rank = null)
        {
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") != null, 20));
            Transform page = GameObject.FindWithTag("LevelEndPageManager").transform;
            Assert.True(Boot.Until(() => text(page.Find(result).GetComponent<TextMesh>().text), 20));
            if (rank != null)
            {
                Transform icon = page.Find(result.Split('/')[0] + "/RankIcon");
                Assert.True(Boot.Until(() => icon.localScale == Vector3.one, 20));
                foreach (string letter in new[] { "C", "B", "A", "S" })
                    Assert.Equal(letter == rank ? Vector3.one : Vector3.zero, icon.Find(letter).localScale);
            }
            Assert.True(Boot.Until(() => page.Find("SoftCoinText").GetComponent<TextMesh>().text == "Text10046 120"
                && page.Find("EXPText").GetComponent<TextMesh>().text == "Text10048 10"));
            Assert.Equal(shown ? Vector3.one : Vector3.zero, page.Find(result.Split('/')[0]).localScale);
            Boot.Tap(GameObject.Find("BackButton(Clone)"));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") == null));
            Boot.Frames(30);
            Assert.Equal(mapId, MapGeneralLogicV2.GetCurMapID());
            Assert.NotNull(GameObject.Find("MapView"));
            Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
        }

        // Whether the level's end page is up with the given text at the named place.
        static bool TheEndPageReads(string path, string text)
        {
            GameObject page = GameObject.FindWithTag("LevelEndPageManager");
            return page != null && page.transform.Find(path).GetComponent<TextMesh>().text == text;
        }

        // An additional story's sync (225): the story open until a day from now.
        static (int, byte[]) StoryOpen(AdditionalStoryType story)
        {
            int end = (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
            return (225, Boot.Body(w => { w.WriteByte((byte)story); w.WriteByte(1); w.WriteInt(end); w.WriteInt(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); }));
        }

        [Fact]
        public void AnInsideWorldLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                // The inside world open until a day from now, on world line 1; its level 201 is on its second page (map 201),
                // reached by the map's right arrow.
                int end = (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                ToTheMap(boot, 201, () => InsideWorldGeneralLogic.GetOpenStatus(), 10,
                    (187, Boot.Body(w => { w.WriteShort(1); w.WriteByte(1); w.WriteByte(0); w.WriteInt(end); w.WriteInt(0); w.WriteInt(0); w.WriteByte(1); w.WriteByte(0); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); })));
                SpecialModeTests.OpenModeMap("InsideWorldEntry");
                for (int i = 0; i < 10 && MapGeneralLogicV2.GetInsideWorldMapID() != 201; i++)
                {
                    Boot.Tap(GameObject.Find("RightArrowButton"));
                    Boot.Frames(40);
                }
                LevelManagerV2 level = LevelReplyTests.PlayLevelFromTheMap(201);
                Assert.True(LevelGeneralLogicV2.IsInsideWorld());
                PlayToTheEnd(boot, level);
                Assert.Equal(201, MapGeneralLogicV2.GetCurMapID());
                // The page's title is the level's own name (before: the PvP level 200's, Text20200); its rank and coin the reply's.
                Assert.True(Boot.Until(() => TheEndPageReads("TitleText", "Text20201"), 20));
                TheEndPageShowsAndGoesBack("InsideWorldLevelResult/CoinNumText", t => t == "x7", 201, rank: "A");
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void ADeepSeaLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                // The sea open until a day from now, with 3210 of 10000 points. The begin reply (its layer's mode from
                // the floating level table) and the level log no error and no exception.
                int end = (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                LevelManagerV2 level = EnterFromItsMap(boot, 721, "DeepSeaEntry", () => DeepSeaGeneralLogic.GetCurrDeepSeaScore() == 3210,
                    (257, Boot.Body(w => { w.WriteByte(1); w.WriteInt(end); w.WriteInt(0); w.WriteInt(3210); w.WriteInt(10000); w.WriteByte(0); w.WriteShort(0); w.WriteShort(0); })));
                PlayToTheEnd(boot, level);
                Assert.Equal(600, MapGeneralLogicV2.GetCurMapID());
                // The end page's complete ratio is the sync's points over its maximum; its back offers the helper.
                TheEndPageShowsAndGoesBack("DeepSeaLevelResult/CompleteRatioNumText", t => t == "32%", 600);
                Assert.NotNull(GameObject.FindWithTag("ViewFriendDetailDialog"));
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void ARunRunRunLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterFromItsMap(boot, 501, "RunRunRunEntry",
                    () => AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.RunRunRun), StoryOpen(AdditionalStoryType.RunRunRun));
                Assert.IsType<LevelDesignRunRunRun>(level.arng());
                PlayToTheEnd(boot, level);
                Assert.Equal(300, MapGeneralLogicV2.GetCurMapID());
                // The reply's time and rank; the points, counted up from 0.3 s after the time (2 s each), are the level's
                // own (its run coins), not the reply's 40.
                Assert.True(Boot.Until(() => TheEndPageReads("RunRunRunLevelResult/TimeNumText", "95"), 20));
                Boot.Frames(30);
                Assert.True(TheEndPageReads("RunRunRunLevelResult/PointNumText", level.arne().arqb().ToString()));
                TheEndPageShowsAndGoesBack("RunRunRunLevelResult/TimeNumText", t => t == "95", 300, rank: "B");
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void AHauntedHouseLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterFromItsMap(boot, 701, "HauntedHouseEntry",
                    () => AdditionalStoryGeneralLogic.IsStoryOpen(AdditionalStoryType.HauntedHouse), StoryOpen(AdditionalStoryType.HauntedHouse));
                Assert.IsType<LevelDesignHauntedHouseA>(level.arng());
                PlayToTheEnd(boot, level);
                Assert.Equal(400, MapGeneralLogicV2.GetCurMapID());
                // The reply's points, coin and rank.
                Assert.True(Boot.Until(() => TheEndPageReads("HauntedHouseLevelResult/CoinNumText", "X 6"), 20));
                TheEndPageShowsAndGoesBack("HauntedHouseLevelResult/PointNumText", t => t == "40", 400, rank: "B");
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void ACarnivalLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                // The carnival, open until a day from now with one stage opened an hour ago.
                int end = (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
                int opened = (int)DateTimeOffset.UtcNow.AddHours(-1).ToUnixTimeSeconds();
                LevelManagerV2 level = EnterFromItsMap(boot, 751, "CarnivalEntry", () => CarnivalGeneralLogic.GetTotalStages() == 1,
                    (288, Boot.Body(w => { w.WriteByte(1); w.WriteInt(end); w.WriteInt(0); w.WriteByte(1); w.WriteInt(opened); w.WriteShort(0); w.WriteShort(0); })));
                Assert.IsType<LevelDesignTimeDriven>(level.arng());
                PlayToTheEnd(boot, level);
                Assert.Equal(650, MapGeneralLogicV2.GetCurMapID());
                // The reply's rank.
                TheEndPageShowsAndGoesBack("CarnivalLevelResult/RankLabelText", t => t == "Text19950", 650, rank: "S");
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void AFactionBattleLevelStartsFromItsMapAndIsPlayedToItsEnd()
        {
            using (Boot boot = new Boot())
            {
                // The faction battle under way (2) for an hour, each faction's level 801.
                LevelManagerV2 level = EnterFromItsMap(boot, 801, "FactionBattleEntry", () => FactionBattleGeneralLogic.GetStatus() == FactionBattleStatus.BATTLE_STATUS_BATTLE_STARTED,
                    (229, Boot.Body(w =>
                    {
                        w.WriteByte(2); w.WriteShort(0); w.WriteInt(0); w.WriteInt(3600); w.WriteInt(0); w.WriteLong(0); w.WriteInt(0); w.WriteLong(0); w.WriteByte(0); w.WriteInt(0);
                        w.WriteShort(801); w.WriteShort(0); w.WriteShort(801); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); w.WriteByte(0);
                    })));
                Assert.IsType<LevelDesignFactionDefence>(level.arng());
                PlayToTheEnd(boot, level);
                Assert.Equal(500, MapGeneralLogicV2.GetCurMapID());
                // No servant's HP is kept, so the faction's points are none and stay hidden.
                TheEndPageShowsAndGoesBack("FactionBattlePointText", t => t.StartsWith("Text14284 : ") && t.EndsWith(">0</color>"), 500, false);
            }
        }

        // The boss open; its page's button (the fox's or the mirror's) opens its level's detail, whose fight starts the
        // level, which ends when the boss's fight time (40 s) is up; 30 s in, its first wave brings containers.
        static void PlayTheWorldBossLevel(int levelId, string button)
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(182, SpecialModeTests.BossSync(1, 5000));
                ToTheMap(boot, levelId, () => WorldBossGeneralLogic.HasBossItem(), 10, (182, SpecialModeTests.BossSync(1, 5000)));
                ToTheSpecialMap(0x6c);
                GameObject page = null;
                Assert.True(Boot.Until(() => (page = GameObject.Find("WorldBossPageManager")) != null));
                Boot.Tap(page.transform.Find(button).gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("WorldBossLevelDetailManager") != null));
                LevelManagerV2 level = LevelReplyTests.FightWithTheHelper(GameObject.Find("WorldBossLevelDetailManager"));
                Assert.IsType<LevelDesignWorldBoss>(level.arng());
                Assert.Equal(levelId, LevelGeneralLogicV2.GetLevelID());
                Assert.True(Boot.Until(() => level.arnq().GetListContainer().Count > 0, 120));
                PlayToTheEnd(boot, level);
                Assert.Equal(0x6c, MapGeneralLogicV2.GetCurMapID());
                // The reply's points.
                TheEndPageShowsAndGoesBack("WorldBossLevelResult/PointsValueText", t => t == "900", 0x6c);
                Assert.Empty(boot.Logged);
            }
        }

        [Fact]
        public void AWorldBossFoxLevelStartsFromTheBossPageAndIsPlayedToItsEnd()
        {
            PlayTheWorldBossLevel(1501, "BossButtonFox");
        }

        [Fact]
        public void AWorldBossMirrorLevelStartsFromTheBossPageAndIsPlayedToItsEnd()
        {
            PlayTheWorldBossLevel(1511, "BossButtonMirror");
        }

        [Fact]
        public void APvPLevelStartsFromThePvPMapAndIsPlayedToItsEndAndCommitted()
        {
            using (Boot boot = new Boot())
            {
                // No fight logged yet; the committed fight's reply: the rival, lost, now.
                boot.Server.SetReply(171, Boot.Body(w => w.WriteShort(0)));
                boot.Server.SetReply(169, Boot.Body(w => { w.WriteInt(1001); SpecialModeTests.Text(w, "Ann"); w.WriteByte(0); w.WriteInt(1700000000); }));
                // The world boss page, where the special map opens if the player left it there, asks for the boss (a closed one).
                boot.Server.SetReply(182, SpecialModeTests.BossSync(0, 0));
                // A friend of level 30, a rival the PvP box lists; the player at level 30, at which the PvP map opens.
                ToTheMap(boot, 200, () => PlayerGeneralLogicV2.GetPlayerLevel() == 30, 30,
                    (57, Boot.Body(w => { w.WriteInt(99); w.WriteShort(30); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(100); w.WriteInt(100); w.WriteInt(0); })));
                ToTheSpecialMap(0x6a);
                // The PvP map's friends button opens the rivals box; the rival chosen, the dialog's fight enters
                // the PvP level (200) with no request.
                MonoBasicLevel.levelManager = null;
                Boot.Tap(UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.name == "PvPLevelButton(Clone)" && t.localPosition.x == MapGeneralLogicDataV2.wzt[0]).gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
                // The level's frames (the rival's, its gun fired dry and the hint that tells so among them) log no exception.
                LevelReplyTests.ChooseTheHelper();
                Assert.True(Boot.Until(() => MonoBasicLevel.levelManager != null && MonoBasicLevel.levelManager.arnl().arrm() != null, 20));
                LevelManagerV2 level = MonoBasicLevel.levelManager;
                // The PvP level is the timed PvP arena, whatever level was played before.
                Assert.True(level.arpf());
                Assert.IsType<TestPvPLevel>(level.arng());
                Assert.DoesNotContain(65, boot.Server.Received);
                // The rival is the chosen friend at his level (30), standing with that level's HP.
                BasicPlayer rival = Assert.Single(level.arnl().arrj());
                Assert.Equal(30, rival.txw.value);
                Assert.False(rival.IsDead());
                // The round's countdown brings out the arena's four NPC groups (one to four NPCs each).
                Assert.True(Boot.Until(() => level.arnm().GetLivingNPC().Count > 0));
                Assert.InRange(level.arnm().GetLivingNPC().Count, 4, 16);
                // The player, left to the rival and the groups, falls before the round's time is up. The fight is
                // lost, and its result committed (168).
                BasicPlayer player = level.arnl().arrm();
                Assert.True(Boot.Until(() => level.aros(), 120));
                Assert.True(player.IsDead());
                Assert.False(LevelGeneralLogicV2.aqjt());
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null && boot.Server.Received.Contains(168)));
                // The result is committed against the rival chosen, whose fight the log now lists; the PvP map shows the end.
                Assert.Equal(1001, LevelGeneralLogicV2.znq());
                Assert.True(Boot.Until(() => PvPGeneralLogic.GetLog().Exists(fight => fight.RivalId == 1001 && !fight.Won) && GameObject.Find("PvPEndDialog") != null));
                Assert.Empty(boot.Logged);
            }
        }
    }
}
