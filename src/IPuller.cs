using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Force depends on the pullee position, so query it per target.
    /// </summary>
    public interface IPuller {
        float GetPullForce(Vector3 position);
        float GetPullDuration();
        Vector3 GetPullCenter();
        float GetPullRadius();

        // The members above under the names the interactions call.
        float __nf18311a94c727d2335514851(Vector3 position) => GetPullForce(position);
        float __n4ef070ff15d956aa3f588420() => GetPullDuration();
        Vector3 __n0a958ab6cf3ee6df451fd2db() => GetPullCenter();
        float __na04143e5d87a964f3c43def0() => GetPullRadius();
    }
}
