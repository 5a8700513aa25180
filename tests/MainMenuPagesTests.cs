using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // Pages of the main menu that their callers open: the edit team page from the equipment bar, the show page
    // from the explorer's award, the pet sync dialog from the level detail's fight.
    [Collection("StandIn")]
    public class MainMenuPagesTests
    {
        static GameObject StartMainMenu(Boot boot)
        {
            boot.ToMainMenu();
            Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
            return GameObject.FindWithTag("MainMenuTab");
        }

        // A bag sync (59) of the whole bag with the given pistols (uids), of a capacity of 30.
        internal static byte[] Bag(params int[] uids) => Boot.Body(w =>
        {
            w.WriteByte(1); w.WriteShort(30); w.WriteByte((byte)uids.Length);
            foreach (int uid in uids) { w.WriteByte(1); w.WriteInt(1); w.WriteInt(uid); w.WriteShort(1); w.WriteInt(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); }
        });

        // The edit team page, opened by the equipment bar's button, shows the player's figure: with the
        // weapon that the team sync (69) equips, it stands with that weapon; with no weapon at all (a bag
        // and team the server left empty, as later tests find them) it holds none.
        [Fact]
        public void TheEquipmentBarOpensTheEditTeamPageWithOrWithoutAWeapon()
        {
            using Boot boot = new Boot();
            GameObject bar = StartMainMenu(boot);
            string stand = WeaponGeneralLogicV2.aaqy[1];
            foreach (bool armed in new[] { true, false })
            {
                boot.Server.Push(59, armed ? Bag(101) : Bag());
                boot.Server.Push(69, Boot.Body(w => { foreach (int item in new[] { 0, armed ? 101 : 0, 0, 0, 0, 0, 0, 0 }) w.WriteInt(item); }));
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetWeaponPosUIDs()[0] == (armed ? 101 : 0) && EquipmentGeneralLogic.GetTotalNum() == (armed ? 1 : 0)));
                Boot.Tap(bar.transform.Find("Tab1/TabUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentTopButtonScroller") != null), "bar " + armed);
                Boot.Frames(5);
                Boot.Tap(GameObject.FindWithTag("EquipmentTopButtonScroller").transform.Find("EditTeam/ButtonUp").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentEditTeamPageManager") != null), "page " + armed);
                Boot.Frames(3);
                GameObject figure = GameObject.Find("Player_AllInOne_V2(Clone)");
                Assert.NotNull(figure);
                Assert.Equal(armed, figure.animation.IsPlaying(stand));
                Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                Boot.Frames(20);
                Boot.Tap(GameObject.Find("BackButton(Clone)"));
                Assert.True(Boot.Until(() => GameObject.Find("Player_AllInOne_V2(Clone)") == null));
            }
        }

        // A finished explorer mission's award (its reply 238) with a weapon found: the finish page shows the
        // weapon on the show page as its frame appears, and goes on once the show page is gone.
        [Fact]
        public void AnExplorerAwardShowsTheFoundWeaponOnTheShowPage()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            boot.Server.Push(238, Boot.Body(w => { w.WriteInt(1); w.WriteInt(7001); w.WriteInt(0); w.WriteByte(5); w.WriteInt(100); w.WriteInt(50); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteInt(0); w.WriteShort(1); w.WriteShort(1); w.WriteShort(1); }));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("PetExplorerFinishPageManager") != null));
            GameObject show = null;
            Assert.True(Boot.Until(() => (show = GameObject.FindWithTag("EquipmentShowAniPageManager")) != null, 20));
            Assert.Equal(1, typeof(MonoEquipmentShowAniPageManager).GetField("equipID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(show.GetComponent<MonoEquipmentShowAniPageManager>()));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("EquipmentShowAniPageManager") == null));
            Assert.NotNull(GameObject.FindWithTag("PetExplorerFinishPageManager"));
            Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            // Its back goes on to the explorer's page.
            Boot.Tap(GameObject.Find("BackButton(Clone)"));
            Assert.True(Boot.Until(() => GameObject.FindWithTag("PetExplorerFinishPageManager") == null && GameObject.Find("PetExplorerBoxPageManager") != null));
        }

        // With a pet in battle that is not fully synced (pet 7001 at level 1, from the pet bag 210 and the
        // pet change 212), the level detail's fight button opens the pet sync dialog; its enter button
        // fights anyway (the helper choice opens) and the dialog is not offered again.
        [Fact]
        public void AFightWithAPetNotFullySyncedOffersThePetSyncDialog()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            boot.Server.Push(210, Boot.Body(w => { w.WriteByte((byte)PetPackSyncType.Full); w.WriteShort(1);
                w.WriteShort(7001); w.WriteShort(1); w.WriteInt(0); w.WriteShort(100); w.WriteShort(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteByte(0); w.WriteShort(0); w.WriteShort(0); }));
            boot.Server.Push(212, Boot.Body(w => { w.WriteByte(0); w.WriteInt(7001); }));
            try
            {
                Assert.True(Boot.Until(() => PetGeneralLogic.GetPetInBattleMeta() != null));
                foreach (bool offered in new[] { true, false })
                {
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null && GameObject.Find("FriendBoxPageManager") == null && !RequestStatusManager.IsAnyRequestWaiting()));
                    Boot.Frames(10);
                    Vector2 place = MapGeneralLogicV2.GetLevelMetaData(1).GetPosition();
                    Boot.Tap(System.Linq.Enumerable.First(GameObject.FindGameObjectsWithTag("MapLevelButton"),
                        b => b.transform.localPosition.x == place.x && b.transform.localPosition.y == place.y));
                    GameObject detail = null;
                    Assert.True(Boot.Until(() => (detail = GameObject.FindWithTag("LevelDetailPageManager")) != null && !RequestStatusManager.Waiting()));
                    Boot.Tap(detail.transform.Find("FightButton").gameObject);
                    Boot.Frames(2);
                    MonoPetSynNotEnoughDialog dialog = GameObject.Find("PetSynNotEnoughDialog")?.GetComponent<MonoPetSynNotEnoughDialog>();
                    Assert.Equal(offered, dialog != null);
                    if (offered)
                    {
                        Boot.Frames(10); // the dialog scales in
                        Boot.Tap(dialog._buttonEnter);
                    }
                    Assert.True(Boot.Until(() => GameObject.Find("FriendBoxPageManager") != null));
                    Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
                    Boot.Frames(20);
                    Boot.Tap(GameObject.Find("BackButton(Clone)"));
                }
            }
            finally
            {
                // Later tests fight with no pet.
                boot.Server.Push(212, Boot.Body(w => { w.WriteByte(0); w.WriteInt(0); }));
                Boot.Until(() => PetGeneralLogic.GetPetInBattleMeta() == null);
            }
        }

        // The other bar's account page binds through its bind dialog: with no one signed in to the channel's
        // sign-in (the Facebook stand-in) the bind asks the server nothing; signed in, the account is
        // registered (3) and the server's answer (4) shows the bind's success, after which the page shows the
        // account bound.
        [Fact]
        public void TheAccountPagesBindDialogBindsOnlyASignedInAccountAndShowsItsName()
        {
            using Boot boot = new Boot();
            GameObject bar = StartMainMenu(boot);
            Boot.Tap(bar.transform.Find("Tab4/TabUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.FindWithTag("OtherTopButtonScroller") != null));
            Boot.Frames(5);
            Boot.Tap(GameObject.FindWithTag("OtherTopButtonScroller").transform.Find("Account/ButtonUp").gameObject);
            GameObject page = null;
            Assert.True(Boot.Until(() => (page = GameObject.Find("AccountPageManager")) != null));
            boot.Server.SetReply(4, new byte[] { 0 });
            try
            {
                foreach (bool signedIn in new[] { false, true })
                {
                    int registers = boot.Server.Received.Count(t => t == 3);
                    FB.SetSignInForTest(signedIn ? "fb-user" : null);
                    Boot.Frames(10); // the bind button takes a tap 0.3 s (of frames) after its last
                    Boot.Tap(page.transform.Find("BindButton/ButtonUp").gameObject);
                    GameObject dialog = null;
                    Assert.True(Boot.Until(() => (dialog = GameObject.FindWithTag("BindAccountDialog")) != null));
                    Boot.Frames(2);
                    Boot.Tap(dialog.transform.Find("OkButton/DialogButtonUp").gameObject);
                    Assert.True(Boot.Until(() => GameObject.FindWithTag("BindAccountDialog") == null));
                    Assert.Equal(signedIn, Boot.Until(() => GameObject.Find("BindSuccessDialog") != null, signedIn ? 30 : 1));
                    Assert.Equal(signedIn ? registers + 1 : registers, boot.Server.Received.Count(t => t == 3));
                }
                // The bound account is kept: the success dialog's OK shows its name on the page.
                Assert.True(Boot.Until(() => GameObject.Find("BindSuccessDialog").GetComponent<MonoGeneralSingleButtonDialog>().IsActive()));
                Boot.Tap(GameObject.Find("BindSuccessDialog/OkButton"));
                Assert.True(Boot.Until(() => page.transform.Find("UserNameText").GetComponent<TextMesh>().text == "fb-user"));
                Assert.Equal("fb-user", AccountGeneralLogic.apve());
            }
            finally
            {
                FB.SetSignInForTest(null);
                PlayerPrefs.DeleteKey("UserName");
            }
        }

        // With the inside world open (its sync 187) and the infinite map's level 251 reached (the level sync
        // 140), the inside world's infinite map (0xcd) shows the infinite panel; its team button opens the
        // team editor, whose back brings the map and the panel back.
        [Fact]
        public void TheInsideWorldsInfiniteMapShowsTheInfinitePanel()
        {
            using Boot boot = new Boot();
            StartMainMenu(boot);
            boot.Server.Push(187, BlankArtTests.InsideWorld(true));
            boot.Server.Push(69, Boot.Body(w => { for (int i = 0; i < 8; i++) w.WriteInt(0); }));
            boot.Server.Push(140, Boot.Body(w => { w.WriteInt(0); w.WriteShort(1); w.WriteShort(251); w.WriteByte(2); w.WriteByte(0); w.WriteByte(0); w.WriteInt(0); }));
            Assert.True(Boot.Until(() => InsideWorldGeneralLogic.IsUnlock() && MapGeneralLogicV2.zqn((short)251).zhs(0) == 2));
            SpecialModeTests.OpenModeMap("InsideWorldEntry");
            for (int i = 0; i < 10 && MapGeneralLogicV2.GetInsideWorldMapID() != 0xcd; i++)
            {
                Assert.Null(GameObject.Find("InsideWorldInfinitePanel"));
                Boot.Tap(GameObject.Find("RightArrowButton"));
                Boot.Frames(40);
            }
            GameObject panel = null;
            Assert.True(Boot.Until(() => (panel = GameObject.Find("InsideWorldInfinitePanel")) != null));
            Boot.Tap(panel.transform.Find("Relative/ShortButtonLeft/ButtonUp").gameObject);
            Assert.True(Boot.Until(() => GameObject.Find("EquipmentEditTeamPageManager") != null));
            Boot.Frames(20);
            Boot.Tap(GameObject.Find("BackButton(Clone)"));
            Assert.True(Boot.Until(() => GameObject.Find("InsideWorldInfinitePanel") != null && GameObject.Find("EquipmentEditTeamPageManager") == null));
            Assert.Null(GameObject.FindWithTag("ExceptionAlertDialog"));
            // Later tests find the inside world closed.
            boot.Server.Push(187, BlankArtTests.InsideWorld(false));
            Assert.True(Boot.Until(() => !InsideWorldGeneralLogic.IsUnlock()));
        }
    }
}
