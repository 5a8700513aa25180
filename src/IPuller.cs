/*
 * Supplies the pull force for a given position, plus the duration, center point and radius.
 */
using UnityEngine;

namespace QuavaVan {
    public interface IPuller {
        float GetPullForce(Vector3 position);
        float GetPullDuration();
        Vector3 GetPullCenter();
        float GetPullRadius();
    }
}
