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
        /// <summary>
        /// What VerticalScrollerBaseV2 asks of a frame it recycles: its identifier and height in
        /// the list, its place there, and the object it shows itself on, which the scroller hands
        /// over from its pool (or has the frame make) while the frame is in view and takes back
        /// (null) when it scrolls out. A frame whose ShouldDisplay is true keeps its own object
        /// and is never recycled. A frame in view is told each frame whether the list is being
        /// pressed without a drag (OnFramePressing, when it may take the tap) or not
        /// (OnFrameActive).
        /// </summary>
        bool ShouldDisplay();
        void OnFramePressing();
        void OnFrameActive();
        string GetIdentifier();
        int GetHeight();
        void SetTransform(Transform transform);
        void SetRelativePos(Vector3 position);
        Vector3 GetRelativePos();
        GameObject CreateNewInstance();
        void Dispose();
    }
}
