using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The invite page's button for one sharing platform; a tap shares the invite text there.
    /// </summary>
    public class ShareTextButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 90;
        private const int UP_HEIGHT = 90;

        private BasePlatform _platform;

        public ShareTextButton(Transform tf, BasePlatform platform) : base(tf, null, UP_WIDE, UP_HEIGHT)
        {
            this._platform = platform;
        }

        public override void OnTap()
        {
            ShareManager.anna().ShareText(this._platform);
        }
    }
}
