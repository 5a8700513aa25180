/*
 * Extends a copied level's metadata with community state: an owning team id, that owner's success
 * drop counted in thousandths, and an end time built from a count of seconds. GetTimeLeft measures
 * the distance from the local clock to that end time.
 */
using System;

namespace QuavaVan
{
    public class CommunityLevelMetaData : LevelMetaDataV2
    {
        public const int kCommunityLevelDrop = 1000;
        private int _ownerTeamId;
        private int _ownerSuccessDrop;
        private DateTime _communityLevelEndTime = new DateTime();
        public CommunityLevelMetaData(LevelMetaDataV2 levelMeta)
            : base(levelMeta)
        {
            // The constructor starts every copy with -1 here, so no owner is set until
            // SetOwnerTeamId or zfg runs.
            _ownerTeamId = -1;
            _ownerSuccessDrop = 0;
        }
        public int GetOwnerTeamId()
        {
            return _ownerTeamId;
        }
        public void SetOwnerTeamId(int teamId)
        {
            _ownerTeamId = teamId;
        }
        public int GetOwnerSuccessDrop()
        {
            return _ownerSuccessDrop;
        }
        public void SetOwnerSuccessDrop(int successDrop)
        {
            _ownerSuccessDrop = successDrop;
        }
        public float GetOwnerSuccessDropRate()
        {
            // The drop is read as thousandths of kCommunityLevelDrop, so a drop of 250 gives 0.25.
            return 1f * _ownerSuccessDrop / kCommunityLevelDrop;
        }

        public void SetEndTime(int ts)
        {
            // Zero means no end time, and MinValue makes GetTimeLeft report zero; any other value
            // counts from now on the local clock, so 90 ends 90 seconds from this call.
            _communityLevelEndTime =(ts==0)?DateTime.MinValue:(DateTime.Now.AddSeconds(ts));
        }

        public DateTime GetEndTime()
        {
            return _communityLevelEndTime;
        }

        // The names MapGeneralLogicV2 uses when the server updates the level: its owner state
        // (0 while no team holds it), the owner's success drop and the seconds left.
        public int zfg() { return GetOwnerTeamId(); }
        public void zfg(int state) { SetOwnerTeamId(state); }

        public TimeSpan GetTimeLeft()
        {
            // Only an end time still in the future yields a span; a past or MinValue end gives
            // zero.
            if (DateTime.Compare(DateTime.Now, _communityLevelEndTime) < 0)
            {
                TimeSpan min = new TimeSpan(this._communityLevelEndTime.Ticks);
                TimeSpan dSubSecond = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan span3 = min.Subtract(dSubSecond).Duration();
                return span3;
            }
            else
            {
                return TimeSpan.Zero;
            }
        }
    }

}
