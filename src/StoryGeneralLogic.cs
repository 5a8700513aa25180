using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Which stories (StoryGeneralLogicData.storyData, by index) have been played, which stage
    /// brings which story, and the story dialog with its figures and bubbles.
    /// </summary>
    public class StoryGeneralLogic
    {
        public delegate void OnFinish();

        public const string STORY_DIALOG_PATH = "MenusV2/General/StoryDialog";
        private static readonly HashSet<long> openBubbles = new HashSet<long>();

        private static string PlayedKey(int storyId)
        {
            return "Story_Played_" + storyId;
        }

        public static StoryFigureSettingItem aajv(int roleId)
        {
            StoryFigureSettingItem item = null;
            if (StoryGeneralLogicData.storyDataFigureSetting != null)
            {
                StoryGeneralLogicData.storyDataFigureSetting.TryGetValue(roleId, out item);
            }
            return item;
        }

        /// <summary>Opens the dialog bubble of a dialog window.</summary>
        public static void aakc(int windowId, int dialogIndex)
        {
            openBubbles.Add(((long)windowId << 32) | (uint)dialogIndex);
        }

        /// <summary>Closes the dialog bubble of a dialog window.</summary>
        public static void aakd(int windowId, int dialogIndex)
        {
            openBubbles.Remove(((long)windowId << 32) | (uint)dialogIndex);
        }

        /// <summary>Closes every bubble of the dialog window and of its guide window.</summary>
        public static void aake(int dialogWindowId, int guideWindowId)
        {
            openBubbles.RemoveWhere(key => (int)(key >> 32) == dialogWindowId || (int)(key >> 32) == guideWindowId);
        }

        /// <summary>The index of the story that the stage brings, or -1.</summary>
        public static int GetStoryID(int stageId)
        {
            if (StoryGeneralLogicData.storyData != null)
            {
                for (int i = 0; i < StoryGeneralLogicData.storyData.Length; i++)
                {
                    StoryItem item = StoryGeneralLogicData.storyData[i];
                    if (item != null && item.getChapterIDs().Contains(stageId))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static bool HasStoryPlayed(int storyId)
        {
            return LanraRaGameDataV2.acqd().acqd(PlayedKey(storyId));
        }

        public static bool GetIsNeedShow(int stageId)
        {
            int storyId = GetStoryID(stageId);
            return storyId >= 0 && !HasStoryPlayed(storyId);
        }

        /// <summary>How many stories have been played.</summary>
        public static int GetStoryPhase()
        {
            int phase = 0;
            if (StoryGeneralLogicData.storyData != null)
            {
                for (int i = 0; i < StoryGeneralLogicData.storyData.Length; i++)
                {
                    if (HasStoryPlayed(i))
                    {
                        phase++;
                    }
                }
            }
            return phase;
        }

        /// <summary>True while the level still has a story to show, which then opens instead of the level's page.</summary>
        public static bool IfStageUnlocked(LevelMetaDataV2 level)
        {
            return GetIsNeedShow(level.GetLevelId());
        }

        public static void SkipOneUnseenStory()
        {
            if (StoryGeneralLogicData.storyData == null)
            {
                return;
            }
            for (int i = 0; i < StoryGeneralLogicData.storyData.Length; i++)
            {
                if (!HasStoryPlayed(i))
                {
                    LanraRaGameDataV2.acqd().acqd(PlayedKey(i), 1);
                    return;
                }
            }
        }

        /// <summary>
        /// Plays a story in the story dialog (scenario 1 on the map, 2 in a level) and marks it
        /// played; onFinish runs when the dialog closes, or at once when there is no such story.
        /// </summary>
        public static void TryToStartStoryPlot(int storyId, int scenario, int param, OnFinish onFinish)
        {
            StoryItem item = StoryGeneralLogicData.storyData != null && storyId >= 0 && storyId < StoryGeneralLogicData.storyData.Length ? StoryGeneralLogicData.storyData[storyId] : null;
            if (item == null)
            {
                if (onFinish != null)
                {
                    onFinish();
                }
                return;
            }
            LanraRaGameDataV2.acqd().acqd(PlayedKey(storyId), 1);
            GameObject dialog = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(STORY_DIALOG_PATH)) as GameObject;
            dialog.GetComponent<MonoStoryDialog>().Init(item.getVoiveIDList(), item.getText(), scenario, () =>
            {
                if (onFinish != null)
                {
                    onFinish();
                }
            });
        }
    }
}
