using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The appreciation page (CG gallery and music). A CG frame shown full screen hands its touch
    /// listener here so the page feeds it touches instead of its own scrolling; a music frame asks
    /// for a refresh when a download ends.
    /// </summary>
    public class MonoAppreciationPageManager : MonoBehaviour
    {
        private TouchEventListener _cgTouchEventListener;
        private bool _refreshRequired;

        public void SetCGTouchEventListener(TouchEventListener listener)
        {
            _cgTouchEventListener = listener;
        }

        public void RequireRefresh()
        {
            _refreshRequired = true;
        }

        public void Update()
        {
            if (_cgTouchEventListener != null)
            {
                _cgTouchEventListener.CheckTouchUpdate();
            }
            _refreshRequired = false;
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
