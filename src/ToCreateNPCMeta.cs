/*
 * Holds the settings for one NPC scheduled for later creation; they are fixed at construction and
 * read back through getters. The comparison method sorts metas by ascending occur time. The lists
 * are stored by reference, so changes made through the caller's lists, or through a list a getter
 * returned, show up for every reader. The second set of names at the end returns the same values
 * as the first.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;

    public class ToCreateNPCMeta
    {
        private float occurTime;
        private int appearCount;
        private float successRate;
        private float deceiveRate;
        private bool isLurker;
        private int maxFlyTime;
        private List<int> deceiveStatesCommunicationId;
        private List<int> deceiveAnimStateName;
        private bool isDecLive;
        private int seedForIdx;
        private List<int> deceiveAnimHash;
        private List<int> deceiveStatusId;
        private List<int> behaviorsId;

        public ToCreateNPCMeta(float occurTime, int appearCount, float successRate, float deceiveRate, bool isLurker, int maxFlyTime, List<int> deceiveAnimStateName, List<int> deceiveStatesCommunicationId, List<int> deceiveAnimHash, List<int> deceiveStatusId, List<int> behaviorsId, bool isDecLive, int seedForIdx)
        {
            this.occurTime = occurTime;
            this.appearCount = appearCount;
            this.successRate = successRate;
            this.deceiveRate = deceiveRate;
            this.isLurker = isLurker;
            this.maxFlyTime = maxFlyTime;
            this.deceiveStatesCommunicationId = deceiveStatesCommunicationId;
            this.deceiveAnimStateName = deceiveAnimStateName;
            this.deceiveAnimHash = deceiveAnimHash;
            this.deceiveStatusId = deceiveStatusId;
            this.behaviorsId = behaviorsId;
            this.isDecLive = isDecLive;
            this.seedForIdx = seedForIdx;
        }

        /// <summary>
        /// Compares occur times with float CompareTo and returns a negative, zero or positive
        /// result. A meta at 2.5 sorts before one at 4.0, equal times compare as 0, and neither
        /// argument may be null.
        /// </summary>
        public static int CompareMetaByOccurTime(ToCreateNPCMeta a, ToCreateNPCMeta b)
        {
            return a.GetOccurTime().CompareTo(b.GetOccurTime());
        }

        public float GetOccurTime()
        {
            return this.occurTime;
        }

        public int GetAppearCount()
        {
            return this.appearCount;
        }

        public float GetSuccessRate()
        {
            return this.successRate;
        }

        public float GetDeceiveRate()
        {
            return this.deceiveRate;
        }

        public bool GetIsLurker()
        {
            return this.isLurker;
        }

        public List<int> GetDeceiveStatesCommunicationId()
        {
            return this.deceiveStatesCommunicationId;
        }

        public List<int> GetDeceiveAnimHash()
        {
            return this.deceiveAnimHash;
        }

        public bool GetIsDecLive()
        {
            return this.isDecLive;
        }

        public int GetMaxFlyTime()
        {
            return this.maxFlyTime;
        }

        public List<int> GetDeceiveAnimStateName()
        {
            return this.deceiveAnimStateName;
        }

        public List<int> GetDeceiveStatusId()
        {
            return this.deceiveStatusId;
        }

        public List<int> GetBehaviorsId()
        {
            return this.behaviorsId;
        }

        public int GetSeedForIdx()
        {
            return this.seedForIdx;
        }

        // The members above under the names NPCManager uses: the creation time, NPC type,
        // position, facing, instance id, kill selectors and parameters, predefined skills, custom
        // positions, custom buff flag and extra setting, in the constructor's order.
        public static int _NPCCreateCompare(ToCreateNPCMeta a, ToCreateNPCMeta b) => CompareMetaByOccurTime(a, b);
        public float GetCreatedTime() => GetOccurTime();
        public int GetNPCId() => GetAppearCount();
        /// <summary>
        /// The position comes from the values stored as successRate and deceiveRate, the
        /// constructor's third and fourth arguments; the instance id comes from maxFlyTime.
        /// </summary>
        public float GetPosX() => GetSuccessRate();
        public float GetPosY() => GetDeceiveRate();
        public bool GetIsFacingLeft() => GetIsLurker();
        public int GetNPCInstanceId() => GetMaxFlyTime();
        /// <summary>
        /// The mapping follows the constructor's parameter order, not the field declaration order.
        /// The seventh argument, deceiveAnimStateName, gives the type selectors, and the eighth,
        /// deceiveStatesCommunicationId, gives the parameters.
        /// </summary>
        public List<int> GetToKillTypeSelectors() => GetDeceiveAnimStateName();
        public List<int> GetToKillParams() => GetDeceiveStatesCommunicationId();
        public List<int> GetPredefinedSkills() => GetDeceiveAnimHash();
        /// <summary>
        /// The custom positions come from the deceiveStatusId and behaviorsId lists, the tenth and
        /// eleventh arguments.
        /// </summary>
        public List<int> GetCustomNPCPosX() => GetDeceiveStatusId();
        public List<int> GetCustomNPCPosY() => GetBehaviorsId();
        /// <summary>
        /// The buff flag is isDecLive and the extra setting is seedForIdx, the last two arguments.
        /// </summary>
        public bool GetEnableCreatedBuff() => GetIsDecLive();
        public int GetExtraSetting() => GetSeedForIdx();
    }
}
