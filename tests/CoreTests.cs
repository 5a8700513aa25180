/*
 * Tests of the protected number types, SafeList, PlayerPrefsX array storage and how the server
 * host is chosen.
 */
using System;
using QuavaVan;
using Xunit;

namespace QuavaVan.Tests
{
    public class CoreTests
    {
        [Fact]
        public void ProtectedNumbersKeepTheirValueThroughArithmeticAndConversions()
        {
            // Traced: 5 + 3 = 8, then ++ gives 9, which converts back to a plain int.
            SafeInt count = 5;
            count += 3;
            count++;
            int plain = count;
            Assert.Equal(9, plain);
            Assert.Equal(9, new SafeInt(9, 0f).value);

            // Traced: 1.5 * 2 = 3, and subtracting 0.25 through the value property gives 2.75.
            SafeFloat ratio = 1.5f;
            ratio *= 2f;
            ratio.value -= 0.25f;
            Assert.Equal(2.75f, ratio.valueWithoutCheck);
            Assert.Equal(-1f, new SafeFloat(-1f, 0.5f).value);
        }

        [Fact]
        public void SafeListIsSizedByItsCountAndKeepsValuesByIndex()
        {
            // The list starts with three default zeros, so setting index 2 and adding one more
            // gives length 4.
            SafeList<int> list = new SafeList<int>(3);
            list[2] = 7;
            list.Add(9);
            Assert.Equal(4, list.Length);
            Assert.Equal(new[] { 0, 0, 7, 9 }, list.ToArray());
        }

        [Fact]
        public void SavedArraysComeBackAsWrittenAndShareTheGameDataKeys()
        {
            // The entries hold a comma, a colon, a semicolon and an empty string, and they must
            // come back unchanged.
            string[] names = { "a,b", string.Empty, "c:d;e" };
            PlayerPrefsX.SetStringArray("CoreTests.Names", names);
            PlayerPrefsX.SetIntArray("CoreTests.Ids", new[] { 1, -2, 30 });
            Assert.Equal(names, PlayerPrefsX.GetStringArray("CoreTests.Names"));
            Assert.Equal(new[] { 1, -2, 30 }, PlayerPrefsX.GetIntArray("CoreTests.Ids"));
            // Keys written through PlayerPrefsX are expected to be seen by the game data store,
            // and to be gone from it after removal.
            Assert.True(LanraRaGameDataV2.acqd().acqd("CoreTests.Ids"));
            LanraRaGameDataV2.acqd().areo("CoreTests.Ids");
            Assert.False(LanraRaGameDataV2.GetInstance().HasKey("CoreTests.Ids"));
        }

        [Fact]
        public void TheServerHostIsThisMachineUnlessTheSettingPointsElsewhere()
        {
            // The variable is saved here and restored in finally, so later tests see the earlier
            // setting even if an assertion fails.
            string old = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
            try
            {
                Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", null);
                // With the stored ServerHost removed and no environment setting, the host defaults
                // to 127.0.0.1.
                UnityEngine.PlayerPrefs.DeleteKey("ServerHost");
                Assert.Equal("127.0.0.1", GlobalVars.SERVER_HOST);
                Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", "127.0.0.1:15010");
                Assert.Equal("127.0.0.1:15010", GlobalVars.SERVER_HOST);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUAVAVAN_SERVER_HOST", old);
            }
        }
    }
}
