using UnityEngine;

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

        /// <summary>
        /// The head of one's own community opens the detail dialog of the community's badge (at its
        /// level in the badge box, once listed), whose view button asks for the badge list to view
        /// them all (the badge box's back in its view mode opens this dialog again).
        /// </summary>
        public override void OnTap()
        {
            if (GameObject.FindWithTag("ViewBadgeDetailDialog") == null)
            {
                int badgeId = this._community.GetApplyMID();
                BadgeItem badge = CommunityGeneralLogic.GetBadgeBox().Find(item => item.GetBadgeMetaID() == badgeId) ?? new BadgeItem(badgeId, 1);
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/ViewBadgeDetailDialog")).name = "ViewBadgeDetailDialog";
                GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Init(badge, this._community, null, MonoViewBadgeDetailDialog.FROM_MY_COMMUNITY);
            }
        }

        public override string GetName()
        {
            return "Detail" + this._community.GetID();
        }
    }
}
