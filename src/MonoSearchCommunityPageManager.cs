using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The community search page of the friend tab; the tab closes it when another page is shown.
    /// </summary>
    public class MonoSearchCommunityPageManager : MonoBehaviour
    {
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
