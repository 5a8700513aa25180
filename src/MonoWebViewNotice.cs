// Stand-in for the device's web view: the notice page is held, not shown.
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The notice web view on the map: the page at Url is shown by the device's web view in the
    /// screen rectangle left by the four margins (ratios of the screen size). No web view runs
    /// here; the page is only held.
    /// </summary>
    public class MonoWebViewNotice : MonoBehaviour
    {
        public string Url;
        public float leftRatio;
        public float topRatio;
        public float rightRatio;
        public float bottomRatio;
    }
}
