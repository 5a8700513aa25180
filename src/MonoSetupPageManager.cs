using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The settings page; the account manager closes it before a sign-in flow.
    /// </summary>
    public class MonoSetupPageManager : MonoBehaviour
    {
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
