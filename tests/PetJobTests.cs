using System.Collections.Generic;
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
                    // The level made the helper's pet, with its model, beside the helper.
                    BasicPlayer helper = LevelReplyTests.PlayLevelFromTheMap(1).arnl().arrk();
                    Transform pet = Assert.Single(Object.FindObjectsOfType<MonoPet01Scripts>()).transform;
                    Vector3 start = pet.position;
                    Assert.True(Vector3.Distance(start, helper.GetPosition()) < 100f);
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
    }
}
