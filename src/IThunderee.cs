using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Exposes a position, which can be tested against IThunderer's radius.
    /// </summary>
    public interface IThunderee {
        float GetThunderResistance();
        Vector3 GetPosition();
    }
}
