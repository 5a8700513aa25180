using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Single removal hook; it takes no arguments and returns nothing.
    /// </summary>
    public interface IRemovee {
        void Remove();

        // The members above under the names the interactions call.
        void __n1b9182302d3fd5a06d908f10() => Remove();
    }
}
