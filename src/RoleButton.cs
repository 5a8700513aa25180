using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The team page's role button; a tap runs the callback.
    /// </summary>
    public class RoleButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 120;

        public RoleButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }
    }
}
