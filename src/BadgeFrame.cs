/*
 * Builds one badge tile for a vertical scroller. It clones the badge frame prefab, writes the
 * level label and the localized badge title, and hides the new, remove and selected marks. If the
 * player is below the badge's required level, it also grays the icon and shows the protect mark.
 * The constructor then sets the icon's UVs from the badge's icon ID. A tap opens a badge detail
 * dialog unless one is already open, a press plays the menu click sound, and the selection mark is
 * toggled by scale.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BadgeFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        //Community Badge begin
        private const int LBL_LV = 10024;
        //Community Badge end

        //IconFrame begin
        private const int ICON_WIDTH = 138;
        private const int ICON_HEIGHT = 160;
        //IconFrame end

        private const int BTN_HEIGHT = 200;

        /// <summary>
        /// Root of the cloned prefab. Every later lookup by child name (LVText, Icon, SelectedMark,
        /// BG and so on) needs the prefab to contain that child, and Destroy removes this whole
        /// object.
        /// </summary>
        private GameObject _btn;
        private BadgeItem _badgeItem;
        private CommunityItem _playerItem;
        private CommunityEditItem _badgeEditItem;
        /// <summary>
        /// Not used by the tile itself; it is only passed on to the detail dialog's Init.
        /// </summary>
        private int _uiPage;

        public BadgeFrame(BadgeItem badgeItem, CommunityItem playerItem, CommunityEditItem badgeEditItem, int uiPage)
        {
            _badgeItem = badgeItem;
            _playerItem = playerItem;
            _badgeEditItem = badgeEditItem;
            _uiPage = uiPage;
            _btn = Object.Instantiate(AssetBundleManager.GetInstance().Get("MenusV2/Community/BadgeFrame")) as GameObject;

            // The label is the localized string for LBL_LV with the level number appended, so a
            // level of 3 puts "3" directly after that string.
            CommonMenuUIData.ChangeText(_btn.transform.Find("LVText"), LocalizationGeneralLogicData.GetLocalizedString(LBL_LV) +_badgeItem.GetLevel(), CommonMenuUIData.LIGHT_BODY, false);
            CommonMenuUIData.ChangeText(_btn.transform.Find("TitleText"), LocalizationGeneralLogicData.GetLocalizedString(_badgeItem.GetNameTextID()), CommonMenuUIData.LIGHT_BODY, true);
            // Marks are hidden by setting their scale to zero rather than by deactivating them, so
            // showing one again means setting its scale back to one, as SetSelectedMark does.
            _btn.transform.Find("NewMark").localScale = Vector3.zero;
            _btn.transform.Find("RemoveText").localScale = Vector3.zero;
            _btn.transform.Find("SelectedMark").localScale = Vector3.zero;

            // With player level 5 and a required level of 10 the badge counts as locked: the icon
            // gets full grayscale and ProtectMark gets scale one. With equal levels it is not
            // locked, and ProtectMark keeps whatever scale the prefab gives it.
            if (_playerItem.GetLevel() < _badgeItem.GetRequiredPlayerLevel())
            {
                TransformExtension.SetGrayScale(_btn.transform.Find("Icon"), 1f);
                _btn.transform.Find("ProtectMark").localScale = Vector3.one;
            }
            // The same transform is given for both button states, so pressed and unpressed share
            // one visual.
            CommonInit(_btn.transform, _btn.transform, ICON_WIDTH, ICON_HEIGHT);
            UpdateUVs();
            // The badge's icon ID is passed through unchanged, unlike the icon-only frame, which
            // converts it to a common sprite index first.
            OnBadgeIconUpdate(_badgeItem.GetIconID());
        }

        public void OnBadgeIconUpdate(int iconId)
        {
            // The texture size is read from the Icon material on every call, so the UVs follow
            // whichever texture is currently assigned.
            int fullWidth = _btn.transform.Find("Icon").renderer.material.mainTexture.width;
            int fullHeight = _btn.transform.Find("Icon").renderer.material.mainTexture.height;

            _btn.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = CommunityGeneralLogicData.GetBadgeIconUVs(iconId, fullWidth, fullHeight);
        }

        public override void OnTap()
        {
            // A second tap while the dialog is open does nothing, because the tag lookup finds the
            // existing one.
            if (GameObject.FindWithTag("ViewBadgeDetailDialog") == null)
            {
                GameObject go = Object.Instantiate(AssetBundleManager.GetInstance().Get("MenusV2/Community/ViewBadgeDetailDialog")) as GameObject;
                go.name = "ViewBadgeDetailDialog";
                // The new dialog is found again by tag instead of through go, so the prefab root
                // must carry the ViewBadgeDetailDialog tag for this lookup to succeed.
                GameObject.FindWithTag("ViewBadgeDetailDialog").GetComponent<MonoViewBadgeDetailDialog>().Init(_badgeItem, _playerItem, _badgeEditItem, _uiPage);
            }
        }

        public override void OnPress()
        {
            // The click sound plays only while a MainMenuTab-tagged object exists; otherwise the
            // press is silent.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot((int)AudioData.Sfx.UIClick0);
            }
        }

        public override void UpdateUVs()
        {
            base.UpdateUVs();
        }

        public void Destroy()
        {
            Object.Destroy(_btn);
        }

        public Transform GetTransform()
        {
            return _btn.transform;
        }

        public virtual int GetRowHeight()
        {
            return BTN_HEIGHT;
        }

        public virtual string GetUniqueID()
        {
            // The badge ID becomes a string, for example 42 becomes "42", and this string is the
            // name the scroller gets through GetName.
            return "" + _badgeItem.GetID();
        }

        /// <summary>
        /// Left empty, so this tile draws no inner-rect highlight when pressed.
        /// </summary>
        protected override void ShowInnerRect()
        {
        }


        protected override void UnshowInnerRect()
        {
        }

        public void SetSelectedMark()
        {
            _btn.transform.Find("SelectedMark").localScale = Vector3.one;
        }

        public void SetUnselectedMark()
        {
            _btn.transform.Find("SelectedMark").localScale = Vector3.zero;
        }

        public void SetBackgroundInvisible()
        {
            _btn.transform.Find("BG").localScale = Vector3.zero;
        }

        public int GetBadgeId()
        {
            return _badgeItem.GetID();
        }

        /// <summary>
        /// Only the level label is rewritten. The title, icon UVs and lock state stay as the
        /// constructor set them, while GetBadgeId now reports the new badge's ID.
        /// </summary>
        public void ResetBadgeItem(BadgeItem badgeItem)
        {
            _badgeItem = badgeItem;

            CommonMenuUIData.ChangeText(_btn.transform.Find("LVText"), LocalizationGeneralLogicData.GetLocalizedString(LBL_LV) + _badgeItem.GetLevel(), CommonMenuUIData.LIGHT_BODY, false);
        }

        // The tile's calls under the names the badge box uses.
        public void RefreshBadgeData(BadgeItem badgeItem) { ResetBadgeItem(badgeItem); }
        public int GetHeight() { return GetRowHeight(); }
        public int GetBadgeUid() { return GetBadgeId(); }
        public void HighLight() { SetSelectedMark(); }
        public void NotSelected() { SetUnselectedMark(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetUniqueID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetRowHeight(); }
    }
}
