using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Exposes a resistance and position; the chance lives on ITransformer.
    /// </summary>
    public interface ITransformee {
        float GetTransformResistance();
        Vector3 GetPosition();
    }
}
