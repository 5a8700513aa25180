using UnityEngine;

namespace QuavaVan
{
    /// <summary>The engine glow of the engine boss's model; Hide turns its renderers off.</summary>
    public class MonoNPC460EngineFlasher : MonoBehaviour
    {
        public void Hide()
        {
            foreach (Renderer r in GetComponentsInChildren<Renderer>())
                r.enabled = false;
        }
    }
}
