/*
 * A community setup tab that stores one permission value and passes it to SetPermissionMode on the
 * object tagged SetupCommunityPageManger when the tab opens. It does nothing if that object is
 * absent.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class PermissionModeTab : SingleTabBase
    {
        private Int32 permission;

        /// <summary>
        /// Passes 0 for both trailing float arguments of SingleTabBase.
        /// </summary>
        public PermissionModeTab(Transform unTouchable, Transform touchable, Int32 tabID, Int32 pressedSoundID, Int32 unchoosedSoundID, Int32 permission, TabManagerBase tabManager) : base(unTouchable, touchable, tabID, pressedSoundID, unchoosedSoundID, tabManager, 0f, 0f)
        {
            this.permission = permission;
        }
        protected override void OnOpenFunc()
        {
            if (GameObject.FindWithTag("SetupCommunityPageManger"))
            {
                GameObject.FindWithTag("SetupCommunityPageManger").GetComponent<MonoSetupCommunityPageManger>().SetPermissionMode(this.permission);
            }
        }
        protected override void OnCloseFunc()
        {
        }
        protected override void OnSwitchFunc()
        {
        }
    }
}
