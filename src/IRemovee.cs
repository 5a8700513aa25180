using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Single removal hook; it takes no arguments and returns nothing.
    /// </summary>
    public interface IRemovee {
        void Remove();
    }
}
