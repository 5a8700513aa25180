using System;
using UnityEngine;

namespace QuavaVan
{
    public class PermissionModeTab : SingleTabBase
    {
        private Int32 permission;

        public PermissionModeTab(Transform unTouchable, Transform touchable, Int32 tabID, Int32 pressedSoundID, Int32 unchoosedSoundID, Int32 permission, TabManagerBase tabManager) : base(unTouchable, touchable, tabID, pressedSoundID, unchoosedSoundID, tabManager, 0f, 0f)
        {
            this.permission = permission;
        }
        /// <summary>
        /// When the tab is pressed, it pushes its fixed permission value to the setup page, if that
        /// page is currently open.
        /// </summary>
        protected override void __nca358758f6d27e6cf4527293()
        {
            if (GameObject.FindWithTag("SetupCommunityPageManger"))
            {
                GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().SetPermissionMode(this.permission);
            }
        }
        protected override void __n452ba1ddef80246c48be7690()
        {
        }
        protected override void __ne77b9a9ae9e30b0dbdb6f510()
        {
        }
    }
}
