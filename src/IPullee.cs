using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Pull takes the puller's center as its target along with force, duration and radius.
    /// </summary>
    public interface IPullee {
        Vector3 GetPosition();
        void Pull(float force, float duration, Vector3 target, float radius);
    }
}
