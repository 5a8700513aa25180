using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The levels as the server's replies give them: the level sync (140) sets each level's status on
    // the map, the begin reply (65) the stage a level plays, the finish reply (66) what its end page shows.
    public class LevelReplyTests
    {
        // One level of the level sync, as SyncLevelDataPacket reads it: id, status, score, progress, time.
        static void Level(WriteStream w, int id, int status)
        {
            w.WriteShort((short)id);
            w.WriteByte((byte)status);
            w.WriteByte(0);
            w.WriteByte(0);
            w.WriteInt(0);
        }

        [Fact]
        public void TheLevelSyncSetsTheLevelsStatusOnTheMap()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                Assert.Equal(3, GameObject.FindGameObjectsWithTag("MapLevelButton").Length);
                // The story levels (mask 1): level 1 cleared (2), level 2 open (0), level 3 locked (5).
                boot.Server.Push(140, Boot.Body(w => { w.WriteInt(1); w.WriteShort(3); Level(w, 1, 2); Level(w, 2, 0); Level(w, 3, 5); }));
                Assert.True(Boot.Until(() => MapGeneralLogicV2.zqn((short)1).zhs(0) == 2));
                Assert.Equal(0, MapGeneralLogicV2.zqn((short)2).zhs(0));
                Assert.Equal(5, MapGeneralLogicV2.zqn((short)3).zhs(0));
                // The map shows the cleared and the open level and leaves the locked one out.
                Boot.Frames(2);
                Assert.Equal(2, GameObject.FindGameObjectsWithTag("MapLevelButton").Length);
            }
        }
    

        // The begin reply's body, as LevelBeginPacket reads it: the stage (1 unless given) in mode 0, two waves of the
        // stage's first kind, no summons, event or encounters; the player's role 1 at level 1 with no
        // gear of the friend, the helper, no pet.
        internal static void Stage(WriteStream w, int level, int helper)
        {
            w.WriteShort((short)level); w.WriteByte(0); w.WriteByte(0);
            w.WriteByte(2);
            for (int i = 0; i < 2; i++) { w.WriteByte(0); w.WriteShort(0); w.WriteByte(0); }
            w.WriteByte(0);
            w.WriteShort(0); w.WriteShort(0); w.WriteShort(0); w.WriteShort(0);
            w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0);
            w.WriteInt(1); w.WriteShort(1);
            for (int i = 0; i < 8; i++) w.WriteInt(0);
            for (int i = 0; i < 14; i++) w.WriteShort(0);
            w.WriteByte(0);
            w.WriteInt(helper); w.WriteInt(0);
        }

        // From the main menu, the bag and team synced (the pistol, uid 7) and one friend (1001, a helper):
        // a tap on stage 1's button on the map opens its detail page, whose fight button opens the helper
        // box; the friend chosen, the helper dialog's fight asks for the stage (request 5), and the map
        // enters the level once the reply came. A stage cleared before (by the level sync) has its pause button.
        internal static LevelManagerV2 EnterStageOne(Boot boot, int helper = 0, bool cleared = false)
        {
            boot.Server.SetReply(65, Boot.Body(w => Stage(w, 1, helper)));
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            if (cleared)
            {
                boot.Server.Push(140, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); Level(w, 1, 2); }));
                Assert.True(Boot.Until(() => MapGeneralLogicV2.zqn((short)1).zhs(0) == 2));
            }
            SyncTheBagAndAFriend(boot);
            return PlayLevelFromTheMap(1);
        }

        internal static void SyncTheBagAndAFriend(Boot boot, int friendLevel = 10)
        {
            boot.Server.Push(59, Boot.Body(w =>
            {
                w.WriteByte(1); w.WriteShort(30); w.WriteByte(1);
                w.WriteByte(1); w.WriteInt(1); w.WriteInt(7); w.WriteShort(1); w.WriteInt(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0);
            }));
            boot.Server.Push(69, Boot.Body(w => { w.WriteInt(0); w.WriteInt(7); for (int i = 0; i < 6; i++) w.WriteInt(0); }));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.aqqb(7)));
            boot.Server.Push(40, Boot.Body(w =>
            {
                byte[] name = System.Text.Encoding.UTF8.GetBytes("Ann");
                VAR_DATA_STRING text = new VAR_DATA_STRING();
                text.SetData(name, (short)name.Length);
                w.WriteShort(1);
                w.WriteInt(1001); w.WriteInt(0); w.WriteInt(0); w.WriteString(text); w.WriteInt(friendLevel); w.WriteInt(0); w.WriteByte(0); w.WriteInt(0); w.WriteByte(0);
            }));
            Assert.True(Boot.Until(() => FriendGeneralLogicV2.GetFriendList().Count == 1));
        }

        internal static LevelManagerV2 PlayLevelFromTheMap(int levelId)
        {
            Vector2 place = MapGeneralLogicV2.GetLevelMetaData((short)levelId).GetPosition();
            Boot.Tap(System.Linq.Enumerable.First(GameObject.FindGameObjectsWithTag("MapLevelButton"),
                b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelDetailPageManager") != null));
            return FightWithTheHelper(GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>());
        }

        // The level detail's fight opens the helper box; the friend chosen, the helper dialog's fight asks for the level.
        internal static LevelManagerV2 FightWithTheHelper(MonoLevelDetailPageManager detail)
        {
            MonoBasicLevel.levelManager = null; // a level an earlier test left
            detail.FightCallBack();
            GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().FriendFrameButtonCallBack(1001);
            GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Button1CallBack();
            Assert.True(Boot.Until(() => MonoBasicLevel.levelManager != null && MonoBasicLevel.levelManager.arnl().arrm() != null, 20));
            return MonoBasicLevel.levelManager;
        }

        [Fact]
        public void TheBeginReplysStageIsThePlayedLevel()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterStageOne(boot);
                Assert.Equal("GameLevelScene", Application.loadedLevelName);
                Assert.Equal(1, LevelGeneralLogicV2.GetLevelID());
                Assert.IsType<LevelDesignV3B>(level.arng());
                Assert.IsType<PlayerWithPistol>(level.arnl().arrm().apnl());
            }
        }
    

        [Fact]
        public void ADeathBringsTheSaveMeDialogAndAPaidReviveRevives()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterStageOne(boot);
                BasicPlayer player = level.arnl().arrm();
                Assert.True(Boot.Until(() => level.IsBattleStart()));
                // Killed: the level offers the save-me dialog; its OK asks to confirm the paid revive,
                // whose OK sends the revive request (71), and its reply revives.
                player.ucq();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeDialog") != null));
                GameObject.FindWithTag("SaveMeDialog").GetComponent<MonoSaveMeDialog>().OkCallBack();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeConfirmDialog") != null));
                GameObject.FindWithTag("SaveMeConfirmDialog").GetComponent<MonoSaveMeConfirmDialog>().OkCallBack();
                Assert.True(Boot.Until(() => !player.IsDead()));
                Assert.Contains(71, boot.Server.Received);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeConfirmDialog") == null));
                Assert.True(level.arog());
            }
        }
    

        [Fact]
        public void AWonLevelsEndPageShowsTheFinishReplysRewards()
        {
            using (Boot boot = new Boot())
            {
                // The finish reply: 120 soft coins, 10 exp, no pet exp, two items won (weapon 2 and
                // material 3001: id, kind, stars), then the player at level 1 with 10 exp, 620 soft and 5 hard coins.
                boot.Server.SetReply(66, Boot.Body(w =>
                {
                    w.WriteInt(120); w.WriteInt(10); w.WriteInt(0);
                    w.WriteByte(2);
                    w.WriteInt(2); w.WriteInt(1); w.WriteInt(1);
                    w.WriteInt(3001); w.WriteInt(4); w.WriteInt(1);
                    w.WriteShort(1); w.WriteInt(10); w.WriteInt(620); w.WriteInt(5);
                }));
                LevelManagerV2 level = EnterStageOne(boot);
                Assert.True(Boot.Until(() => level.IsBattleStart()));
                // The goal reached: the level ends won, goes back to the map and sends its finish.
                level.ahak(true);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") != null, 30));
                Assert.Contains(66, boot.Server.Received);
                Assert.Equal(120, LevelGeneralLogicV2.GetSoftCoinReward());
                Assert.Equal(620, PlayerGeneralLogicV2.GetCoins());
                // The page counts the coins won up to the reply's.
                Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager").transform.Find("SoftCoinText").GetComponent<TextMesh>().text.Contains("120")));
                // It shows the two items won, each with its icon from its atlas, and reveals them in turn.
                Transform page = GameObject.FindWithTag("LevelEndPageManager").transform;
                string[] icons = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(
                    System.Linq.Enumerable.Range(0, page.childCount), i => page.GetChild(i).name.StartsWith("EquipmentOnlyIconFrame")),
                    i => page.GetChild(i).Find("Icon").renderer.sharedMaterial.name));
                Assert.Equal(new[] { "AllEquipmentIcons", "AllEquipmentIcons6" }, icons);
                Assert.True(Boot.Until(() => page.Find("EquipmentOnlyIconFrame(Clone)").localScale != Vector3.zero, 20));
            }
        }

        // The helper (1002), not a friend, offered at the won level's end as the end page's back button
        // offers him: the add (33, request 7) is answered in the add result dialog, the request idle again.
        static void AddTheHelperAtTheEnd(Boot boot, LevelManagerV2 level, int adds, string text)
        {
            Assert.True(Boot.Until(() => level.IsBattleStart()));
            level.ahak(true);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") != null, 30));
            Boot.Tap(GameObject.Find("BackButton(Clone)"));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") != null));
            // It names him as the team's leader (a helper built from the level has no leader's nickname).
            Assert.True(Boot.Until(() => GameObject.Find("ViewFriendDetailDialog/NameText").GetComponent<TextMesh>().text.EndsWith("Text10118")));
            GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Button1CallBack();
            Assert.True(Boot.Until(() => GameObject.Find("AddFriendRstDialog") != null));
            Assert.Equal(adds, System.Linq.Enumerable.Count(boot.Server.Received, t => t == 33));
            Assert.True(RequestStatusManager.vks(7));
            Assert.Equal(text, GameObject.Find("AddFriendRstDialog").transform.Find("DespText").GetComponent<TextMesh>().text);
            Assert.True(Boot.Until(() => GameObject.Find("AddFriendRstDialog").GetComponent<MonoGeneralSingleButtonDialog>().IsActive()));
            Boot.Tap(GameObject.Find("AddFriendRstDialog/OkButton"));
            Assert.True(Boot.Until(() => GameObject.Find("AddFriendRstDialog") == null));
            Boot.Frames(30); // the map's after-level steps, one a frame
        }

        [Fact]
        public void AHelperAddedAtTheLevelsEndIsAnsweredAndTheMapGoesOn()
        {
            using (Boot boot = new Boot())
            {
                // The finish reply: nothing won, the player as the win test leaves him; the add friend reply: added (0).
                boot.Server.SetReply(66, Boot.Body(w => { w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(1); w.WriteInt(10); w.WriteInt(620); w.WriteInt(5); }));
                boot.Server.SetReply(34, Boot.Body(w => w.WriteByte(0)));
                AddTheHelperAtTheEnd(boot, EnterStageOne(boot, 1002), 1, "Text10116");
                // The map's after-level steps went on: it takes a level's tap again. Refused (2) the next time,
                // the add is answered with that refusal's text and its code kept.
                boot.Server.SetReply(34, Boot.Body(w => w.WriteByte(2)));
                AddTheHelperAtTheEnd(boot, PlayLevelFromTheMap(1), 2, "Text10161");
                Assert.Equal(2, RequestStatusManager.apqn(7));
                Vector2 place = MapGeneralLogicV2.GetLevelMetaData(1).GetPosition();
                Boot.Tap(System.Linq.Enumerable.First(GameObject.FindGameObjectsWithTag("MapLevelButton"),
                    b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelDetailPageManager") != null));
            }
        }
    }
}
