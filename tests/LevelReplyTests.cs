using System.Collections.Generic;
using System.Linq;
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
        // gear of the friend, the helper, the friend's pet (none unless given).
        internal static void Stage(WriteStream w, int level, int helper, int pet = 0)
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
            w.WriteInt(helper); w.WriteInt(pet);
        }

        // From the main menu, the bag and team synced (the pistol, uid 7) and one friend (1001, a helper):
        // a tap on stage 1's button on the map opens its detail page, whose fight button opens the helper
        // box; the friend chosen, the helper dialog's fight asks for the stage (request 5), and the map
        // enters the level once the reply came. A stage cleared before (by the level sync) has its pause button.
        internal static LevelManagerV2 EnterStageOne(Boot boot, int helper = 0, bool cleared = false, System.Action atMenu = null)
        {
            boot.Server.SetReply(65, Boot.Body(w => Stage(w, 1, helper)));
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            atMenu?.Invoke();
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

        // The finish reply's (66) modes' results, after the player's coins: none (the world boss's points, the inside
        // world's rank and coin, the run's time, the event's and the carnival's rank, the event's points, a story's coin).
        internal static void NoModeResults(WriteStream w)
        {
            for (int i = 0; i < 7; i++) w.WriteInt(0);
            w.WriteByte(0); w.WriteInt(0);
        }

        internal static LevelManagerV2 PlayLevelFromTheMap(int levelId)
        {
            Vector2 place = MapGeneralLogicV2.GetLevelMetaData((short)levelId).GetPosition();
            Boot.Frames(10); // the map takes a tap once it ran its steps after a level, one a frame
            Boot.Tap(System.Linq.Enumerable.First(GameObject.FindGameObjectsWithTag("MapLevelButton"),
                b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelDetailPageManager") != null));
            return FightWithTheHelper(GameObject.FindWithTag("LevelDetailPageManager"));
        }

        // The level detail's fight button opens the helper box; the friend chosen, the helper dialog's fight asks for the level.
        internal static LevelManagerV2 FightWithTheHelper(GameObject detail)
        {
            LevelManagerV2 before = MonoBasicLevel.levelManager; // a level an earlier test left, or the one played before
            Assert.True(Boot.Until(() => !RequestStatusManager.Waiting()));
            Boot.Frames(10);
            Boot.Tap(detail.transform.Find("FightButton").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
            ChooseTheHelper();
            Assert.True(Boot.Until(() => MonoBasicLevel.levelManager != null && MonoBasicLevel.levelManager != before && MonoBasicLevel.levelManager.arnl().arrm() != null, 20));
            return MonoBasicLevel.levelManager;
        }

        // In the open helper box, a tap on the friend's frame (Ann, 1001) opens the helper dialog, whose first button fights with him.
        internal static void ChooseTheHelper()
        {
            GameObject ann = null;
            Assert.True(Boot.Until(() => (ann = System.Linq.Enumerable.SingleOrDefault(ShopAndPetReplyTests.Named("FriendFrameButton(Clone)"),
                f => f.transform.Find("NameText").GetComponent<TextMesh>().text == "Ann")) != null));
            Boot.Frames(10);
            Boot.Tap(ann);
            TapHelperDialogsFirstButton();
        }

        // The helper dialog (a friend's or the level's helper), once scaled in, is answered by its first button (fight, or add).
        static void TapHelperDialogsFirstButton()
        {
            GameObject dialog = null;
            Assert.True(Boot.Until(() => (dialog = GameObject.FindWithTag("ViewFriendDetailDialog")) != null));
            Boot.Frames(30); // the dialog scales in
            Boot.Tap(dialog.transform.Find("Button1").gameObject);
        }

        // The player at play, as one plays: the nearest enemy is sought, and once on the screen (within half its
        // width of the player) faced (the move stick pushed toward it while the player faces away: the shot flies
        // the way the player faces) and met in depth (the stick up or down), then the fire button (its centre on
        // the 1136x640 screen) is tapped, one frame down and one up; once the waves are gone and the goal is
        // set, the stick is held toward the goal (the controller's key axes), and before it the given way
        // (none: the player waits for the waves), until the level ends or the player falls, at most the given
        // seconds, or until the given end holds. The enemies met alive are handed back.
        internal static List<BaseNPC> PlayToTheEnd(LevelManagerV2 level, Vector3 onward = default(Vector3), double seconds = 120, System.Func<bool> until = null)
        {
            BasicPlayer player = level.arnl().arrm();
            List<BaseNPC> met = new List<BaseNPC>();
            int f = 0;
            try
            {
                Boot.Until(() =>
                {
                    if (level.aros() || level.arom() || (until != null && until()))
                        return true;
                    BaseNPC foe = level.arnm().GetLivingNPC().Where(npc => !npc.IsDead()).OrderBy(npc => Mathf.Abs(npc.GetPosition().x - player.GetPosition().x)).FirstOrDefault();
                    bool near = foe != null && Mathf.Abs(foe.GetPosition().x - player.GetPosition().x) < GlobalVars.GetScreenWidth() / 2;
                    met.AddRange(level.arnm().GetLivingNPC().Where(npc => !npc.IsDead() && !met.Contains(npc)));
                    BaseArea goal = level.arnq().GetListArea().Find(area => area is BaseDestination);
                    Vector3 way = foe != null ? foe.GetPosition() - player.GetPosition() : goal == null ? onward : goal.GetPosition() - player.GetPosition();
                    if (near && (way.x < 0f) == ((ICollision)player).GetFacingDirection()) // true: facing left
                        way.x = 0f;
                    if (near && Mathf.Abs(way.x) < 20f && Mathf.Abs(way.z) < 20f)
                        Input.SetTouch(new Touch { fingerId = 1, position = new Vector2(956, 83), phase = f % 2 == 0 ? TouchPhase.Began : TouchPhase.Ended });
                    Input.SetAxis("Horizontal", Mathf.Abs(way.x) < 20f ? 0f : Mathf.Sign(way.x));
                    Input.SetAxis("Vertical", Mathf.Abs(way.z) < 20f ? 0f : Mathf.Sign(way.z));
                    f++;
                    return false;
                }, seconds);
            }
            finally
            {
                Input.SetAxis("Horizontal", 0f);
                Input.SetAxis("Vertical", 0f);
            }
            return met;
        }

        [Fact]
        public void ANewPlayerWinsStageOneWithTheStartingPistol()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterStageOne(boot);
                Assert.Equal(1, PlayerGeneralLogicV2.GetPlayerLevel());
                PlayToTheEnd(level);
                // Both waves shot dead and the goal reached: the level is won and shows its win dialog.
                Assert.True(level.aros(), "the player fell");
                Assert.False(level.arnl().arrm().IsDead());
                Assert.True(Boot.Until(() => GameObject.Find("WinDialog(Clone)") != null));
            }
        }

        // The player left to the enemies (no shot fired) until they fell it: the level offers the save-me dialog.
        internal static MonoSaveMeDialog FallToTheEnemies(LevelManagerV2 level)
        {
            GameObject dialog = null;
            Assert.True(Boot.Until(() => (dialog = GameObject.FindWithTag("SaveMeDialog")) != null, 90));
            Assert.True(level.arom());
            Assert.True(Boot.Until(() => dialog.GetComponent<MonoSaveMeDialog>().IsActive()));
            return dialog.GetComponent<MonoSaveMeDialog>();
        }

        [Fact]
        public void TheSaveMeDialogsOkRevivesOnlyWithTheCrystalsOfARevive()
        {
            using (Boot boot = new Boot())
            {
                LevelManagerV2 level = EnterStageOne(boot);
                BasicPlayer player = level.arnl().arrm();
                MonoSaveMeDialog dialog = FallToTheEnemies(level);
                // With no crystals (a revive costs 60) its OK does nothing: no confirm dialog, no revive asked.
                Boot.Tap(dialog.transform.Find("OkButton/ButtonUp").gameObject);
                Boot.Frames(10);
                Assert.Null(GameObject.FindWithTag("SaveMeConfirmDialog"));
                Assert.DoesNotContain(71, boot.Server.Received);
                try
                {
                    // With 60 crystals (the server's player data), the dialog offered again takes the OK; the
                    // confirm dialog's Cancel only closes it (the level offers the save-me dialog again), its
                    // OK asks for the revive (71), and its reply revives the player.
                    ShellPageTests.SetHardCoins(boot, 60);
                    foreach (string button in new[] { "CancelButton", "OkButton" })
                    {
                        Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeDialog") != null && GameObject.FindWithTag("SaveMeDialog") != dialog.gameObject));
                        dialog = FallToTheEnemies(level);
                        Assert.DoesNotContain(71, boot.Server.Received);
                        Boot.Tap(dialog.transform.Find("OkButton/ButtonUp").gameObject);
                        GameObject confirm = null;
                        Assert.True(Boot.Until(() => (confirm = GameObject.FindWithTag("SaveMeConfirmDialog")) != null));
                        Assert.True(Boot.Until(() => confirm.GetComponent<MonoSaveMeConfirmDialog>().IsActive()));
                        Boot.Tap(confirm.transform.Find(button + "/ButtonUp").gameObject);
                    }
                    Assert.True(Boot.Until(() => !player.IsDead() && level.arog()));
                    Assert.Single(boot.Server.Received, type => type == 71);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("SaveMeConfirmDialog") == null && GameObject.FindWithTag("SaveMeDialog") == null));
                }
                finally
                {
                    ShellPageTests.SetHardCoins(boot, 0);
                }
            }
        }

        [Fact]
        public void TheSaveMeDialogsCancelEndsTheLevel()
        {
            using (Boot boot = new Boot())
            {
                // The finish reply: nothing won, the player at level 1 with no exp, coins or crystals.
                boot.Server.SetReply(66, Boot.Body(w => { w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(1); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); NoModeResults(w); }));
                LevelManagerV2 level = EnterStageOne(boot);
                MonoSaveMeDialog dialog = FallToTheEnemies(level);
                Boot.Tap(dialog.transform.Find("CancelButton/ButtonUp").gameObject);
                // The level ends lost: no revive is asked, and the level goes back to the map and sends its finish.
                Assert.True(Boot.Until(() => level.aros()));
                Assert.True(Boot.Until(() => System.Array.IndexOf(boot.Server.Received, 66) >= 0 && GameObject.FindWithTag("MapPageManager") != null, 30));
                Assert.DoesNotContain(71, boot.Server.Received);
                Boot.Frames(30); // the map's after-level steps, one a frame
            }
        }

        // The inside world's weapon challenges (1: every equipped weapon of the asked type, 9: at least the asked
        // number of them) read each weapon's type from its type key: the synced team's pistol is of the pistol
        // type (0, the first of EquipmentMetaBase's weapon types), not of its name text's id (91101).
        [Fact]
        public void TheWeaponChallengesTakeTheEquippedPistolsType()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                SyncTheBagAndAFriend(boot);
                Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetEquipment(7) != null));
                Assert.True(InsideWorldGeneralLogic.zdo(new InsideChallengeItem(1, 1, 0, 0, "", 0)));
                Assert.True(InsideWorldGeneralLogic.zdo(new InsideChallengeItem(2, 9, 1, 0, "", 0)));
                Assert.False(InsideWorldGeneralLogic.zdo(new InsideChallengeItem(3, 9, 1, 0, "", 1)));
            }
        }

        [Fact]
        public void AWonLevelsEndPageShowsTheFinishReplysRewards()
        {
            using (Boot boot = new Boot())
            {
                // The finish reply: 120 soft coins, 10 exp, no pet exp, two items won (weapon 2 and
                // material 3001: id, kind, stars), then the player at level 1 with 10 exp, 620 soft and 5 hard coins, no mode's result.
                boot.Server.SetReply(66, Boot.Body(w =>
                {
                    w.WriteInt(120); w.WriteInt(10); w.WriteInt(0);
                    w.WriteByte(2);
                    w.WriteInt(2); w.WriteInt(1); w.WriteInt(1);
                    w.WriteInt(3001); w.WriteInt(4); w.WriteInt(1);
                    w.WriteShort(1); w.WriteInt(10); w.WriteInt(620); w.WriteInt(5);
                    NoModeResults(w);
                }));
                LevelManagerV2 level = EnterStageOne(boot);
                // Played to its goal: the level ends won, goes back to the map and sends its finish.
                PlayToTheEnd(level);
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
            PlayToTheEnd(level);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelEndPageManager") != null, 30));
            Boot.Tap(GameObject.Find("BackButton(Clone)"));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("ViewFriendDetailDialog") != null));
            // It names him as the team's leader (a helper built from the level has no leader's nickname).
            Assert.True(Boot.Until(() => GameObject.Find("ViewFriendDetailDialog/NameText").GetComponent<TextMesh>().text.EndsWith("Text10118")));
            TapHelperDialogsFirstButton();
            Assert.True(Boot.Until(() => GameObject.Find("AddFriendRstDialog") != null));
            Assert.Equal(adds, System.Linq.Enumerable.Count(boot.Server.Received, t => t == 33));
            Assert.True(RequestStatusManager.IsReady(RequestStatusManager.ADD_FRIEND_REQUEST_ID));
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
                boot.Server.SetReply(66, Boot.Body(w => { w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteByte(0); w.WriteShort(1); w.WriteInt(10); w.WriteInt(620); w.WriteInt(5); NoModeResults(w); }));
                boot.Server.SetReply(34, Boot.Body(w => w.WriteByte(0)));
                AddTheHelperAtTheEnd(boot, EnterStageOne(boot, 1002), 1, "Text10116");
                // The map's after-level steps went on: it takes a level's tap again. Refused (2) the next time,
                // the add is answered with that refusal's text and its code kept.
                boot.Server.SetReply(34, Boot.Body(w => w.WriteByte(2)));
                AddTheHelperAtTheEnd(boot, PlayLevelFromTheMap(1), 2, "Text10161");
                Assert.Equal(2, RequestStatusManager.GetRequestParam(RequestStatusManager.ADD_FRIEND_REQUEST_ID));
                Vector2 place = MapGeneralLogicV2.GetLevelMetaData(1).GetPosition();
                Boot.Tap(System.Linq.Enumerable.First(GameObject.FindGameObjectsWithTag("MapLevelButton"),
                    b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
                Assert.True(Boot.Until(() => GameObject.FindWithTag("LevelDetailPageManager") != null));
            }
        }
    }
}
