using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One community of the join list: its name, level and member count; a tap opens the
    /// community's detail dialog to join it. The ranking rows and the head of the player's own
    /// community page are the same frame from their own prefabs.
    /// </summary>
    public class CommunityFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        protected const int FRAME_WIDTH = 560;
        protected const int FRAME_HEIGHT = 120;
        protected const int ROW_HEIGHT = 0x87;

        private GameObject _frame;
        protected CommunityItem _community;
        private int _itemHeight;

        public CommunityFrame(CommunityItem community) : this(community, "MenusV2/Community/CommunityFrame", FRAME_HEIGHT, ROW_HEIGHT)
        {
        }

        /// <summary>The frame made from the given prefab: frameHeight high to touch, itemHeight in the list.</summary>
        protected CommunityFrame(CommunityItem community, string prefabPath, int frameHeight, int itemHeight)
        {
            this._community = community;
            this._itemHeight = itemHeight;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(prefabPath)) as GameObject;
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("NameText"), community.GetName());
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("LevelText"), "Lv." + community.GetLevel());
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("MemberText"), community.GetMemberNum() + "/" + community.GetMaxMember());
            base.CommonInit(this._frame.transform, this._frame.transform, FRAME_WIDTH, frameHeight);
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public override void OnTap()
        {
            this.OpenDetailDialog(MonoViewCommunityDetailDialog.FROM_SEARCH_JOIN_COMMUNITY);
        }

        /// <summary>Opens the community's detail dialog, told which list it was opened from.</summary>
        protected void OpenDetailDialog(int from)
        {
            GameObject dialog = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/ViewCommunityDetailDialog")) as GameObject;
            dialog.GetComponent<MonoViewCommunityDetailDialog>().Init(this._community, from);
        }

        public virtual string GetName()
        {
            return "" + this._community.GetID();
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        public int GetItemHeight()
        {
            return this._itemHeight;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(this._frame);
        }
    }
}
