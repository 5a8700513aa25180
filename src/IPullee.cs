/*
 * Returns a Vector3 and accepts a force, a duration, a target point and a radius.
 */
using UnityEngine;

namespace QuavaVan {
    public interface IPullee {
        Vector3 __nbd4fc42a21f1f860a1030e6e();
        void __n08c43fd39599ef0e88b68885(float force, float duration, Vector3 target, float radius);
    }
}
