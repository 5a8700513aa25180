using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The server's replies for pets, the pet explorer, the egg machine, the market, the store and
    // VIP, set on the server stand-in and read by the program from its start on the main menu.
    [Collection("StandIn")]
    public class ShopAndPetReplyTests
    {
        // An exchange item as ExchangeItem.GetFromStream reads it: a non-equipment good (kind 2)
        // of the given price (its display item the shipped weapon, id 0).
        static void Good(WriteStream w, short id, int price)
        {
            w.WriteShort(id); w.WriteShort(id); w.WriteByte(0); w.WriteInt(1);
            w.WriteShort(2); w.WriteInt(price); w.WriteShort(id); w.WriteInt(0); w.WriteByte(1); w.WriteByte(1); w.WriteByte(0);
        }

        static GameObject[] Named(string name)
        {
            // In the order they stand on the screen, left to right.
            return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).OrderBy(t => t.position.x).Select(t => t.gameObject).ToArray();
        }

        static void ToMainMenu(Boot boot)
        {
            // The data tables, as the game loads them again after a long pause.
            GeneralLogicManagerV2.ReloadAllLogicManagerData();
            boot.ToMainMenu();
            // The server's bag sync: an empty bag of 100 places.
            boot.Server.Push(59, Boot.Body(w => { w.WriteByte(1); w.WriteShort(100); w.WriteByte(0); }));
            Assert.True(Boot.Until(() => EquipmentGeneralLogic.GetMaxPropNum() == 100));
        }

        [Fact]
        public void TheMarketListsTheServersGoodsAndABuyChangesTheCoins()
        {
            using (Boot boot = new Boot())
            {
                ToMainMenu(boot);
                int coins = PlayerGeneralLogicV2.GetCoins();
                boot.Server.SetReply(220, Boot.Body(w => { w.WriteByte((byte)StoreType.OUTSOURCE); w.WriteShort(2); Good(w, 1, coins + 1); Good(w, 2, 1); }));
                boot.Server.SetReply(298, Boot.Body(w => { w.WriteByte(1); w.WriteInt(coins - 1); w.WriteShort(2); Good(w, 1, coins + 1); Good(w, 2, 1); }));
                Boot.Tap(GameObject.FindWithTag("MainMenuTab").transform.Find("Tab1/TabUp").gameObject);
                // The equipment bar's store button.
                Assert.True(Boot.Until(() => GameObject.Find("EquipmentTopBtnManager") != null));
                GameObject.Find("EquipmentTopBtnManager").GetComponent<MonoEquipmentTopButtonManager>().ChangeToStore();
                Assert.True(Boot.Until(() => Named("ReceiveButton").Length == 2));
                Assert.Equal(2, MarketGeneralLogic.GetItems().Count);
                Boot.Frames(10);

                // Too few coins for the first good: a notice, and nothing is sent.
                Boot.Tap(Named("ReceiveButton")[0]);
                Assert.NotNull(GameObject.FindWithTag("GeneralSingleButtonDialog"));
                Boot.Frames(30);
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoDialogBase>().Destroy();
                Boot.Frames(60);
                Assert.DoesNotContain(297, boot.Server.Received);

                Boot.Tap(Named("ReceiveButton")[1]);
                Boot.Frames(30);
                Boot.Tap(GameObject.FindWithTag("GeneralDoubleButtonDialog").transform.Find("LeftButton").gameObject);
                Assert.True(Boot.Until(() => PlayerGeneralLogicV2.GetCoins() == coins - 1));
            }
        }
    }
}
