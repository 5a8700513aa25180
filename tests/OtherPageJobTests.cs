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
        // The other tab's bar, whose button opens the page.
        static MonoOtherTopButtonManager OtherBar()
        {
            PageJobTests.TapTab(4);
            return GameObject.Find("OtherTopBtnManager").GetComponent<MonoOtherTopButtonManager>();
        }

        [Fact]
        public void TheSettingsPageSwitchesTheMusicAndTheSoundOffAndOnAndSavesThem()
        {
            using (Boot boot = new Boot())
            {
                PageJobTests.ToMainMenu(boot);
                OtherBar().ChangeToSetupMenu();
                Boot.Frames(3);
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
    }
}
