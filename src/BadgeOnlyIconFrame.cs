/*
 * Builds an icon-only badge tile for a vertical scroller. It either wraps a GameObject the caller
 * passes in or, when that is null, clones the BadgeOnlyIconFrame prefab. The stored icon ID is
 * converted to a common sprite index before the UVs are looked up, and a tap simply runs the
 * caller's callback.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BadgeOnlyIconFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        //IconFrame begin
        private const int ICON_WIDTH = 118;
        private const int ICON_HEIGHT = 118;
        //IconFrame end
        private const int BTN_HEIGHT = 200;

        private GameObject _btn;
        private System.Action _leftClickCallback;
        /// <summary>
        /// Drives both the icon UVs and the unique ID, so two frames with the same icon report the
        /// same ID.
        /// </summary>
        private int _badgeIconId;

        public BadgeOnlyIconFrame(GameObject btn, System.Action leftClickCallback, int badgeIconId)
        {
            _leftClickCallback = leftClickCallback;
            _badgeIconId = badgeIconId;
            // A supplied object is used as it is, and Destroy will then destroy that caller's
            // object as well.
            if (btn == null)
            {
                _btn = Object.Instantiate(AssetBundleManager.GetInstance().Get("MenusV2/Community/BadgeOnlyIconFrame") as GameObject) as GameObject;
            }
            else
            {
                _btn = btn;
            }
            CommonInit(_btn.transform, _btn.transform, ICON_WIDTH, ICON_HEIGHT);

            OnBadgeIconUpdate();
        }

        public void OnBadgeIconUpdate()
        {
            int fullWidth = _btn.transform.Find("Icon").renderer.material.mainTexture.width;
            int fullHeight = _btn.transform.Find("Icon").renderer.material.mainTexture.height;

            // Unlike BadgeFrame, the ID goes through TransformFromIconIDToCommonSpriteIndex before
            // the UV lookup.
            _btn.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = CommunityGeneralLogicData.GetBadgeIconUVs(CommunityGeneralLogicData.TransformFromIconIDToCommonSpriteIndex(_badgeIconId), fullWidth, fullHeight);
        }

        public override void UpdateUVs()
        {
            base.UpdateUVs();
        }

        public override void OnTap()
        {
            // With a null callback a tap only triggers whatever the base class does.
            if (_leftClickCallback != null)
            {
                _leftClickCallback();
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot((int)AudioData.Sfx.UIClick0);
            }
        }

        protected override void ShowInnerRect()
        {
        }


        protected override void UnshowInnerRect()
        {
        }
       
        public void Destroy()
        {
            Object.Destroy(_btn);
        }

        public Transform GetTransform()
        {
            return _btn.transform;
        }

        public virtual string GetUniqueID()
        {
            // An icon ID of 7 gives the name "7".
            return "" + _badgeIconId;
        }

        public virtual int GetRowHeight()
        {
            return BTN_HEIGHT;
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetUniqueID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetRowHeight(); }
    }
}
