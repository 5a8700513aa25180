using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The second half of the pages that were written as empty shells, each opened from the program's
    // start as its opener opens it, showing what its logic holds and doing its action against the game
    // server's stand-in.
    [Collection("StandIn")]
    public class ShellPageTests
    {
        static string TextOf(Transform t)
        {
            return t.GetComponent<TextMesh>().text;
        }

        // The player data sync (57) with these hard coins; the other values stay.
        static void SetHardCoins(Boot boot, int hardCoins)
        {
            int softCoins = PlayerGeneralLogicV2.GetCoins();
            boot.Server.Push(57, Boot.Body(w => { w.WriteInt(1); w.WriteShort(1); w.WriteInt(0); w.WriteShort(10); w.WriteInt(0); w.WriteInt(hardCoins); w.WriteInt(softCoins); w.WriteInt(0); }));
            Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetHardCoin() == hardCoins));
        }

        [Fact]
        public void TheExpandPackPageBuysMoreBoxSpaceWithEnoughCrystals()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                PageJobTests.FillBag(boot);
                SetHardCoins(boot, 5);
                // The reply (74): the new capacity and the crystals left.
                boot.Server.SetReply(74, Boot.Body(w => { w.WriteShort(40); w.WriteInt(90); }));
                PageJobTests.TapTab(1);
                GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>().ChangeToExpandPackMenu();
                Boot.Frames(2);
                Transform page = GameObject.FindWithTag("ExpandPackPageManager").transform;
                Assert.Equal("2 / 30", TextOf(page.Find("CapacityText")));
                Assert.Equal("" + PriceData.GetExpandPackCost(), TextOf(page.Find("PriceText")));
                // Too few crystals: the dialog warns and its OK sends nothing.
                Boot.Tap(page.Find("ExpandButton").gameObject);
                GameObject dialog = GameObject.Find("ExpandPackDialog");
                Boot.Frames(30); // the dialog scales in
                Assert.Equal(Vector3.one, dialog.transform.Find("WarningText").localScale);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Boot.Frames(3);
                Assert.DoesNotContain(74, boot.Server.Received);
                Boot.Tap(dialog.transform.Find("CancelButton").gameObject);
                Assert.True(Boot.Until(() => GameObject.Find("ExpandPackDialog") == null));

                SetHardCoins(boot, 100);
                Boot.Frames(10);
                Boot.Tap(page.Find("ExpandButton").gameObject);
                dialog = GameObject.Find("ExpandPackDialog");
                Boot.Frames(30);
                Boot.Tap(dialog.transform.Find("OkButton").gameObject);
                Assert.True(Boot.Until(() => TextOf(page.Find("CapacityText")) == "2 / 40"));
                Assert.Equal(90, PlayerGeneralLogicV2.GetHardCoin());
                SetHardCoins(boot, 0);
            }
        }
    }
}
