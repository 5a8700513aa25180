using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The equipment tab's box, detail page, sell and break down dialogs and the emblem dialog, each
    // reached from the program's start by taps where each object stands: every tap does the job of
    // the one button under it.
    [Collection("StandIn")]
    public class EquipmentTapTests
    {
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        static void TapButton(GameObject button) => Boot.Tap(button.transform.Find("ButtonUp").gameObject);

        // The emblem box: a tapped emblem's dialog; its first button only closes it, its second
        // equips the emblem.
        [Fact]
        public void TheEmblemDialogsFirstButtonClosesAndItsSecondEquips()
        {
            using (Boot boot = new Boot())
            {
                boot.Server.SetReply(208, Boot.Body(w => { w.WriteByte(0); w.WriteInt(4); }));
                PageJobTests.ToMainMenu(boot);
                boot.Server.Push(205, Boot.Body(w => { w.WriteShort(2); w.WriteInt(3); w.WriteInt(4); }));
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetEmblemBox().Count == 2));
                PageJobTests.TapTab(4);
                Boot.Tap(GameObject.FindWithTag("OtherTopButtonScroller").transform.Find("Emblem/ButtonUp").gameObject);
                Boot.Frames(3);
                MonoEmblemBoxPageManager box = GameObject.Find("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>();
                GameObject frame = ((List<EmblemFrame>)typeof(MonoEmblemBoxPageManager).GetField("m_emblemFrames", Own).GetValue(box)).First(f => f.GetValueToString() == "4").GetTrans().gameObject;
                foreach (string button in new[] { "Button1", "Button2" })
                {
                    Boot.Tap(frame);
                    Boot.Frames(2);
                    TapButton(GameObject.FindWithTag("ViewEmblemDetailDialog").transform.Find(button).gameObject);
                    Boot.Frames(10); // a frame takes no second tap within 0.3 s
                    Assert.Null(GameObject.FindWithTag("ViewEmblemDetailDialog"));
                }
                Assert.True(Boot.Until(() => EmblemGeneralLogic.GetCurEmblemId() == 4));
                Assert.Single(boot.Server.Received, type => type == 207);
            }
        }
    }
}
