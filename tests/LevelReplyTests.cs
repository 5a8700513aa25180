using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The levels as the server's replies give them: the level sync (140) sets each level's status on
    // the map, the begin reply (65) the stage a level plays, the finish reply (66) what its end page shows.
    public class LevelReplyTests
    {
        // One level of the level sync, as SyncLevelDataPacket reads it: id, status, score, progress, time.
        static void Level(WriteStream w, int id, int status)
        {
            w.WriteShort((short)id);
            w.WriteByte((byte)status);
            w.WriteByte(0);
            w.WriteByte(0);
            w.WriteInt(0);
        }

        [Fact]
        public void TheLevelSyncSetsTheLevelsStatusOnTheMap()
        {
            using (Boot boot = new Boot())
            {
                boot.ToMainMenu();
                Assert.True(Boot.Until(() => GameObject.FindWithTag("MapPageManager") != null));
                Assert.Equal(3, GameObject.FindGameObjectsWithTag("MapLevelButton").Length);
                // The story levels (mask 1): level 1 cleared (2), level 2 open (0), level 3 locked (5).
                boot.Server.Push(140, Boot.Body(w => { w.WriteInt(1); w.WriteShort(3); Level(w, 1, 2); Level(w, 2, 0); Level(w, 3, 5); }));
                Assert.True(Boot.Until(() => MapGeneralLogicV2.zqn((short)1).zhs(0) == 2));
                Assert.Equal(0, MapGeneralLogicV2.zqn((short)2).zhs(0));
                Assert.Equal(5, MapGeneralLogicV2.zqn((short)3).zhs(0));
                // The map shows the cleared and the open level and leaves the locked one out.
                Boot.Frames(2);
                Assert.Equal(2, GameObject.FindGameObjectsWithTag("MapLevelButton").Length);
            }
        }
    }
}
