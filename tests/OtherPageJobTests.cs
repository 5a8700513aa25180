using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The "other" tab's pages and the community set-up page that were written as empty shells, each
    // opened from the program's start as its opener opens it and doing its action.
    [Collection("StandIn")]
    public class OtherPageJobTests
    {
        [Fact]
        public void TheSettingsPageSwitchesTheMusicAndTheSoundOffAndOnAndSavesThem()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.TapTopButton(4, "Setup");
                Transform page = GameObject.Find("SetupPageManager").transform;
                bool music = !AudioGeneralLogicV2.IsMusicMute(), sound = !AudioGeneralLogicV2.IsSoundMute();
                Assert.Equal(music ? Vector3.one : Vector3.zero, page.Find("MusicButton/On").localScale);
                Boot.Tap(page.Find("MusicButton").gameObject);
                Assert.Equal(music, AudioGeneralLogicV2.IsMusicMute());
                Assert.Equal(sound, !AudioGeneralLogicV2.IsSoundMute());
                Assert.Equal(music ? Vector3.one : Vector3.zero, page.Find("MusicButton/Off").localScale);
                Boot.Tap(page.Find("SoundButton").gameObject);
                Assert.Equal(sound, AudioGeneralLogicV2.IsSoundMute());
                Assert.Equal(sound ? Vector3.zero : Vector3.one, page.Find("SoundButton/On").localScale);
                // Switched back as they were (a button takes a tap at most every 0.3 seconds).
                Boot.Frames(30);
                Boot.Tap(page.Find("MusicButton").gameObject);
                Boot.Tap(page.Find("SoundButton").gameObject);
                Assert.Equal(music, !AudioGeneralLogicV2.IsMusicMute());
                Assert.Equal(sound, !AudioGeneralLogicV2.IsSoundMute());
            }
        }

        // A product as GetStoreProductIDListReadPacket reads it: id, name, price, then its seven numbers.
        static void Product(WriteStream w, string id, string price)
        {
            PageJobTests.Text(w, id); PageJobTests.Text(w, string.Empty); PageJobTests.Text(w, price);
            for (int i = 0; i < 7; i++) w.WriteInt(0);
        }

        // The store's tiles in their order: the free crystals' tile, then the products.
        internal static Transform[] StoreTiles()
        {
            Transform list = GameObject.Find("StoreItemBoxPageManager").transform.Find("ItemList");
            return Enumerable.Range(0, list.childCount).Select(list.GetChild).Where(t => t.name.StartsWith("StoreItemFrameButton")).ToArray();
        }

        // Opens the store from the other bar and waits until it is built again with the server's product list.
        internal static void OpenStore(Boot boot, int tiles)
        {
            int asked = boot.Server.Received.Count(type => type == 308);
            PageJobTests.TapTopButton(4, "StoreItemBox");
            Assert.True(Boot.Until(() => boot.Server.Received.Count(type => type == 308) > asked));
            // The list answered (the free tile stands before it; the answer lays the tiles out anew), then handled.
            Assert.True(Boot.Until(() => !RequestStatusManager.Waiting() && StoreTiles().Length == tiles));
            Boot.Frames(5);
        }

        [Fact]
        public void TheStoreListsTheServersProductsAndABuyGrantsNothingUnlessPaid()
        {
            using (Boot boot = new Boot())
            {
                // The server's product list (76): two products, the second with a price that is not a number.
                boot.Server.SetReply(76, Boot.Body(w => { w.WriteShort(2); Product(w, "HardCoin60", "6"); Product(w, "HardCoin330", "n/a"); }));
                boot.Server.SetReply(73, ShopAndPetReplyTests.ReceiptCheck);
                PageJobTests.ToMainMenu(boot);
                int hardCoin = PlayerGeneralLogicV2.GetHardCoin();
                OpenStore(boot, 3);
                Assert.Equal(new[] { "6", "n/a" }, StoreTiles().Skip(1).Select(t => t.Find("PriceText").GetComponent<TextMesh>().text));
                // Billing answers unpaid: no receipt, nothing sent to the server, nothing granted.
                Boot.Tap(StoreTiles()[1].Find("BuyButton").gameObject);
                Boot.Frames(5);
                Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                Assert.DoesNotContain(72, boot.Server.Received);
                Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
                try
                {
                    // Paid: the product whose price is not a number is not bought; the other's receipt goes to the server to check.
                    Boot.Tap(GameObject.Find("StoreItemBoxPageManager").transform.Find("BackButton").gameObject);
                    Assert.True(Boot.Until(() => GameObject.Find("StoreItemBoxPageManager") == null));
                    GooglePlayBilling.BillingClient.SetPaidForTest(true);
                    OpenStore(boot, 3);
                    Boot.Tap(StoreTiles()[2].Find("BuyButton").gameObject);
                    Boot.Frames(5);
                    Assert.Null(BankGeneralLogicV2.GetIapReceipt());
                    Boot.Tap(StoreTiles()[1].Find("BuyButton").gameObject);
                    Assert.True(Boot.Until(() => boot.Server.Received.Contains(72)));
                    Assert.Equal(hardCoin, PlayerGeneralLogicV2.GetHardCoin());
                }
                finally
                {
                    GooglePlayBilling.BillingClient.SetPaidForTest(false);
                    BankGeneralLogicV2.DeleteIapReceipt();
                }
            }
        }

        [Fact]
        public void TheStoresFreeTileOpensTheFreeCrystalsDialogWhichLeadsToTheInviteCodePage()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(76, Boot.Body(w => w.WriteShort(0)));
                PageJobTests.ToMainMenu(boot);
                OpenStore(boot, 1);
                Boot.Tap(StoreTiles()[0].Find("BuyButton").gameObject);
                GameObject dialog = GameObject.FindWithTag("FreeHardCoinDialog");
                Assert.NotNull(dialog);
                Boot.Frames(30); // the dialog scales in
                Boot.Tap(dialog.transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("InviteCodePageManager") != null));
                Assert.Null(GameObject.Find("StoreItemBoxPageManager"));
                Assert.Null(GameObject.Find("OtherTopBtnManager"));
            }
        }

        [Fact]
        public void TheCommunitySetupPageMakesACommunityFromTheJoinBoxAndChangesItFromItsPage()
        {
            using (Boot boot = new Boot())
            {
                // The join box's two suggested communities (the list is kept once had, so every test gives the same).
                boot.Server.SetReply(126, Boot.Body(w => { w.WriteShort(2); SocialReplyTests.Community(w, 71, "Alpha"); SocialReplyTests.Community(w, 72, "Beta"); }));
                // The answers: community 9 made, then its settings changed.
                boot.Server.SetReply(107, Boot.Body(w => { w.WriteByte(0); SocialReplyTests.Community(w, 9, "Guild9"); }));
                boot.Server.SetReply(124, Boot.Body(w => { w.WriteByte(0); SocialReplyTests.Community(w, 9, "Guild9b"); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(112, Boot.Body(w => w.WriteInt(0))); // in no community
                Assert.True(Boot.Until(() => !CommunityGeneralLogic.IsInCommunity()));
                PageJobTests.TapTopButton(3, "Community");
                Boot.Tap(GameObject.FindWithTag("JoinCommunityBoxPageManager").transform.Find("CreateButton").gameObject);
                GameObject page = GameObject.FindWithTag("SetupCommunityPageManger");
                MonoSetupCommunityPageManger setup = page.GetComponent<MonoSetupCommunityPageManger>();
                // A community without a name is not asked for.
                Boot.Tap(page.transform.Find("OkButton").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(106, boot.Server.Received);

                Boot.Tap(page.transform.Find("NameButton").gameObject);
                PageJobTests.Type(setup, "Guild9");
                Boot.Tap(page.transform.Find("Permission1/TabUp").gameObject);
                CommunityEditItem edit = (CommunityEditItem)typeof(MonoSetupCommunityPageManger).GetField("_communityEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(setup);
                Assert.Equal(1, edit.GetPermissionType());
                Assert.Equal("Guild9", edit.GetName());
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MyCommunityPageManager") != null));
                Assert.Contains(106, boot.Server.Received);
                Assert.Equal(9, CommunityGeneralLogic.GetCommunityId());

                // The community's page opens the set-up page on it, whose OK sends its settings.
                Boot.Tap(GameObject.FindWithTag("MyCommunityPageManager").transform.Find("SetupButton").gameObject);
                page = GameObject.FindWithTag("SetupCommunityPageManger");
                Assert.Equal("Guild9", page.transform.Find("NameText").GetComponent<TextMesh>().text);
                Boot.Tap(page.transform.Find("NameButton").gameObject);
                PageJobTests.Type(page.GetComponent<MonoSetupCommunityPageManger>(), "Guild9b");
                Boot.Frames(10);
                Boot.Tap(page.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => CommunityGeneralLogic.GetCurrentCommunity().GetName() == "Guild9b"));
                Assert.Contains(123, boot.Server.Received);
                Assert.NotNull(GameObject.FindWithTag("MyCommunityPageManager"));
            }
        }

        [Fact]
        public void TheAppreciationPageListsTheTracksPlaysOneAndDownloadsThemAll()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.TapTopButton(4, "Appreciation");
                Transform list = GameObject.Find("AppreciationPageManager").transform.Find("ItemList");
                // The frame that downloads them all, then the music list's two tracks.
                Transform[] frames = Enumerable.Range(0, list.childCount).Select(list.GetChild).ToArray();
                Assert.Equal(3, frames.Length);
                Boot.Tap(frames[1].Find("PlayButton").gameObject);
                Assert.Equal(Vector3.one, frames[1].Find("PauseButton").localScale);
                Assert.Equal(Vector3.zero, frames[2].Find("PauseButton").localScale);
                Assert.Contains(Object.FindObjectsOfType<AudioSource>(), source => source.isPlaying && !source.loop);
                // The download of them all tells the server, and the page is built again when it ends.
                Boot.Tap(frames[0].Find("DownloadButton").gameObject);
                Assert.True(Boot.Until(() => boot.Server.Received.Contains(307)));
                Assert.True(Boot.Until(() => frames[0] == null));
                Assert.Equal(3, list.childCount);
            }
        }
    }
}
