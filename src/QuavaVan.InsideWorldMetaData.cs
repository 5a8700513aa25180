/*
 * Extends level metadata with inside world run settings: starting life time, relive cost, score
 * conversion, free relives, and the challenge items resolved from config ids.
 * ReplaceOrNewInsideWorldMetaData reconfigures a level that already has this type and wraps any
 * other level in a new copy. Relive counts and the score are set by callers after construction.
 */
using System.Collections.Generic;

namespace QuavaVan
{
    public class InsideWorldMetaData : LevelMetaDataV2
    {
        private int _initLifeTime;
        private int _reliveCost;
        private int _scoreToConvInit;
        private int _initialFreeRelive;
        private int _maxNumberOfReliveTimes;
        private List<int> _challengeIdList;
        private List<InsideChallengeItem> _challengeItemList;
        private int _numberOfExtraRelives;
        private int _reserveReliveTimes;
        private int _score;
        public InsideWorldMetaData(LevelMetaDataV2 levelMeta, int initLifeTime, int reliveCost, int scoreToConvInit, List<int> challengeIdList, int initialFreeRelive)
            : base(levelMeta)
        {
            // Setup runs after the base copy, so the fields it sets overwrite anything the base
            // constructor left.
            SetUpInsideWorldMetaData(levelMeta, initLifeTime, reliveCost, scoreToConvInit, challengeIdList, initialFreeRelive);
        }

        /// <summary>
        /// When rebuilt from an existing InsideWorldMetaData, the extra and used relive counts
        /// carry over. Every challenge id must index ChallengeItems, or the lookup
        /// throws.
        /// </summary>
        public void SetUpInsideWorldMetaData(LevelMetaDataV2 levelMeta, int initLifeTime, int reliveCost, int scoreToConvInit, List<int> challengeIdList, int initialFreeRelive)
        {
            this._initLifeTime = initLifeTime;
            this._reliveCost = reliveCost;
            this._scoreToConvInit = scoreToConvInit;
            this._initialFreeRelive = initialFreeRelive;
            this._challengeIdList = challengeIdList;
            // A fresh list on each setup drops the challenge items from any earlier setup.
            this._challengeItemList = new List<InsideChallengeItem>();
            // On the ReplaceOrNew path levelMeta is this same instance, so the counts are read
            // back unchanged. A new wrap of such a level copies them over, while a plain level
            // leaves them at 0.
            var insideWorldMetaData = levelMeta as InsideWorldMetaData;
            if (insideWorldMetaData != null)
            {
                this._numberOfExtraRelives = insideWorldMetaData.GetNumberOfExtraRelives();
                this.SetNumberOfUsedRelives(insideWorldMetaData.GetNumberOfUsedRelives());
            }

            foreach (int id in this._challengeIdList)
            {
                this._challengeItemList.Add(InsideWorldConfigData.ChallengeItems[id]);
            }
        }

        public static InsideWorldMetaData ReplaceOrNewInsideWorldMetaData(LevelMetaDataV2 levelMeta, int initLifeTime, int reliveCost, int scoreToConvInit, List<int> challengeIdList, int initialFreeRelive)
        {
            InsideWorldMetaData data;
            // Reuses the instance when it already has this type, so other references to the level
            // see the new settings.
            if (levelMeta is InsideWorldMetaData)
            {
                data = levelMeta as InsideWorldMetaData;
                data.SetUpInsideWorldMetaData(levelMeta, initLifeTime, reliveCost, scoreToConvInit, challengeIdList, initialFreeRelive);
            }
            else
            {
                data = new InsideWorldMetaData(levelMeta, initLifeTime, reliveCost, scoreToConvInit, challengeIdList, initialFreeRelive);
            }

            return data;
        }

        public void SetInitLifeTime(int initLifeTime)
        {
            _initLifeTime = initLifeTime;
        }

        public int GetInitLifeTime()
        {
            return _initLifeTime;
        }

        public void SetReliveCost(int reliveCost)
        {
            _reliveCost = reliveCost;
        }

        public int GetReliveCost()
        {
            return _reliveCost;
        }

        public int GetScoreToConvInit()
        {
            return _scoreToConvInit;
        }

        public int GetInitialFreeRelive()
        {
            return _initialFreeRelive;
        }

        public List<InsideChallengeItem> GetChallengeItemList()
        {
            // Returns the stored list itself, so changes by a caller show up here.
            return _challengeItemList;
        }

        public List<int> GetChallengeIdList()
        {
            // Builds a new copy on every call, so changing it leaves the stored ids untouched.
            List<int> list = new List<int>();
            foreach (int id in _challengeIdList)
            {
                list.Add(id);
            }

            return list;
        }

        public void SetMaxNumberOfReliveTimes(int numberOfTimes)
        {
            _maxNumberOfReliveTimes = numberOfTimes;
        }

        public int GetMaxNumberOfReliveTimes()
        {
            return _maxNumberOfReliveTimes;
        }

        public void SetNumberOfExtraRelives(int numberOfTimes)
        {
            _numberOfExtraRelives = numberOfTimes;
        }

        public int GetNumberOfExtraRelives()
        {
            return _numberOfExtraRelives;
        }

        public void SetNumberOfUsedRelives(int numberOfTimes)
        {
            _reserveReliveTimes = numberOfTimes;
        }

        public int GetNumberOfUsedRelives()
        {
            return _reserveReliveTimes;
        }

        public void SetUserScore(int numberOfTimes)
        {
            _score = numberOfTimes;
        }

        public int GetUserScore()
        {
            return _score;
        }

        /// <summary>
        /// Level n covers progress 1951 + 50n through 2000 + 50n inclusive, so n = 1 gives 2001 to
        /// 2050. This matches the first and last level ids InsideWorldGeneralLogic gives for
        /// challenge 1.
        /// </summary>
        public override bool IsUserChForGenLevelRew(int chGenLv)
        {
            int startReqNum = 1951 + 50 * chGenLv;
            int endReqNum = 2000 + 50 * chGenLv;
            if (GetNthProgressOfMapMeta() >= startReqNum && GetNthProgressOfMapMeta() <= endReqNum)
            {
                return true;
            }

            return false;
        }

        // The names the config table uses, in the order the values are declared above: the
        // constructor's values, then the relive counts and score set after it.
        public int zfv() { return GetScoreToConvInit(); }
        public void zfv(int value) { SetMaxNumberOfReliveTimes(value); }
        public int zfx() { return GetMaxNumberOfReliveTimes(); }
        public void zfx(int value) { SetNumberOfExtraRelives(value); }
    }
}
