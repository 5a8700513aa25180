/*
 * A tappable rank-list row built from a prefab. The constructor fills in the name, rank, world
 * info and points from a RankPlayerItem, sets the VIP emblem and avatar, and registers the row as
 * a 375 by 120 button. Taps hand the item to the click callback, and presses play a UI sound. The
 * row reports a key and height to a vertical scroller, and RemoveTexture destroys the whole row
 * object.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class RankPlayerFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int ARENA_RANK_PLAYER_NAME = 0x2a48;
        private const int ARENA_RANK_BOARD_RANK_TITLE = 0x2a58;
        private const int TITLE_STR_ID = 0x2a49;
        private const int ARENA_RANK_ENDORSEMENT_POINTS = 0x2728;
        private const int FRAME_WIDTH = 0x177;
        private const int FRAME_HEIGHT = 120;
        private const int FRAME_HEIGHT_BORDER = 0x87;
        private OnClickRankplayer _onClickCallBack;
        private GameObject _obj;
        private RankPlayerItem _info;

        /// <summary>
        /// endorsement picks the localized label for the points line; its default is the same ID as
        /// TITLE_STR_ID.
        /// </summary>
        public RankPlayerFrame(OnClickRankplayer onclick, RankPlayerItem info, int endorsement = 0x2a49)
        {
            this._onClickCallBack = onclick;
            this._info = info;
            this._obj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().InstantiateObject("MenusV2/Map/WorldBoss/RankPlayerFrameButton")) as GameObject;
            base.Init(this._obj.transform, this._obj.transform, 0x177, 120);
            CommonMenuUIData.SetupTextInFrame(this._obj.transform.Find("NameText"), this._info.GetNickname(), CommonMenuUIData.FRAME_FONT_CONFIG_1, true);
            CommonMenuUIData.SetupTextInFrame(this._obj.transform.Find("RankText"), string.Format("{0} : {1}", LocalizationGeneralLogicData.GetTextByIDOrDefault(0x2a48), this._info.GetRank().ToString()), CommonMenuUIData.FRAME_FONT_CONFIG_1, true);
            CommonMenuUIData.SetupTextInFrame(this._obj.transform.Find("RankRatioText"), LocalizationGeneralLogicData.GetFormattedTextByIDOrDefault(0x2a58, "#1", this._info.GetWorldInfo()), CommonMenuUIData.FRAME_FONT_CONFIG_1, true);
            CommonMenuUIData.SetupTextInFrame(this._obj.transform.Find("PointText"), string.Format("{0} : {1}", LocalizationGeneralLogicData.GetTextByIDOrDefault(endorsement), this._info.GetPoint()), CommonMenuUIData.FRAME_FONT_CONFIG_3, true);
            int num = info.GetFav();
            Transform transform = this._obj.transform.Find("VIPMark");
            // A favour value of 0 hides the VIP mark with zero scale. Any other value maps to an
            // emblem UV rectangle sized from the mark's texture.
            if (num == 0)
            {
                transform.localScale = Vector3.zero;
            }
            else
            {
                int width = transform.GetComponent<Renderer>().material.mainTexture.width;
                int height = transform.GetComponent<Renderer>().material.mainTexture.height;
                transform.GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.GetEmblemUv(num, width, height);
                transform.localScale = Vector3.one;
            }
            FriendGeneralLogicDataV2.ApplyIcon(this._obj.transform.Find("Icon"), this._info.GetPlayerAvatar());
            // The rank text starts fully opaque and the ratio text fully transparent. Whether the
            // ratio is shown is passed to the prefab script from GetShowRank.
            this._obj.GetComponent<MonoRankPlayerFrameScript>().SetNeedToShowRatio(this._info.GetShowRank());
            TransformExtension.SetTextureAlpha(this._obj.transform.Find("RankText").GetComponent<Renderer>().material, 1f);
            TransformExtension.SetTextureAlpha(this._obj.transform.Find("RankRatioText").GetComponent<Renderer>().material, 0f);
        }

        public override void OnTap()
        {
            // Does nothing without a callback; otherwise the row's item is passed back.
            if (this._onClickCallBack != null)
            {
                this._onClickCallBack(this._info);
            }
        }

        public override void OnPress()
        {
            // The press sound plays only for clickable rows, and only when the main menu tab
            // exists.
            if (this._onClickCallBack != null)
            {
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayAudio(0);
                }
            }
        }

        public override void OnTouchEnded()
        {
            base.OnTouchEnded();
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        /// <summary>
        /// The scroller gets 135, the bordered height, not the 120 used for the button rect.
        /// </summary>
        public int GetHeight()
        {
            return 0x87;
        }

        public string GetKeyID()
        {
            // The key comes from GetCurNickname, not the displayed GetNickname. Concatenating with
            // an empty string turns a null into an empty key.
            return string.Empty + this._info.GetCurNickname();
        }

        public Transform GetTransform()
        {
            return this._obj.transform;
        }

        public void RemoveTexture()
        {
            // Destroys the whole row object, not just a texture, so the frame cannot be used
            // afterwards.
            UnityEngine.Object.Destroy(this._obj);
        }

        // The row's calls under the names the rank boxes use.
        public void DestroyForUI() { RemoveTexture(); }
        public Transform GetGameObject() { return GetTransform(); }
        public Transform GetRootTransform() { return GetTransform(); }
        public string GetHeightInScroller() { return GetKeyID(); }
        public string GetBoardBackground() { return GetKeyID(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetKeyID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetHeight(); }
    }
}
