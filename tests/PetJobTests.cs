using System.Collections.Generic;
using QuavaVan;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    public class PetJobTests
    {
        [Fact]
        public void ThePetThePlayerTakesIntoTheLevelIsMadeBesideItAndFollowsIt()
        {
            StandIn.Reset();
            GeneralLogicManagerV2.InitLocalCustomUser();
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            EquipmentGeneralLogic.Add(EquipmentMetaBase.Create(1, 1, gid: 7));
            PlayerGeneralLogicV2.aaaz(new int[] { 0, 7, 0, 0, 0, 0, 0, 0 });
            // What the pet bag sync and the team screen's pet slot do: the player owns pet 7001 (the digging pet) and takes it along.
            PetGeneralLogic.OnPetBagChanged(new List<PetItem> { new PetItem(7001, 1, 0, 100, 0, 0, 1, 1, 1, 1) });
            PetGeneralLogic.aqox(7001);
            LevelGeneralLogicV2.InitInfo(1, 0, 0, 2, new byte[2], new short[2], new byte[2], 0, null, null, 0, 0, 0, 0, false, null, null, false);
            LevelGeneralLogicV2.InitPlayerAndPetInfo(1, 1, new int[8], new int[7], new int[7], null, null, 0, null);
            List<string> petErrors = new List<string>();
            Application.RegisterLogCallback((message, stack, type) => { if (type == LogType.Exception && stack.Contains("Pet")) petErrors.Add(message + stack); });
            try
            {
                MonoBasicLevel.levelManager = null;
                StandIn.Placeholder("HUDCamera");
                GameObject level = new GameObject("BasicLevel");
                level.tag = "BasicLevel";
                level.AddComponent<MonoBasicLevel>();
                StandIn.Frame(1f / 30f);

                // The level made the player's pet, with its model, beside the player.
                BasicPlayer player = MonoBasicLevel.levelManager.arnl().arrm();
                Assert.Equal(7001, PetManager.arre());
                Transform pet = Assert.Single(Object.FindObjectsOfType<MonoPet01Scripts>()).transform;
                Assert.True(Vector3.Distance(pet.position, player.__nbd4fc42a21f1f860a1030e6e()) < 100f);
                for (int i = 0; i < 60; i++) StandIn.Frame(1f / 30f);
                // The player is carried far off; the pet's frames bring it back within its jump-back distance (1000) of it.
                player.ubv(player.__nbd4fc42a21f1f860a1030e6e() + new Vector3(1500f, 0f, 0f));
                for (int i = 0; i < 60; i++) StandIn.Frame(1f / 30f);
                Assert.True(Vector3.Distance(pet.position, player.__nbd4fc42a21f1f860a1030e6e()) < 1000f);
                Assert.Empty(petErrors);
            }
            finally
            {
                // The pet slot and the log callback are the process's: the other tests' players take no pet.
                Application.RegisterLogCallback(null);
                PetGeneralLogic.aqox(0);
            }
        }
    }
}
