using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The box of the player's roles, opened from the team editor; the equipment tab closes it.
    /// </summary>
    public class MonoRoleBoxPageManager : MonoBehaviour
    {
        private int _scanior;

        public void Init(int scanior)
        {
            _scanior = scanior;
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
