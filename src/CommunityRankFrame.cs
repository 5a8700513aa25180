namespace QuavaVan
{
    /// <summary>
    /// One community of a community ranking (rankType picks the ranking: 0 the world, others the
    /// local lists): its name, level and member count; a tap opens its detail dialog.
    /// </summary>
    public class CommunityRankFrame : CommunityFrame
    {
        private int _rankType;

        public CommunityRankFrame(CommunityItem community, int rankType) : base(community, "MenusV2/Community/CommunityRankFrame", FRAME_HEIGHT, ROW_HEIGHT)
        {
            this._rankType = rankType;
        }

        public override void OnTap()
        {
            this.OpenDetailDialog(MonoViewCommunityDetailDialog.FROM_VIEW_COMMUNITY_RANKING);
        }

        public override string GetName()
        {
            return this._rankType + "_" + this._community.GetID();
        }

        public void FinalizeProperty()
        {
            this.Dispose();
        }
    }
}
