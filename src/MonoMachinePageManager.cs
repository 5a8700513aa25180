using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The egg machine page of the machine tab; the tab sends the machine sync after Init and
    /// closes the page when another tab is shown.
    /// </summary>
    public class MonoMachinePageManager : MonoBehaviour
    {
        /// <summary>
        /// The machines are in the page's prefab; the sync that follows fills them.
        /// </summary>
        public void Init()
        {
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
