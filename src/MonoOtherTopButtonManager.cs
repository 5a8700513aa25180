using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The "other" tab's top button bar; the account screens close it.
    /// </summary>
    public class MonoOtherTopButtonManager : MonoBehaviour
    {
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
