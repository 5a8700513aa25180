using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One community of the join list: its name, level and member count; a tap opens the
    /// community's detail dialog to join it.
    /// </summary>
    public class CommunityFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int FRAME_WIDTH = 560;
        private const int FRAME_HEIGHT = 120;
        private const int ROW_HEIGHT = 0x87;

        private GameObject _frame;
        private CommunityItem _community;

        public CommunityFrame(CommunityItem community)
        {
            this._community = community;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/CommunityFrame")) as GameObject;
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

        public override void OnTap()
        {
            GameObject dialog = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/ViewCommunityDetailDialog")) as GameObject;
            dialog.GetComponent<MonoViewCommunityDetailDialog>().Init(this._community, MonoViewCommunityDetailDialog.FROM_SEARCH_JOIN_COMMUNITY);
        }

        public string GetName()
        {
            return "" + this._community.GetID();
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        public int GetItemHeight()
        {
            return ROW_HEIGHT;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(this._frame);
        }
    }
}
