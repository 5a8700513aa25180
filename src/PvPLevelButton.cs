/*
 * Puts a PvP entry icon on the special map and relays taps on it. The constructor loads and
 * instantiates the icon prefab, places it under the given map transform at local x and y, and
 * sizes it through the base class's updateIcon. oriButtonCall hands the stored button type to the
 * callback, and destroySelf removes the icon.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A PvP entry on the special map, at a map position under the map; a tap hands its button
    /// type to the callback.
    /// </summary>
    public class PvPLevelButton : SpecialLevelButtonBase
    {
        private const int ICON_WIDTH = 120;
        private const int ICON_HEIGHT = 120;

        private GameObject _mapIcon;
        private OnClickPVPLevelButton _onClick;
        private int _buttonType;

        public PvPLevelButton(float x, float y, Transform parent, OnClickPVPLevelButton onClick, int buttonType)
        {
            this._onClick = onClick;
            this._buttonType = buttonType;
            this._mapIcon = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/PvPLevelButton")) as GameObject;
            // The parent is set before localPosition, so x and y are taken relative to the map
            // parent.
            this._mapIcon.transform.parent = parent;
            this._mapIcon.transform.localPosition = new Vector3(x, y, -1.5f);
            updateIcon(this._mapIcon.transform, this._mapIcon.transform, ICON_WIDTH, ICON_HEIGHT);
        }

        public override void oriButtonCall()
        {
            // With a null callback a tap does nothing.
            if (this._onClick != null)
            {
                this._onClick(this._buttonType);
            }
        }

        public override void destroySelf()
        {
            UnityEngine.Object.Destroy(this._mapIcon);
        }
    }
}
