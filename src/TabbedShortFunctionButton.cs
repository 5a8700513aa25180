using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Short function button used as a tab: the selected tab stays on its pressed face and takes
    /// no taps, until it is released when another tab is chosen.
    /// </summary>
    public class TabbedShortFunctionButton : GeneralShortFunctionButton
    {
        public TabbedShortFunctionButton(Transform tf, Action cb) : base(tf, cb)
        {
        }

        public void Select()
        {
            SetCantProcess();
            ShowInnerRect();
        }

        public void Deselect()
        {
            SetCanProcess();
            UnshowInnerRect();
        }

        public GameObject GetGameObject()
        {
            return this._father.gameObject;
        }

        // Selecting and releasing under the names the menu bars call them by.
        public void SetSelected() { Select(); }
        public void ChangeToActive() { Select(); }
        public void SetButtonLocked() { Select(); }
        public void OnStatusChangedClick() { Select(); }
        public void EnablePressUpImage() { Select(); }
        public void OnRelease() { Deselect(); }
        public void ChangeToInactive() { Deselect(); }
        public void SetButtonUnlocked() { Deselect(); }
        public void OnStatusChangedRelease() { Deselect(); }
        public void EnablePressDownImage() { Deselect(); }
    }
}
