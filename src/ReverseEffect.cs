using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The camera's reverse-colour effect, switched on while a stone explodes. Rendering is the
    /// engine's; the component only carries its enabled state.
    /// </summary>
    public class ReverseEffect : MonoBehaviour
    {
    }
}
