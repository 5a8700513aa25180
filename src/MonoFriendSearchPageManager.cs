using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The friend search page of the friend tab; the tab and the friend detail dialog close it.
    /// </summary>
    public class MonoFriendSearchPageManager : MonoBehaviour
    {
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
