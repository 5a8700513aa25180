using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The head of the player's own community page: its name, level, declaration and member
    /// count, placed in the page's scroller above the members.
    /// </summary>
    public class CommunityDetailFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int FRAME_WIDTH = 560;
        private const int FRAME_HEIGHT = 160;

        private GameObject _frame;
        private CommunityItem _community;

        public CommunityDetailFrame(CommunityItem community)
        {
            this._community = community;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/CommunityDetailFrame")) as GameObject;
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("NameText"), community.GetName());
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("LevelText"), "Lv." + community.GetLevel());
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("MemberText"), community.GetMemberNum() + "/" + community.GetMaxMember());
            base.CommonInit(this._frame.transform, this._frame.transform, FRAME_WIDTH, FRAME_HEIGHT);
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public string GetName()
        {
            return "Detail" + this._community.GetID();
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        public int GetItemHeight()
        {
            return FRAME_HEIGHT;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(this._frame);
        }
    }
}
