namespace QuavaVan
{
    /// <summary>
    /// The head of the player's own community page: its name, level, declaration and member
    /// count, placed in the page's scroller above the members.
    /// </summary>
    public class CommunityDetailFrame : CommunityFrame
    {
        private const int DETAIL_FRAME_HEIGHT = 160;

        public CommunityDetailFrame(CommunityItem community) : base(community, "MenusV2/Community/CommunityDetailFrame", DETAIL_FRAME_HEIGHT, DETAIL_FRAME_HEIGHT)
        {
        }

        /// <summary>The head of one's own community opens no dialog.</summary>
        public override void OnTap()
        {
        }

        public override string GetName()
        {
            return "Detail" + this._community.GetID();
        }
    }
}
