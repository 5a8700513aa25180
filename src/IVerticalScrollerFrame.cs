using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Minimal frame contract: a name, the Transform used for placement and the height the frame
    /// takes in the list.
    /// </summary>
    public interface IVerticalScrollerFrame {
        string GetName();
        Transform GetTransform();
        int GetItemHeight();
    }
}
