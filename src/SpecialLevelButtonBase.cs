using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base of the special map's level buttons (endless stages, world bosses, PvP): a map icon
    /// that takes taps, with the hooks each kind fills in under its own names.
    /// </summary>
    public class SpecialLevelButtonBase : SimpleRectButtonBase
    {
        protected SpecialLevelButtonBase()
        {
        }

        protected void updateIcon(Transform upButton, Transform downButton, int width, int height)
        {
            base.CommonInit(upButton, downButton, width, height);
        }

        /// <summary>
        /// Each frame polls the touch, then lets the kind refresh its state.
        /// </summary>
        public override void Update()
        {
            base.Update();
            updateInfo();
        }

        public virtual void updateInfo()
        {
        }

        public override void OnTap()
        {
            oriButtonCall();
        }

        public override void OnPress()
        {
            if_mouse_over();
        }

        public virtual void oriButtonCall()
        {
        }

        public virtual void if_mouse_over()
        {
        }

        protected override void ShowInnerRect()
        {
            oriFrameAdd();
        }

        protected override void UnshowInnerRect()
        {
            oriFrameClear();
        }

        protected virtual void oriFrameAdd()
        {
        }

        protected virtual void oriFrameClear()
        {
        }

        public virtual void destroySelf()
        {
        }

        public void __n7cb7c4547cf2653590d7a9ac()
        {
            destroySelf();
        }
    }
}
