using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend tab's top button bar; the tab and the map close it.
    /// </summary>
    public class MonoFriendTopButtonManager : MonoBehaviour
    {
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
