using System.Collections.Generic;
using System.Linq;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class PetJobTests
    {
        // The pet bag synced (210: pet 7001, the digging pet, as PetItem reads it) after the bag, stage 1 entered from
        // the map as the player enters it; the begin reply gives the helper pet 7001.
        [Fact]
        public void TheHelpersPetIsMadeBesideItAndFollowsIt()
        {
            List<string> petErrors = new List<string>();
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(65, Boot.Body(w => LevelReplyTests.Stage(w, 1, 0, 7001)));
                boot.ToMainMenu();
                LevelReplyTests.SyncTheBagAndAFriend(boot);
                boot.Server.Push(210, Boot.Body(w =>
                {
                    w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1);
                    w.WriteShort(7001); w.WriteShort(1); w.WriteInt(0); w.WriteShort(100); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0);
                    w.WriteShort(0);
                }));
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7001) != null));
                Application.RegisterLogCallback((message, stack, type) => { if (type == LogType.Exception && stack.Contains("Pet")) petErrors.Add(message + stack); });
                try
                {
                    // The level made the helper's pet, with its model, beside the helper (which its first frame brought
                    // from its place left of the screen into the screen's lane).
                    BasicPlayer helper = LevelReplyTests.PlayLevelFromTheMap(1).arnl().arrk();
                    Transform pet = Assert.Single(Object.FindObjectsOfType<MonoPet01Scripts>()).transform;
                    Vector3 start = pet.position;
                    Assert.True(Vector3.Distance(start, helper.GetPosition()) < 200f);
                    // The helper walks off with the stick held right; the pet's frames keep it within its jump-back distance (1000).
                    Input.SetAxis("Horizontal", 1f);
                    Boot.Frames(150);
                    Input.SetAxis("Horizontal", 0f);
                    Assert.True(helper.GetPosition().x > start.x + 1500f, "walked: " + helper.GetPosition());
                    Assert.True(Vector3.Distance(pet.position, helper.GetPosition()) < 1000f, pet.position + " " + helper.GetPosition());
                    Assert.Empty(petErrors);
                }
                finally
                {
                    // The log callback is the process's, and the pet stays out of the other tests' bags.
                    Application.RegisterLogCallback(null);
                    EquipmentReplyTests.ForgetSavedBag();
                }
            }
        }

        // The bag, team and friend synced for stage 1, then the pet bag (210) with pets 7001 and 7002: the edit team
        // page's empty pet slot opens the box of the two pets; 7002 picked and equipped by its detail page's button
        // asks the server to change the pet (211), whose reply (212) sets it, refused the first time (the server keeps
        // no pet, and the team page shows its slot empty again); stage 1, entered from the map, brings it.
        [Fact]
        public void ThePetChosenOnTheTeamPageIsSetByTheReplyAndComesIntoTheLevel()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(65, Boot.Body(w => LevelReplyTests.Stage(w, 1, 0)));
            boot.ToMainMenu();
            LevelReplyTests.SyncTheBagAndAFriend(boot);
            boot.Server.Push(210, Boot.Body(w =>
            {
                w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(2);
                foreach (short pet in new short[] { 7001, 7002 }) { w.WriteShort(pet); w.WriteShort(1); w.WriteInt(0); w.WriteShort(100); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0); }
                w.WriteShort(0);
            }));
            Assert.True(Boot.Until(() => PetMeta.GetPetMeta(7002) != null));
            try
            {
                PageJobTests.TapTopButton(1, "EditTeam");
                foreach (byte code in new byte[] { 1, 0 })
                {
                    boot.Server.SetReply(212, Boot.Body(w => { w.WriteByte(code); w.WriteInt(code == 0 ? 7002 : 0); }));
                    int sent = boot.Server.Received.Count(t => t == 211);
                    EquipmentVipJobTests.TapSlot("PetFrame");
                    Assert.True(Boot.Until(() => TapLayoutTests.ItemFrames().Length == 2));
                    Boot.Tap(TapLayoutTests.ItemFrames()[1].gameObject);
                    EquipmentVipJobTests.TapNamed("FunctionButton");
                    Assert.True(Boot.Until(() => boot.Server.Received.Count(t => t == 211) > sent && !RequestStatusManager.Waiting()));
                    Boot.Frames(5);
                    Assert.Equal(code == 0 ? 7002 : 0, PetGeneralLogic.GetPetRoleId());
                    Assert.Equal(code == 0 ? Vector3.zero : Vector3.one, GameObject.Find("EditTeamFrameGroup(Clone)").transform.Find("PetFrame/EmptySprite").localScale);
                }
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                PageJobTests.TapTab(0);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                // Stage 1's fight: the new pet, not fully synced, makes its sync dialog come first; its enter fights anyway.
                Vector2 place = MapGeneralLogicV2.GetLevelMetaData(1).GetPosition();
                Boot.Tap(GameObject.FindGameObjectsWithTag("MapLevelButton").First(b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
                GameObject detail = null;
                LevelManagerV2 before = MonoBasicLevel.levelManager; // a level an earlier test left
                Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("LevelDetailPageManager")) != null && !RequestStatusManager.Waiting()));
                Boot.Frames(10);
                Boot.Tap(detail.transform.Find("FightButton").gameObject);
                MonoPetSynNotEnoughDialog dialog = null;
                Assert.True(Boot.Until(() => (dialog = GameObject.Find("PetSynNotEnoughDialog")?.GetComponent<MonoPetSynNotEnoughDialog>()) != null));
                Boot.Frames(10);
                Boot.Tap(dialog._buttonEnter);
                Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
                LevelReplyTests.ChooseTheHelper();
                Assert.True(Boot.Until(() => MonoBasicLevel.levelManager != before && MonoBasicLevel.levelManager?.arnl().arri() != null, 20));
                BasicPlayer player = MonoBasicLevel.levelManager.arnl().arri();
                Assert.Equal(7002, PetManager.arre());
                Assert.True(Vector3.Distance(Assert.Single(Object.FindObjectsOfType<MonoPet02Scripts>()).transform.position, player.GetPosition()) < 200f);
            }
            finally
            {
                // Later tests fight with no pet.
                boot.Server.Push(212, Boot.Body(w => { w.WriteByte(0); w.WriteInt(0); }));
                Boot.Until(() => PetGeneralLogic.GetPetInBattleMeta() == null);
                EquipmentReplyTests.ForgetSavedBag();
            }
        }

        // The pet in battle (7001, as the server's pet change reply 212 names it) is gone from a later full pet bag sync
        // (210: it evolved into 7002): stage 1, entered from the map, starts without it, its pet skill read as none.
        [Fact]
        public void APetInBattleGoneFromThePetBagLeavesTheLevelToStartWithoutIt()
        {
            using Boot boot = new Boot();
            boot.Server.SetReply(65, Boot.Body(w => LevelReplyTests.Stage(w, 1, 0)));
            boot.ToMainMenu();
            LevelReplyTests.SyncTheBagAndAFriend(boot);
            void SyncPet(short pet)
            {
                boot.Server.Push(210, Boot.Body(w =>
                {
                    w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1);
                    w.WriteShort(pet); w.WriteShort(1); w.WriteInt(0); w.WriteShort(100); w.WriteShort(0); w.WriteInt(0); w.WriteShort(0);
                    w.WriteShort(0);
                }));
                Assert.True(Boot.Until(() => PetMeta.GetPetMeta(pet) != null));
            }
            try
            {
                SyncPet(7001);
                boot.Server.Push(212, Boot.Body(w => { w.WriteByte(0); w.WriteInt(7001); }));
                Assert.True(Boot.Until(() => PetGeneralLogic.GetPetRoleId() == 7001));
                SyncPet(7002);
                Assert.Null(PetGeneralLogic.GetPetInBattleMeta());
                LevelManagerV2 level = LevelReplyTests.PlayLevelFromTheMap(1);
                Assert.True(Boot.Until(() => level.IsBattleStart()));
                Assert.Empty(boot.Logged);
            }
            finally
            {
                boot.Server.Push(212, Boot.Body(w => { w.WriteByte(0); w.WriteInt(0); }));
                Boot.Until(() => PetGeneralLogic.GetPetRoleId() == 0);
                EquipmentReplyTests.ForgetSavedBag();
            }
        }
    }
}
