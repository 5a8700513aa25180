using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Exposes a resistance and position; the chance lives on ITransformer.
    /// </summary>
    public interface ITransformee {
        float GetTransformResistance();
        Vector3 GetPosition();

        // The members above under the names the interactions call.
        Vector3 __nbd4fc42a21f1f860a1030e6e() => GetPosition();
    }
}
