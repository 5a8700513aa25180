using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Adds visibility, parenting and positioning so a scroller can recycle frames.
    /// </summary>
    public interface IVerticalScrollerFrameV2 {
        string GetFrameName();
        int GetIndex();
        bool IsVisible();
        GameObject GetGameObject();
        void SetParent(Transform parent);
        Transform GetTransform();
        void SetLocalPosition(Vector3 position);
        Vector3 GetLocalPosition();
        /// <summary>
        /// Show and Hide toggle visibility, which IsVisible reports back.
        /// </summary>
        void Show();
        void Hide();
        /// <summary>
        /// Refresh takes no arguments, so the frame must reload from its own state.
        /// </summary>
        void Refresh();
    }
}
