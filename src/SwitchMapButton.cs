using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The map's button that switches between the normal and the special map; a tap runs the
    /// callback.
    /// </summary>
    public class SwitchMapButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 120;

        public SwitchMapButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }
    }
}
