using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Minimal frame contract: a name, an index and the Transform used for placement.
    /// </summary>
    public interface IVerticalScrollerFrame {
        string GetFrameName();
        Transform GetTransform();
        int GetIndex();
    }
}
